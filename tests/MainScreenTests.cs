/*
 * Drives the game through the Game harness with text commands (click, wait, screen, back) and
 * checks the main menu, the Ready screen and the pop-ups by matching lines of the returned screen
 * dump. Helpers prepare state first. SetUser writes to the saved player, mostly before Login.
 * Ready logs in and dismisses the first page. Shown probes whether an object is present.
 * Time-bound items such as toasts, tips and the energy countdown are checked before and after wait
 * commands. Restart tests open a second Game on the same data directory to check that settings and
 * the saved wallet survive.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

public class MainScreenTests
{
    /// <summary>Logs in a new player and leaves the first-round page for Ready.</summary>
    static string Ready(Game game)
    {
        game.Login();
        // The dump returned is taken one second after the first page is dismissed. Callers that
        // ignore it use Ready only to reach the Ready screen.
        return game.Run("click PropagandaView MyReturnButton", "wait 1", "screen");
    }

    /// <summary>Sets a member of the saved player (FromUser).</summary>
    static void SetUser(Game game, string member, object value)
    {
        // Targets game.User, so a value set before Login is what the login starts from, as the
        // life, coin and lastGame tests rely on.
        game.Set("FromUser", member, value, game.User);
    }

    /// <summary>
    /// Wall-clock Unix seconds cast to int. Tests use it to place lastGame in the past; for
    /// example, Now - 1250 means 1250 seconds ago.
    /// </summary>
    static int Now { get { return (int)DateTimeOffset.Now.ToUnixTimeSeconds(); } }

    /// <summary>Whether an object of that name (or holding that class) is on the screen.</summary>
    static bool Shown(Game game, string name)
    {
        // Clicks the name with the method None and reads an empty reply as present. Any other
        // reply counts as absent.
        return game.Run("click " + name + " None") == "";
    }

    [Fact]
    public void MainButtonsOpenTheirScreensAndReturnButtonsComeBackToReady()
    {
        using (Game game = new Game())
        {
            Ready(game);
            // Each row holds the MainView button, the view whose MyReturnButton closes it, and a
            // line that must appear only while that view is open.
            string[][] screens =
            {
                new[] { "MySettingButton", "SettingView", "SettingView/PlayerIDLable: 用户ID:" },
                new[] { "MyMissionButton", "MissionView", "MissionView/Table/01/MissionName: 分数达人 Ⅰ" },
                new[] { "MyShopButton", "ShopView", "ShopView/PetBackGround/PetDragPanel/PetTable/108/ItemNameLable: 蛇" },
                new[] { "MyGoToDiamondShop", "DiamondShopView", "DiamondShopView/DiamondTable/5001006/ItemNameLable: 60钻石" },
                new[] { "MyBuyCoinButton", "BuyCoinView", "BuyCoinView/Table/5001101/ItemNameLable: 2000金币" },
                new[] { "MyBuyCreamButton", "BuyCreamView", "buyCreamView/Table/5001201/ItemNameLable: 10宠物精华" },
                new[] { "MyMessageBoxButton", "HelpView", "HelpView/Table/0/m_name: 道具" },
            };
            foreach (string[] s in screens)
            {
                string opened = game.Run("click MainView " + s[0], "wait 1", "screen");
                Assert.Contains(s[2], opened);
                Assert.DoesNotContain("ReadyView/", opened);
                // The cream shop also shows a separate CreamObject. The return step must remove it
                // together with the view.
                if (s[1] == "BuyCreamView") Assert.True(Shown(game, "CreamObject"));
                // An empty reply means the return button was found and clicked.
                Assert.Equal("", game.Run("click " + s[1] + " MyReturnButton", "wait 1"));
                string ready = game.Run("screen");
                Assert.Contains("ReadyView/PriceLable", ready);
                Assert.DoesNotContain(s[2], ready);
                // After every return, SceneManager must again report isReady and no CreamObject
                // may be left over.
                Assert.True((bool)game.Get("SceneManager", "isReady") && !Shown(game, "CreamObject"));
            }
        }
    }

    [Fact]
    public void TheShopEnteredFromAnotherPageOpensOnItsMenuNotTheLastShopPage()
    {
        using (Game game = new Game())
        {
            Ready(game);
            // Goes through the avatar page and back before opening the shop. The shop must still
            // open on its menu rather than on the page last visited.
            game.Run("click ReadyView ChangeAvatarButton", "wait 1", "click AvatarmodelView GoBackButton", "wait 1", "click MainView MyShopButton", "wait 1");
            Assert.True(Shown(game, "SelectModelView") && !Shown(game, "AvatarmodelView"));
            Assert.Equal("SelectShop", game.Get("SceneManager", "MyShopStatus").ToString());
        }
    }

    [Fact]
    public void OutOfEnergyConfirmOpensTheBuyEnergyConfirmWhichStaysOpen()
    {
        using (Game game = new Game())
        {
            // Life is set to 0 before login, so Begin shows the out-of-energy confirm instead of
            // starting.
            SetUser(game, "life", 0);
            Ready(game);
            Assert.Contains("TwoButtonConfirmView/Text: 体力不足，是否购买体力？", game.Run("click MainView MyBeginButton", "screen"));
            Assert.Contains("TwoButtonConfirmView/Title_text: 购买体力", game.Run("click TwoButtonConfirmView MyOKButton", "screen"));
            // The second OK is on the buy-energy confirm. With no payment made the confirm closes
            // and the energy sprite still shows zero.
            string unpaid = game.Run("click TwoButtonConfirmView MyOKButton", "wait 1", "screen");
            Assert.DoesNotContain("TwoButtonConfirmView", unpaid);
            Assert.Contains("MainView/EnergyNumSprite: [2_0]", unpaid);
        }
    }

    [Fact]
    public void PopUpsOpenAndCloseAndWarningAndTipGoByThemselves()
    {
        using (Game game = new Game())
        {
            Ready(game);
            // An egg dearer than the coins: the one-button notice, closed by its button.
            Assert.Contains("OneButtonNoticeView/NoticeLable: 金币不足", game.Run("click MainView MyShopButton", "wait 1", "click 05001002 MyBuyButton", "screen"));
            Assert.DoesNotContain("OneButtonNoticeView", game.Run("click OneButtonNoticeView MyOKButton", "screen"));
            // No button opens the round's diamond shop, the warning or the tip: they are opened as their code does.
            game.Call("SceneManager", "UINotice", null, "GameDiamondShop", null, null, "", "", "");
            Assert.True(Shown(game, "GameDiamondShopView"));
            // Opening Rescue over the round's diamond shop replaces it, so the diamond shop is no
            // longer found.
            game.Call("SceneManager", "UINotice", null, "Rescue", null, null, "复活", "", "");
            Assert.False(Shown(game, "GameDiamondShopView"));
            game.Call("SceneManager", "UINotice", null, "Warming", "当心", "");
            game.Call("SceneManager", "UITip", null, "小贴士");
            // The warning and the tip are visible 0.6 seconds after being opened. A further 3
            // seconds removes both without any click.
            string shown = game.Run("wait 0.6", "screen");
            Assert.Contains("WarmingView/Contents: 当心", shown);
            Assert.Contains("TipTextLable: 小贴士", shown);
            string gone = game.Run("wait 3", "screen");
            Assert.DoesNotContain("当心", gone);
            Assert.DoesNotContain("小贴士", gone);
            // Begin shows the loading while the energy is spent, and it goes before the round.
            game.Run("click MainView MyBeginButton", "wait 1", "click MainView MyBeginButton");
            Assert.True(Shown(game, "LoadingView"));
            game.Run("wait 1");
            Assert.False(Shown(game, "LoadingView"));
        }
    }

    [Fact]
    public void BuyingCreamUpdatesTheWalletLabelsAndToasts()
    {
        using (Game game = new Game())
        {
            // Starts with 5000 coins. Pack 5001201 costs 2000 and gives 10 cream, so the labels
            // read 3000 and 10, and the toast is gone after 3 seconds.
            SetUser(game, "coin", 5000);
            Ready(game);
            string bought = game.Run("click MainView MyBuyCreamButton", "wait 1", "click 5001201 BuyButton", "wait 0.5", "screen");
            Assert.Contains("MainView/CoinNumLable: 3000", bought);
            Assert.Contains("MainView/CreamNumLable: 10", bought);
            Assert.Contains("toastView/lable: 获得10宠物精华", bought);
            Assert.Contains("toastView/spring: [icon_jinghua]", bought);
            Assert.DoesNotContain("toastView", game.Run("wait 3", "screen"));
        }
    }

    [Fact]
    public void EnergyCountsDownAndGoesUpWhenTheCountdownEnds()
    {
        using (Game game = new Game())
        {
            // With life 4, the Ready screen shows one missing point and a countdown below ten
            // minutes, such as 09:58 after two seconds.
            SetUser(game, "life", 4);
            Ready(game);
            string spent = game.Run("wait 2", "screen");
            Assert.Contains("MainView/EnergyNumSprite: [2_4]", spent);
            Assert.Matches(new Regex("MainView/TimeCountLable: 09:5[0-9]"), spent);
            // ten minutes pass on the server's clock (it counts energy in real time)
            SetUser(game, "lastGame", (int)game.Get("FromUser", "lastGame", game.User) - 600);
            string full = game.Run("wait 600", "screen");
            Assert.Contains("MainView/EnergyNumSprite: [2_5]", full);
            Assert.DoesNotContain("TimeCountLable", full);
        }
    }

    [Fact]
    public void LifeRefillsOnePer600SecondsUpToFiveAndTheCountdownKeepsTheRest()
    {
        using (Game game = new Game())
        {
            SetUser(game, "life", 1);
            // Life 1 and 1250 seconds elapsed give 1250 / 600 = 2 refills, so life is 3. The
            // current period has run 50 seconds, leaving 600 - 50 = 550 on the countdown; the
            // lower bound of 540 allows for seconds that pass during the test.
            SetUser(game, "lastGame", Now - 1250);
            Ready(game);
            Assert.Equal(3, (int)game.Get(null, "Energy", game.Get("ObjectManager", "MyPkgModel")));
            Assert.InRange((int)game.Get("GameManager", "EnergyCountDown"), 540, 550);
            SetUser(game, "life", 2);
            // Life 2 with 6000 seconds elapsed would earn 10 refills, but life is capped at 5. The
            // value is read straight from the saved player without a new login.
            SetUser(game, "lastGame", Now - 6000);
            Assert.Equal(5, (int)game.Get("FromUser", "life", game.User));
        }
    }

    [Fact]
    public void SoundAndMusicSwitchesFlipAndStayAfterARestart()
    {
        string dataDir;
        using (Game game = new Game())
        {
            dataDir = game.DataDir;
            Ready(game);
            // Only the music button is pressed, so the music sprite turns off while the sound
            // sprite stays on.
            string off = game.Run("click MainView MySettingButton", "wait 1", "click SettingView MyMusicButton", "wait 0.5", "screen");
            Assert.Contains("SettingView/MusicSprite: [btn_yinyue_guanbi]", off);
            Assert.Contains("SettingView/SoundSprite: [btn_yinxiao_kaiqi]", off);
            Assert.Contains("SettingView/PlayerIDLable: 用户ID:" + game.Get("PlayerSetting", "GameID"), off);
            Assert.Contains("SettingView/VsionLable: 1.0.0", off);
        }
        // A new Game on the same data directory stands for a restart. The music setting must come
        // back off.
        using (Game again = new Game(dataDir))
        {
            again.Login();
            string settings = again.Run("click MainView MySettingButton", "wait 1", "screen");
            Assert.Contains("SettingView/MusicSprite: [btn_yinyue_guanbi]", settings);
            // One more press flips the restored setting back on.
            Assert.Contains("SettingView/MusicSprite: [btn_yinyue_kaiqi]", again.Run("click SettingView MyMusicButton", "wait 0.5", "screen"));
        }
    }

    [Fact]
    public void BackKeyPausesIntoQuitConfirmWhereCancelLeavesTimeAsFoundAndOkSavesAndQuits()
    {
        string dataDir;
        using (Game game = new Game())
        {
            dataDir = game.DataDir;
            game.PastTheGuide();
            Ready(game);
            // Coins are set after login to 777, an unusual value, so the restart can show whether
            // the quit saved the current wallet.
            SetUser(game, "coin", 777);
            // The back key opens the quit confirm and pauses time by setting timeScale to 0.
            Assert.Contains("NoticeView/QuitConfirmView: [quit_confirm]", game.Run("back", "screen"));
            Assert.Equal(0f, game.Get("UnityEngine.Time", "timeScale"));
            // The first back press closes the open confirm and the second opens it again. Cancel
            // then closes it and restores timeScale to 1, because the game was running when the
            // confirm opened.
            game.Run("back", "click QuitConfirmView MyCancelButton");
            Assert.False(Shown(game, "QuitConfirmView"));
            Assert.Equal(1f, game.Get("UnityEngine.Time", "timeScale"));
            // Over a stopped round, the cancel leaves it stopped under the pause menu.
            game.Run("click ReadyView MyBeginButton", "wait 2", "click GamingView MyStopButton", "back", "click QuitConfirmView MyCancelButton");
            Assert.Equal(0f, game.Get("UnityEngine.Time", "timeScale"));
            Assert.True(Shown(game, "GamePauseView"));
            // Sure quits: Application.isQuitting is set and savefile.dat is written in the data
            // directory.
            game.Run("back", "click QuitConfirmView MySureButton");
            Assert.True((bool)game.Get("UnityEngine.Application", "isQuitting"));
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dataDir, "savefile.dat")));
        }
        using (Game again = new Game(dataDir))
        {
            // The new session shows the 777 coins set before the quit.
            Assert.Contains("MainView/CoinNumLable: 777", again.Login());
        }
    }
}
