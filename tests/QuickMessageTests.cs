/*
 * Drives the quick message jobs through a Phone. Each test feeds a script of tap, hold, type,
 * pick, ok, cancel and back commands, then checks the printed screens with InOrder, Contains or
 * Last. The numbers in a script are the bracketed positions the screens print, so they shift
 * whenever tiles are added or removed. xUnit builds a new class instance for each test, so each
 * test starts from first-start storage, and a second Run on the same phone sees what the first one
 * saved.
 */
using Xunit;
using static QuickSms.Tests.Phone;

namespace QuickSms.Tests
{
    /// <summary>
    /// Jobs 1 to 9: the quick message tiles. On the first start the main page numbers the seven
    /// tiles and their images 1 to 14, the SMS item 15, the app bar's add 16, 添加 17 and how to
    /// 18; a tile's context menu follows as pin, edit, delete.
    /// </summary>
    public class QuickMessageTests
    {
        /// <summary>
        /// A new phone per test instance gives each test its own storage folder.
        /// </summary>
        private readonly Phone phone = new Phone();

        [Fact]
        public void FirstStartShowsTheDefaults_ALaterStartSeedsNothingAgain()
        {
            // Hold 13 opens the seventh tile's menu after how to (18), so 21 is delete and removes
            // Beer Tonight.
            string first = phone.Run("hold 13\ntap 21\nback");
            InOrder(first, "== /MainPage.xaml ==", "[1] tile: 在开会", "[2] image: TileIcons/288.png", "tile: 会迟到", "tile: 出来午餐",
                "tile: 再打给你", "tile: 我在开车", "tile: 哮喘发作", "[13] tile: Beer Tonight?", "[15] item: 中国移动余额查询 / 10086");
            // The default theme is dark, so no background image is printed.
            Assert.DoesNotContain("whiteTexture", first);

            // A second start on the same storage with no commands, so the app only starts and
            // quits.
            string later = phone.Run("");
            Assert.Contains("tile: 哮喘发作", later);
            Assert.DoesNotContain("Beer Tonight?", later);
            // With one tile and its image gone, the SMS item moves from 15 to 13.
            Assert.Contains("[13] item: 中国移动余额查询 / 10086", later);
        }

        [Fact]
        public void TappingATileOpensMessagingWithItsMessage()
        {
            string screens = phone.Run("tap 1");
            // To is empty because the default tiles carry no contact.
            Assert.Contains("== Messaging ==\nTo: \nBody: I am in a meeting now. Call you back later.", Last(screens));
        }

