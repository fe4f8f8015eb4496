/*
 * Checks real-money and diamond purchases through the Game harness. Each real-money test buys once
 * before Pay and checks that the wallet, read straight from the saved player, has not changed; it
 * then pays and checks what the item grants. Wallet, Confirm and Scene keep the shared steps
 * short. Restart checks reopen the data directory and read the saved pay flags.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Xunit;

/// <summary>Purchases: billing answers unpaid (nothing granted, the confirm closes) unless the test sets it paid.</summary>
public class PurchaseTests
{
    /// <summary>
    /// Sets Paid on the SDKManager instance returned by getInstance. Purchases after this in the
    /// same session count as paid.
    /// </summary>
    static void Pay(Game game) { game.Set("SDKManager", "Paid", true, game.Get("SDKManager", "getInstance")); }

    static int Wallet(Game game, string member) { return (int)game.Get("FromUser", member, game.User); }

    /// <summary>Confirms the open pop-up and returns the screen after it.</summary>
    static string Confirm(Game game) { return game.Run("click TwoButtonConfirmView MyOKButton", "wait 1", "screen"); }

    /// <summary>Calls a SceneManager method as the code's own callers do (enum arguments by name).</summary>
    static void Scene(Game game, string method, params string[] args)
    {
        // Arguments go in as strings, as the SceneManager callers pass enum values by name. The
        // one-second wait lets the view open.
        game.Call("SceneManager", method, null, args);
        game.Run("wait 1");
    }

    [Fact]
    public void EnergyForMoneyFromMainAndReadyGivesFiveOnlyWhenPaid()
    {
        using (Game game = new Game())
        {
            game.Login();
            game.Run("click MainView MyBuyEnergyButton");
            // Unpaid, the confirm closes and life stays at its starting 5.
            Assert.DoesNotContain("TwoButtonConfirmView/Text", Confirm(game));
            Assert.Equal(5, Wallet(game, "life"));
            Pay(game);
            // The second purchase goes through Ready's energy button. Once paid it adds 5 to reach
            // 10, shown as +5 extra.
            game.Run("click MainView MyBeginButton", "wait 1", "click ReadyView MyBuyEnergyButton");
            Confirm(game);
            Assert.Equal(10, Wallet(game, "life"));
            Assert.Contains("MainView/ExtraEnergyLable: +5", game.Run("wait 2", "screen"));
        }
    }

    [Fact]
    public void EnergyForDiamondsChargesDiamondsAndTooFewChangesNothing()
    {
        using (Game game = new Game())
        {
            // With 30 diamonds, item 5001004 costs 28 and gives 3 energy: diamonds 30 to 2, life 5
            // to 8.
            game.Set("FromUser", "diamond", 30, game.User);
            game.Login();
            game.Run("click MainView MyGoToDiamondShop", "wait 1", "click DiamondShopView MyPowerButton", "wait 1");
            string shop = game.Run("click 5001004 BuyButton", "wait 3", "screen");
            Assert.Equal(2, Wallet(game, "diamond"));
            Assert.Equal(8, Wallet(game, "life"));
            Assert.Contains("MainView/DiamondLable: 2", shop);
            Assert.Contains("MainView/ExtraEnergyLable: +3", shop);
            // Item 5001003 costs more than the 2 left, so diamonds, life and the label all stay as
            // they were.
            string tooFew = game.Run("click 5001003 BuyButton", "wait 1", "screen");
            Assert.Equal(2, Wallet(game, "diamond"));
            Assert.Equal(8, Wallet(game, "life"));
            Assert.Contains("MainView/DiamondLable: 2", tooFew);
        }
    }

    [Fact]
    public void CoinsForMoneyGiveThePacksCoinsOnlyWhenPaid()
    {
        using (Game game = new Game())
        {
            game.Login();
            game.Run("click MainView MyBuyCoinButton", "wait 1", "click 5001102 BuyButton");
            Assert.DoesNotContain("TwoButtonConfirmView/Text", Confirm(game));
            // Unpaid, the coins stay at the starting 500.
            Assert.Equal(500, Wallet(game, "coin"));
            Pay(game);
            game.Run("click 5001102 BuyButton");
            Confirm(game);
            // Paid, pack 5001102 adds 4100, bringing 500 to 4600.
            Assert.Equal(4600, Wallet(game, "coin"));
            Assert.Contains("MainView/CoinNumLable: 4600", game.Run("wait 2", "screen"));
        }
    }

    [Fact]
    public void DiamondsForMoneyFromBothShopsGiveTheItemsDiamondsNotCoins()
    {
        using (Game game = new Game())
        {
            game.Login();
            game.Run("click MainView MyGoToDiamondShop", "wait 1", "click 5001007 BuyButton");
            Confirm(game);
            Assert.Equal(0, Wallet(game, "diamond"));
            Pay(game);
            game.Run("click 5001007 BuyButton");
            Confirm(game);
            // Paid, item 5001007 gives 240 diamonds and leaves the 500 coins untouched.
            Assert.Equal(240, Wallet(game, "diamond"));
            Assert.Equal(500, Wallet(game, "coin"));
            game.Run("click DiamondShopView MyReturnButton", "wait 1");
            // No button opens the round's diamond shop (only an uncalled rescue path does): it is opened as that code does.
            Scene(game, "UINotice", "GameDiamondShop");
            game.Run("click 5001006 BuyButton");
            Confirm(game);
            // The round's diamond shop item 5001006 adds 60, bringing 240 to 300.
            Assert.Equal(300, Wallet(game, "diamond"));
            Assert.Contains("MainView/DiamondLable: 300", game.Run("wait 2", "screen"));
        }
    }

    [Fact]
    public void GiftPacksGiveTheirPetAvatarAndCoinsWhenPaidAndTheFlagsAreSaved()
    {
        string dataDir;
        using (Game game = new Game())
        {
            dataDir = game.DataDir;
            game.Login();
            object pkg = game.Get("ObjectManager", "MyPkgModel");
            IList pets = (IList)game.Get("PackageModel", "PetList", pkg);
            int petCount = pets.Count;
            game.Run("click MainView MyShopButton", "wait 1", "click SelectModelView LiBaoButton", "wait 1", "click LiBaoShop Buy");
            Assert.DoesNotContain("TwoButtonConfirmView/Text", Confirm(game));
            // Unpaid, the gift pack adds no pet and no coins.
            Assert.Equal(petCount, pets.Count);
            Assert.Equal(500, Wallet(game, "coin"));
            Pay(game);
            // Bought, the shop moves on to the last pack not yet bought.
            Assert.Contains("LiBaoModel/libaoview: [cjbg]", game.Run("click LiBaoShop Buy", "click TwoButtonConfirmView MyOKButton", "wait 1", "screen"));
            // The paid pack adds 1000 coins (500 to 1500) and pet 3001006.
            Assert.Equal(1500, Wallet(game, "coin"));
            Assert.Contains(((IEnumerable)game.Get("PackageModel", "PetList", pkg)).Cast<object>(), p => (int)game.Get("PetData", "PetID", p) == 3001006);
            game.Run("click LiBaoShop Buy");
            Confirm(game);
            // The next pack grants avatar 4001102, which must now be owned.
            object mage = ((IEnumerable)game.Get("PackageModel", "AvatarList", pkg)).Cast<object>().First(a => (int)game.Get("AvatarData", "AvatarID", a) == 4001102);
            Assert.True((bool)game.Get("AvatarData", "IsOwn", mage));
        }
        using (Game again = new Game(dataDir))
        {
            again.Login();
            MethodInfo paid = again.User.GetType().GetMethod("getPayValue");
            // Reads the pay flags in a new session through reflection. The first and third packs
            // read 1; the second pack, never bought, reads -1.
            Assert.Equal(new object[] { 1, -1, 1 }, new[] { "newGift", "playGift", "manGift" }.Select(k => paid.Invoke(again.User, new object[] { "com.ellelin.jump." + k })));
        }
    }

    [Fact]
    public void ALockedBoostsPromptOrToastAnswersTheTapNotTheUntickOnReturnToReady()
    {
        using (Game game = new Game())
        {
            game.Login();
            // Tapping locked boost 1 brings a prompt, which is cancelled. Tapping boost 2 brings a
            // level-requirement toast.
            game.Run("click PropagandaView MyReturnButton", "wait 1", "click 1 OnClick", "click TwoButtonConfirmView MyCancelButton", "click 2 OnClick");
            Assert.Contains("toastView/lable: 跑鞋需要3级才能使用", game.Run("screen"));
            // After the toast ends, a trip to settings and back to Ready must not show the prompt
            // or the toast again.
            string back = game.Run("wait 3", "click MainView MySettingButton", "wait 1", "click SettingView MyReturnButton", "wait 1", "screen");
            Assert.DoesNotContain("防护罩开启", back);
            Assert.DoesNotContain("跑鞋需要", back);
        }
    }

    [Fact]
    public void UnlocksAndOneKeyUpgradeAreGrantedOnlyWhenPaid()
    {
        using (Game game = new Game())
        {
            game.Login();
            game.Run("click MainView MyBeginButton", "wait 1", "click 3 OnClick");
            // Unpaid, boost slot 3 stays locked.
            Assert.Contains("SelectGrid/3/NeedLevelLable: 已锁", Confirm(game));
            game.Run("click MainView MyShopButton", "wait 1", "click SelectModelView GrowingButton", "wait 1", "click 金币暴击 MyMaxBuyButton");
            Assert.Contains("金币暴击/Level: LV0", Confirm(game));
            Pay(game);
            game.Run("click 金币暴击 MyMaxBuyButton");
            // The paid max buy raises the item from LV0 to LV100.
            Assert.Contains("金币暴击/Level: LV100", Confirm(game));
            game.Run("click MainView MyBeginButton", "wait 1", "click 3 OnClick");
            // After payment, unlocking slot 3 leaves it marked free.
            Assert.Contains("SelectGrid/3/PriceOrNumLable: 免费", Confirm(game));
        }
    }
}
