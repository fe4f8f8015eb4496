using System;
using System.Collections;
using System.Linq;
using Xunit;

/// <summary>The shop's lists, the avatars (browse, buy, select, preview) and the skill upgrades.</summary>
public class AvatarSkillTests
{
    const string Shop = "click MainView MyShopButton";
    const string Avatars = "click SelectModelView AvatarButton";
    const string Growing = "click SelectModelView GrowingButton";
    const string Right = "click AvatarmodelView SelectRightItemButton";
    const string Buy = "click AvatarmodelView MyBuyButton";

    /// <summary>A new player with these coins, logged in.</summary>
    static Game Start(int coins, string dataDir = null)
    {
        Game game = new Game(dataDir);
        // The coins are put on the user before Login, so the logged-in player starts with them.
        game.Set("FromUser", "coin", coins, game.User);
        game.Login();
        return game;
    }

    static object Avatar(Game game, int id)
    {
        IList list = (IList)game.Get("PackageModel", "AvatarList", game.Get("ObjectManager", "MyPkgModel"));
        // This throws if no avatar has that id.
        return list.Cast<object>().First(a => (int)game.Get("AvatarData", "AvatarID", a) == id);
    }

    static bool Owns(Game game, string id) { return (bool)game.Call(null, "bagHasItem", game.User, id); }

    [Fact]
    public void TheShopListsPetsEggsAvatarsAndSkillsAndItsTabsSwitch()
    {
        using (Game game = Start(500))
        {
            string pets = game.Run(Shop, "wait 1", "click 108 MyButton", "screen");
            Assert.Contains("PetTable/108/ItemNameLable: 蛇", pets);
            Assert.Contains("PetTable/108/ArrowFlag: [btn_up]", pets);
            Assert.Contains("PetTable/05001002/PriceItem/PriceLable: 4000", pets);
            string avatars = game.Run("click ShopView MyAvatarButton", "wait 1", "screen");
            Assert.Contains("AvatarTable/Normal/SelectFlag: [icon_yxz]", avatars);
            Assert.Contains("AvatarTable/Magician/PriceItem/PriceLable: 100000", avatars);
            Assert.DoesNotContain("PetTable", avatars);
            Assert.Contains("ShopView/GrowingBackGround/GrowingDragPanel/GrowingTable/金币暴击/Level: LV0",
                game.Run("click ShopView MyGrowingButton", "wait 1", "screen"));
            Assert.Contains("ReadyView/PetButtonLabel", game.Run("click ShopView MyReturnButton", "wait 1", "screen"));
        }
    }

    [Fact]
    public void ArrowsAndSwipesBrowseTheAvatarsWithTheirModelSkillsAndScoreBonus()
    {
        using (Game game = Start(500))
        {
            Assert.Contains("AvatarModel/SelectGroup/lable: 开始游戏", game.Run(Shop, "wait 1", Avatars, "wait 1", "screen"));
            string ninja = game.Run(Right, "screen");
            Assert.Contains("AvatarModel/AvatarName: 忍者", ninja);
            Assert.Contains("AvatarModel/PriceGroup/lable: 20000", ninja);
            Assert.Contains("AvatarModel/Skill1/Lable: 二段跳", ninja);
            Assert.Contains("AvatarModel/ScoreAdd/Label: +5%", ninja);
            // Dragging 300 pixels to the left acts like the right arrow: it goes from Ninja on to
            // Magician.
            string magician = game.Run("press 500 400", "move 200 400", "release", "screen");
            Assert.Contains("AvatarModel/AvatarName: 魔术师", magician);
            Assert.Contains("AvatarModel/ScoreAdd/Label: +10%", magician);
            object model = game.Get("AvatarmodelView", "CurrenAvatar", game.Find("AvatarmodelView"));
            Assert.Equal("Magician(Clone)", game.Get("GameObject", "name", model));
            // The left arrow steps back one avatar, from Magician to Ninja.
            Assert.Contains("AvatarModel/AvatarName: 忍者", game.Run("click AvatarmodelView SelectLeftItemButton", "screen"));
        }
    }

