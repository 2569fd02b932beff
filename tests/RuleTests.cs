/*
 * Checks the rules the jobs depend on: an empty title or message is refused, a tile id matches
 * only its own pinned tile, and a start address whose id no item has still shows its page.
 */
using Xunit;
using static QuickSms.Tests.Phone;

namespace QuickSms.Tests
{
    /// <summary>
    /// The rules the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        private readonly Phone phone = new Phone();

        [Fact]
        public void AnEmptyTitleOrMessageIsRefused_OnAddAndOnEdit()
        {
            // Tap 8 leaves the add page without saving, and type with no text empties a box before
            // each refused save.
            string screens = phone.Run("tap 16\ntap 7\nok\ntype 1 Title\ntap 7\nok\ntap 8\nhold 1\ntap 20\ntype 1\ntap 7\nok\ntype 1 New\ntype 4\ntap 7\nok\nback");
            InOrder(screens, "Please enter a title for the message.", "== /AddControlPage.xaml ==",
                "Please enter the body message to be saved.", "== /AddControlPage.xaml ==",
                "== /MainPage.xaml ==", "== /EditControlPage.xaml?TileID=1 ==", "Please enter a title for the message.",
                "== /EditControlPage.xaml?TileID=1 ==", "Please enter the body message to be saved.", "== /EditControlPage.xaml?TileID=1 ==");
            // Neither the added nor the saved note appears, so no refused save stored anything.
            Assert.DoesNotContain("Quick message", screens);
            Assert.StartsWith("== /MainPage.xaml ==\n[1] tile: 在开会", Last(screens));
            Assert.DoesNotContain("tile: Title", Last(screens));
        }

        [Fact]
        public void ATileIdMatchesOnlyItsOwnPinnedTile()
        {
            string commands = "";
            // Each new tile adds two numbers, so add moves from 16 by two per tile; id 10 taps 20.
            for (int id = 8; id <= 12; id++)
                commands += $"tap {16 + 2 * (id - 8)}\ntype 1 T{id}\ntype 4 m{id}\ntap 7\nok\n";
            // With 12 tiles, pin is 29, edit 30 and delete 31; T12 is pinned, then tile 1, whose
            // id is a leading digit of 12, is edited and deleted.
            string screens = phone.Run(commands + "hold 23\ntap 29\nhold 1\ntap 30\ntap 7\nok\nhold 1\ntap 31\nback");
            InOrder(screens, "[23] tile: T12", "[29] menu: pin to start\n", "[29] menu: pin to start\n", "Quick message saved.",
                "== /MainPage.xaml ==\n[1] tile: 会迟到",
                "== Start ==", "[2] tile: T12, TileIcons/428.png, /MainPage.xaml?TileID=12");
        }

        [Fact]
        public void AnAddressWithAnIdThatNoItemHasShowsThePageWithoutIt()
        {
            // No item has id 99, and the main page still lists the default tiles.
            Assert.StartsWith("== /MainPage.xaml?TileID=99 ==\n[1] tile: 在开会", phone.Run("", "/MainPage.xaml?TileID=99"));
            // An id that matches no saved item shows SendSMS with empty boxes.
            Assert.StartsWith("== /SendSMS.xaml?00000000-0000-0000-0000-000000000001 ==\nQuickSMS\n\n[1] box: \n[2] box: \n[3] button: 发送",
                phone.Run("", "/SendSMS.xaml?00000000-0000-0000-0000-000000000001"));
        }
    }
}
