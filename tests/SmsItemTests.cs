/*
 * Covers the SMS item list: opening an item in SendSMS, creating items with the contact chooser
 * and cancelling a create. It also checks what a second run on the same phone's storage still
 * shows. Positions shift by one for each item added.
 */
using Xunit;
using static QuickSms.Tests.Phone;

namespace QuickSms.Tests
{
    /// <summary>
    /// Jobs 10 to 12: the saved SMS items in the main page's list (15 on the first start; 添加 is
    /// 17). CreateItem numbers name 1, number 2, 联系人 3, text 4, 保存 5 and 取消 6; SendSMS
    /// numbers text 1, number 2 and 发送 3.
    /// </summary>
    public class SmsItemTests
    {
        private readonly Phone phone = new Phone();

        [Fact]
        public void AnItemOpensSendSms_SendHandsOverWhatTheBoxesHold()
        {
            // The boxes start with the item's text and number, and the typed values replace them
            // before send.
            string screens = phone.Run("tap 15\ntype 1 CXYE\ntype 2 10010\ntap 3");
            InOrder(screens, "== /SendSMS.xaml?", "中国移动余额查询\n[1] box: ye\n[2] box: 10086\n[3] button: 发送");
            Assert.Contains("== Messaging ==\nTo: 10010\nBody: CXYE", Last(screens));
        }

        [Fact]
        public void CreateFillsTheContactFromTheChooser_SaveAddsTheItem_CancelAddsNothing()
        {
            // A second visit to Contacts that ends with back keeps the picked boxes, and once item
            // 16 is saved, 添加 moves from 17 to 18.
            string screens = phone.Run("tap 17\ntap 3\npick Carl Jung 12345\ntap 3\nback\ntype 4 hi\ntap 5\ntap 18\ntype 1 Nobody\ntap 6\nback");
            InOrder(screens, "== /CreateItem.xaml ==", "== Contacts ==", "[1] box: Carl Jung\n号码\n[2] box: 12345",
                "== Contacts ==", "[1] box: Carl Jung\n号码\n[2] box: 12345", "[4] box: hi",
                "[15] item: 中国移动余额查询 / 10086\n[16] item: Carl Jung / 12345", "[1] box: Nobody",
                "[16] item: Carl Jung / 12345\n[17] app bar: add");
            // Cancel (6) leaves the list unchanged.
            Assert.DoesNotContain("item: Nobody", screens);
            Assert.StartsWith("== Start ==", Last(screens));
        }

        [Fact]
        public void QuickMessagesItemsAndPinnedTilesSurviveClosing_ReturningReloadsTheItems()
        {
            // The new Gym tile takes TileID=8, and its pin item is 21 because eight tiles fill
            // numbers 1 to 16.
            string first = phone.Run(@"tap 16
type 1 Gym
type 4 At the gym.
tap 7
ok
hold 15
tap 21
tap 19
type 1 Bo
type 2 42
tap 5
tap 18
type 1 See you
tap 3
back
back
back
back
back
back
back");
            // The saved item Bo takes 18 and sends its typed text to 42.
            InOrder(first, "== Messaging ==\nTo: 42\nBody: See you", "== /SendSMS.xaml?", "Bo\n[1] box: \n[2] box: 42",
                "[17] item: 中国移动余额查询 / 10086\n[18] item: Bo / 42\n[19] app bar: add", "== Start ==", "[2] tile: Gym, TileIcons/428.png, /MainPage.xaml?TileID=8");

            // Back from the main page shows Start, so one run checks the tiles, the items and the
            // pinned tile.
            string later = phone.Run("back");
            InOrder(later, "[15] tile: Gym", "[17] item: 中国移动余额查询 / 10086\n[18] item: Bo / 42",
                "== Start ==", "[2] tile: Gym, TileIcons/428.png, /MainPage.xaml?TileID=8");
        }
    }
}