    [Fact]
    public void BuyingAnAvatarTakesItsPriceAndTheGiftPackAvatarLeadsToItsPack()
    {
        using (Game game = Start(20000))
        {
            // The 20000 coins exactly cover Ninja's price of 20000, so the balance reads 0 and the
            // button turns to Select.
            string bought = game.Run(Shop, "wait 1", Avatars, "wait 1", Right, Buy, "wait 1", "screen");
            Assert.Contains("MainView/CoinNumLable: 0", bought);
            Assert.Contains("AvatarModel/SelectGroup/lable: 选择", bought);
            Assert.True(Owns(game, "4001002"));
            Assert.Contains("AvatarTable/Ninja/SelectFlag: [icon_ygm]", game.Run("click ShopView MyAvatarButton", "wait 1", "screen"));
            // Three more steps right from Ninja reach the gift-pack avatar. Its button leads to
            // the pack instead of a purchase.
            Assert.Contains("AvatarModel/SelectGroup/lable: 特卖礼包", game.Run(Right, Right, Right, "screen"));
            game.Run(Buy, "wait 1");
            // Buying it opens the gift pack shop on pack 3 and gives the player nothing yet.
            Assert.Equal(3, game.Get("LiBaoShop", "currentlibaoid", game.Find("LiBaoShop")));
            Assert.False(Owns(game, "4001102"));
        }
    }

    [Fact]
    public void TheSelectedAvatarStaysInUseAfterARestartAndTheRoundTakesIt()
    {
        string dataDir;
        using (Game game = Start(20000))
        {
            // The data folder is kept so the second game reads the saved state of the first.
            dataDir = game.DataDir;
            // The first Buy purchases Ninja and the second selects it, so the label goes back to
            // Start Game.
            Assert.Contains("AvatarModel/SelectGroup/lable: 开始游戏", game.Run(Shop, "wait 1", Avatars, "wait 1", Right, Buy, "wait 1", Buy, "wait 1", "screen"));
            Assert.Equal(4001002, game.Get("FromUser", "currentAvatar", game.User));
        }
        // The same folder plays the part of a restart: the selection must come back from storage.
        using (Game again = new Game(dataDir))
        {
            again.Login();
            Assert.True((bool)again.Get("AvatarData", "IsUsing", Avatar(again, 4001002)));
            Assert.False((bool)again.Get("AvatarData", "IsUsing", Avatar(again, 4001001)));
            again.Run("click PropagandaView MyReturnButton", "wait 1");
            object ready = again.Get("ReadyView", "CurrentAvatar", again.Find("ReadyView"));
            Assert.Equal("Ninja(Clone)", again.Get("GameObject", "name", ready));
            again.Run("click ReadyView MyBeginButton", "wait 1");
            Assert.Equal("Ninja", again.Get("LucasModel", "InitAvatarName", again.Get("ObjectManager", "MyLucasModel")));
        }
    }

    [Fact]
    public void ThePreviewBuysThenSelectsTheAvatarAndReturnsToTheShop()
    {
        using (Game game = Start(5000))
        {
            game.Run(Shop, "wait 1", Avatars, "wait 1", Right, "click AvatarmodelView GoBackButton", "wait 1");
            string preview = game.Run("click ShopView MyAvatarButton", "wait 1", "click Princess MyButton", "wait 1", "screen");
            Assert.Contains("AvartarPreviewView/DetailLable: 美丽的公主", preview);
            Assert.Contains("AvartarPreviewView/SelectButton/Label: 购买", preview);
            // The first click buys: 5000 coins go and the button turns to Select.
            string bought = game.Run("click AvartarPreviewView MySelectButton", "wait 1", "screen");
            Assert.Contains("AvartarPreviewView/SelectButton/Label: 选择", bought);
            Assert.Contains("MainView/CoinNumLable: 0", bought);
            // The second click equips the avatar instead of buying it again.
            Assert.Contains("AvartarPreviewView/CanBuyDetailLable: 已装配", game.Run("click AvartarPreviewView MySelectButton", "wait 1", "screen"));
            Assert.Contains("AvatarTable/Princess/SelectFlag: [icon_yxz]", game.Run("click AvartarPreviewView MyReturnButton", "wait 1", "screen"));
        }
    }