        [Fact]
        public void AddSavesTheTitleContactMessageAndIcon()
        {
            // Box 2 is filled by pick, cleared by tap 3 and then picked again; the first visit to
            // the icon list (tap 5) is left with back, and the second picks entry 20; the new
            // eighth tile lands at 15.
            string screens = phone.Run(@"tap 16
type 1 Gym
tap 2
pick Ann Lee 555123
tap 3
tap 2
pick Bob 777
type 4 At the gym.
tap 5
back
tap 5
tap 20
tap 7
ok
tap 15
back
back");
            // Only the last contact is kept, so Messaging gets 777, not Ann's number.
            InOrder(screens, "== /AddControlPage.xaml ==", "== Contacts ==", "[2] box: Ann Lee", "[2] box: \n", "[2] box: Bob",
                "[7] image: SmallIcons/111.png", "== /AddControlPage.xaml ==", "[7] app bar: save",
                "[7] image: SmallIcons/111.png", "[6] image: SmallIcons/3.png", "Quick message added.",
                "[15] tile: Gym\n[16] image: TileIcons/3.png", "== Messaging ==\nTo: 777\nBody: At the gym.");
            // Back from Messaging returns to the main page, and back again leaves for Start.
            Assert.StartsWith("== Start ==", Last(screens));
        }

        [Fact]
        public void EditShowsTheFields_SaveChangesTheTileAndItsPinnedTile()
        {
            // The tile is pinned first, so saving must also rename its Start tile, which keeps the
            // TileID=1 address.
            string screens = phone.Run("hold 1\ntap 19\nhold 1\ntap 20\ntype 1 Meeting\ntype 4 In a meeting.\ntap 7\nok\ntap 1\nback\nback");
            InOrder(screens, "== /EditControlPage.xaml?TileID=1 ==", "[1] box: 在开会", "[4] box: I am in a meeting now. Call you back later.",
                "[6] image: SmallIcons/288.png", "Quick message saved.", "[1] tile: Meeting", "Body: In a meeting.",
                "== Start ==", "tile: Meeting, TileIcons/288.png, /MainPage.xaml?TileID=1");
            Assert.StartsWith("== Start ==", Last(screens));
        }

        [Fact]
        public void DeleteRemovesTheTileAndItsPinnedTile_TheEditPageAsksFirst()
        {
            // After deleting tile 1, the main page holds 12 tile numbers, so hold 1 puts edit at
            // 18 instead of 20.
            string screens = phone.Run("hold 1\ntap 19\nhold 1\ntap 21\nhold 1\ntap 18\ntap 8\ncancel\ntap 8\nok\nback");
            InOrder(screens, "menu: delete", "== /MainPage.xaml ==\n[1] tile: 会迟到", "== /EditControlPage.xaml?TileID=2 ==",
                "Are you sure to delete this message?", "== /EditControlPage.xaml?TileID=2 ==", "Are you sure to delete this message?",
                "== /MainPage.xaml ==\n[1] tile: 出来午餐");
            // Start lists only the app entry, so deleting tile 1 also removed its pinned tile.
            Assert.StartsWith("== Start ==\n[1] app: /MainPage.xaml\n\n", Last(screens));
        }

        [Fact]
        public void PinMakesAStartTile_ThenThePinItemIsDisabled()
        {
            // Position 5 is the third tile, TileID=3; the second hold shows its pin item disabled.
            string screens = phone.Run("hold 5\ntap 19\nhold 5\nback");
            InOrder(screens, "[19] menu: pin to start\n", "[19] menu: pin to start (disabled)",
                "== Start ==", "[2] tile: 出来午餐, TileIcons/33.png, /MainPage.xaml?TileID=3");
        }

        [Fact]
        public void APinnedTileOpensItsMessageAtOnce_BackShowsTheMainPage()
        {
            // Start tile 2 is the pinned Beer Tonight tile, which goes straight to Messaging; tap
            // 18 then opens how to from the main page.
            string screens = phone.Run("hold 13\ntap 19\nback\ntap 2\nback\ntap 18\nback");
            InOrder(screens, "== Start ==", "== Messaging ==\nTo: \nBody: Up for some beers tonight? ;-)");
            // Coming back from how to ends on the main page at the pinned address, not in
            // Messaging again.
            Assert.StartsWith("== /MainPage.xaml?TileID=7 ==\n[1] tile: 在开会", Last(screens));
        }

        [Fact]
        public void TheMenuItemOpensHowTo()
        {
            string screens = phone.Run("tap 18");
            Assert.Contains("== /HowToPage.xaml ==", Last(screens));
            Assert.Contains("Tap a tile to open its message in Messaging.", Last(screens));
        }

        [Fact]
        public void TheLightThemeShowsTheWhiteBackground()
        {
            // The theme goes to the app through PHONE_THEME, so it must be set before Run.
            phone.Theme = "light";
            // The light background takes number 1 and shifts the rest by one, so 17 is add and 19
            // is how to.
            string screens = phone.Run("tap 17\nback\ntap 19");
            InOrder(screens, "== /MainPage.xaml ==\n[1] image: Images/whiteTextureBackgroundPotrait.jpg\n[2] tile: 在开会",
                "== /HowToPage.xaml ==\n[1] image: Images/whiteTextureBackgroundPotrait.jpg\n");
        }
    }
}