    [Fact]
    public void UpgradingASkillTwiceTakesTwoPricesAndKeepsTheLevelAfterARestart()
    {
        string dataDir;
        const string Upgrade = "click 经验暴击 MyBuyButton";
        using (Game game = Start(1000))
        {
            dataDir = game.DataDir;
            // Two upgrades use up all 1000 coins, so the first two levels cost 1000 together.
            string twice = game.Run(Shop, "wait 1", Growing, "wait 1", Upgrade, "wait 1", Upgrade, "wait 1", "screen");
            Assert.Contains("GrowingModel/GrowingTable/经验暴击/Level: LV2", twice);
            Assert.Contains("MainView/CoinNumLable: 0", twice);
            // A third upgrade with 0 coins shows the not-enough-coins dialog and leaves the level
            // at 2.
            Assert.Contains("TwoButtonConfirmView/Text: 金币不足", game.Run(Upgrade, "wait 1", "screen"));
        }
        using (Game again = new Game(dataDir))
        {
            again.Login();
            Assert.Contains("GrowingModel/GrowingTable/经验暴击/Level: LV2", again.Run(Shop, "wait 1", Growing, "wait 1", "screen"));
        }
    }
}

/// <summary>The rules the avatar and skill jobs rest on.</summary>
public class AvatarSkillRuleTests
{
    [Fact]
    public void BuyItemSellsOnlyAvatarsAndOnlyForTheirPrice()
    {
        using (Game game = new Game())
        {
            game.Set("FromUser", "coin", 6000, game.User);
            game.Login();
            object pkg = game.Get("ObjectManager", "MyPkgModel");
            // Only the ids that are for sale change the balance. The others must leave coins and
            // bag alone.
            foreach (string id in new[] { "4001003", "4000999", "5001001", "4001101" })
            {
                game.Call(null, "RqtBuyItem", pkg, id);
                // A short wait follows each request before the next one is sent.
                game.Run("wait 0.1");
            }
            // Of the 6000 coins, 5000 are spent. The user and the package model must agree on the
            // balance that remains.
            Assert.Equal(1000, game.Get("FromUser", "coin", game.User));
            Assert.Equal(1000, game.Get("PackageModel", "Coin", pkg));
            Hashtable bag = (Hashtable)game.Get("FromUser", "bagData", game.User);
            Assert.Equal(new[] { "3001008", "4001001", "4001101" }, bag.Keys.Cast<string>().OrderBy(k => k));
        }
    }

    [Fact]
    public void AnAvatarAboveThePlayersLevelIsNotSold()
    {
        using (Game game = new Game())
        {
            game.Set("FromUser", "coin", 20000, game.User);
            game.Login();
            IList list = (IList)game.Get("PackageModel", "AvatarList", game.Get("ObjectManager", "MyPkgModel"));
            // The second avatar in the list is the one the first right arrow shows.
            game.Set("AvatarData", "NeedLevel", 5, list[1]);
            string toast = game.Run("click MainView MyShopButton", "wait 1", "click SelectModelView AvatarButton", "wait 1",
                "click AvatarmodelView SelectRightItemButton", "click AvatarmodelView MyBuyButton", "wait 1", "screen");
            Assert.Contains("需要达到5级才能购买", toast);
            // The refusal leaves the coins untouched.
            Assert.Equal(20000, game.Get("FromUser", "coin", game.User));
        }
    }

    [Fact]
    public void ASkillStopsAtItsMaxLevel()
    {
        using (Game game = new Game())
        {
            game.Set("FromUser", "coin", 2000, game.User);
            ((Hashtable)game.Get("FromUser", "_propertyDataArr", game.User))["6001001"] = 99;
            game.Login();
            string max = game.Run("click MainView MyShopButton", "wait 1", "click SelectModelView GrowingButton", "wait 1",
                "click 经验暴击 MyBuyButton", "wait 1", "screen");
            Assert.Contains("GrowingTable/经验暴击/Level: LV100", max);
            Assert.DoesNotContain("GrowingTable/经验暴击/PriceItem", max);
            object pkg = game.Get("ObjectManager", "MyPkgModel");
            // A direct request at the maximum level must take no coins and must not raise the
            // level.
            game.Call(null, "RqtUpgradeSkill", pkg, "6001001", 100);
            game.Run("wait 0.1");
            // 2000 minus 1500 is 500: only the single upgrade from 99 to 100 was paid for.
            Assert.Equal(1500, game.Get("FromUser", "coin", game.User));
            Assert.Equal(100, Convert.ToInt32(((Hashtable)game.Get("FromUser", "_propertyDataArr", game.User))["6001001"]));
        }
    }
}
