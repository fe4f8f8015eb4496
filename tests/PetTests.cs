/*
 * Checks pet browsing, egg purchases, choosing a pet and levelling with cream through the Game
 * harness. Start writes coins, cream and pets into the saved player's bag table before Login and
 * leaves the player on Ready. Again reopens a data directory, logs in and opens the pet screen
 * before running the given commands, so persistence is checked in a fresh session. Bag reads a
 * pet's level back from the same table.
 */
using System.Collections;
using Xunit;

public class PetTests
{
    /// <summary>A saved player with these coins, cream and pets (id, level), logged in and on the Ready screen.</summary>
    static Game Start(int coin, int cream, params int[] petsAndLevels)
    {
        Game game = new Game();
        game.Set("FromUser", "coin", coin, game.User);
        game.Set("FromUser", "cream", cream, game.User);
        Hashtable bag = (Hashtable)game.Get("FromUser", "_bagData", game.User);
        // Arguments come in (pet id, level) pairs, with the id's string form as the bag key. A
        // lone trailing id would index past the array's end.
        for (int i = 0; i < petsAndLevels.Length; i += 2) bag[petsAndLevels[i].ToString()] = petsAndLevels[i + 1];
        game.Login();
        game.Run("click PropagandaView MyReturnButton", "wait 1");
        return game;
    }

    static string Again(string dataDir, params string[] lines)
    {
        using (Game game = new Game(dataDir))
        {
            game.Login();
            // The dump of the navigation is joined with the output of the given commands.
            return game.Run("click PropagandaView MyReturnButton", "wait 1", "click ReadyView ChangePetButton", "wait 1") + game.Run(lines);
        }
    }

    /// <summary>
    /// Convert.ToInt32 turns a missing key's null into 0, so an unowned pet reads as level 0.
    /// </summary>
    static int Bag(Game game, string key) { return System.Convert.ToInt32(((Hashtable)game.Get("FromUser", "_bagData", game.User))[key]); }

    [Fact]
    public void BrowsingShowsPetsAndTheirDetailsEggsAndHelp()
    {
        using (Game game = Start(500, 0))
        {
            // With no pets seeded, the screen shows the snake, whose first level-up costs 15
            // cream.
            string snake = game.Run("click ReadyView ChangePetButton", "wait 1", "click PetmodelView PetDetailButton", "screen");
            Assert.Contains("PetGroupObject/PetNameLable: 蛇", snake);
            Assert.Contains("LeveUpCreamCount: 15", snake);
            Assert.Contains("DetailLable: 你的第一只宠物。", snake);
            Assert.Contains("DetailLable: 清屏加成", game.Run("click PetmodelView SkillDetailButton", "screen"));
            // A swipe on the grid to the next pet (the donkey, not owned), an arrow on, a tap back on the snake's icon.
            string donkey = game.Run("click MyGrid ClickOn", "press 300 400", "move 450 400", "release", "wait 1", "screen");
            Assert.Contains("PetNameLable: ???", donkey);
            Assert.Contains("[icon_chaojijiangli]", donkey);
            Assert.DoesNotContain("LeveUpCreamCount", donkey);
            Assert.Contains("[icon_fenshenshuliang]", game.Run("click MyGrid LeftTurn", "wait 1", "screen"));
            // Icon 7 is the snake's entry in the grid.
            Assert.Contains("PetNameLable: 蛇", game.Run("click 7 ClickOn2", "wait 1", "screen"));

            // OnHelpButton switches from pets to eggs. A drag from x 400 to 200 moves to the
            // 2000-coin egg, and the left button goes back to the golden egg.
            string egg = game.Run("click PetmodelView OnHelpButton", "wait 1", "screen");
            Assert.Contains("EggNameLable: 黄金蛋", egg);
            Assert.Contains("EggPriceLable: 4000", egg);
            Assert.Contains("EggPriceLable: 2000", game.Run("click PetmodelView EggClick", "press 400 400", "move 200 400", "release", "screen"));
            Assert.Contains("EggNameLable: 黄金蛋", game.Run("click PetmodelView SelectLeftItemButton", "screen"));
            Assert.Contains("PetNameLable: 蛇", game.Run("click PetmodelView OnHelpButton", "wait 1", "screen"));
            // From the pet view the help button brings up the help screen, whose return leads back
            // to the pet view.
            Assert.Contains("宠物蛋", game.Run("click PetmodelView OnHelpButton", "wait 1", "screen"));
            Assert.Contains("PetNameLable: 蛇", game.Run("click HelpView MyReturnButton", "wait 1", "screen"));
            Assert.Contains("EggNameLable", game.Run("click PetmodelView GoBackButton", "wait 1", "screen"));
        }
    }

    [Fact]
    public void ASpecialEggHatchesANewPetForItsPriceThenCoinsRunShortAndARestartKeepsThePet()
    {
        string dataDir;
        // Starts with exactly the golden egg's price of 4000.
        using (Game game = Start(4000, 0))
        {
            dataDir = game.DataDir;
            game.Run("click ReadyView ChangePetButton", "wait 1", "click PetmodelView OnHelpButton", "wait 1");
            // Seeds Unity's random generator with 2, so the hatch gives the same pet each run.
            game.Set("UnityEngine.Random", "seed", 2);
            string got = game.Run("click PetmodelView BuyButton", "wait 3", "screen");
            Assert.Contains("GetNewPetPetNameLable: 牛", got);
            Assert.Contains("MainView/CoinNumLable: 0", got);
            // The hatched pet 3001010 enters the bag at level 1.
            Assert.Equal(1, Bag(game, "3001010"));
            // The shop's pet list, built when the pet screen opened, shows the new pet once, as owned.
            string shop = game.Run("screen");
            // The shop list holds the new pet once, so hatching updates the existing entry instead
            // of adding a row.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(shop, "ItemNameLable: 牛"));
            Assert.Contains("PetTable/110/PetLevelLable: Lv1", shop);
            string shown = game.Run("click PetmodelView CheckPetDataSynthesisButton", "wait 1", "screen");
            Assert.Contains("PetNameLable: 牛", shown);
            Assert.Contains("LeveUpCreamCount: 15", shown);
            // With 0 coins, buying another egg brings up the coin shortfall confirm. Its OK opens
            // the coin shop.
            Assert.Contains("金币不足", game.Run("click PetmodelView BuyEggAgain", "click PetmodelView BuyButton", "screen"));
            Assert.Contains("BuyCoinView", game.Run("click TwoButtonConfirmView MyOKButton", "wait 1", "screen"));
        }
        // Grid icon 9 is the hatched pet's entry in the new session.
        string again = Again(dataDir, "click 9 ClickOn2", "wait 1", "screen");
        Assert.Contains("PetNameLable: 牛", again);
        Assert.Contains("MainView/CoinNumLable: 0", again);
    }

    [Fact]
    public void AnEggOfOnlyOwnedPetsGivesCreamInstead()
    {
        // Seeds every pet from 3001001 to 3001011 except 3001008, the snake shown to a new player,
        // and 2000 coins for the right-hand egg.
        using (Game game = Start(2000, 0, 3001001, 1, 3001002, 1, 3001003, 1, 3001004, 1, 3001005, 1, 3001006, 1, 3001007, 1,
            3001009, 1, 3001010, 1, 3001011, 1))
        {
            string got = game.Run("click ReadyView ChangePetButton", "wait 1", "click PetmodelView OnHelpButton", "wait 1",
                "click PetmodelView SelectRightItemButton", "click PetmodelView BuyButton", "wait 3", "screen");
            int cream = (int)game.Get("FromUser", "cream", game.User);
            // The cream given comes from the set {1, 3, 5, 10}, and the label must match the saved
            // amount.
            Assert.Contains(cream, new[] { 1, 3, 5, 10 });
            Assert.Contains("CreamNumLable: " + cream, got);
            Assert.Contains("CoinNumLable: 0", got);
            // The pet list stays at 11, so no pet was added.
            Assert.Equal(11, ((IList)game.Get("PackageModel", "PetList", game.Get("ObjectManager", "MyPkgModel"))).Count);
        }
    }

    [Fact]
    public void AChosenPetIsUsedOnReadyAndAfterARestart()
    {
        string dataDir;
        using (Game game = Start(500, 0, 3001009, 1))
        {
            dataDir = game.DataDir;
            // LeftTurn moves to pet 3001009, which is owned but not chosen, so its button offers
            // selection.
            Assert.Contains("PetSelectLable: 选择", game.Run("click ReadyView ChangePetButton", "wait 1", "click MyGrid LeftTurn", "wait 1", "screen"));
            Assert.Contains("PetSelectLable: 开始游戏", game.Run("click PetmodelView BuyButton", "wait 1", "screen"));
            game.Run("click PetmodelView GoBackButton", "wait 1");
            object ready = game.Get("SubView", "ReadyView", game.Get("SceneManager", "MySubView"));
            // The Ready view's pet avatar is the instantiated 3001009 prefab, named with Unity's
            // (Clone) suffix.
            Assert.Equal("3001009(Clone)", game.Get(null, "name", game.Get("ReadyView", "PetAvatar", ready)));
        }
        string again = Again(dataDir, "screen");
        Assert.Contains("PetNameLable: 毛驴", again);
        Assert.Contains("PetSelectLable: 开始游戏", again);
    }

    [Fact]
    public void TheOnlyPetIsChosenByItself()
    {
        using (Game game = new Game())
        {
            ((Hashtable)game.Get("FromUser", "_userBaseData", game.User))["cur_pet"] = "0";
            game.Login();
            game.Run("click PropagandaView MyReturnButton", "wait 1", "click ReadyView ChangePetButton", "wait 1");
            Assert.Contains("PetSelectLable: 开始游戏", game.Run("click 7 ClickOn2", "wait 1", "screen"));
            // Opening the only pet stores its id as the current pet.
            Assert.Equal("3001008", ((Hashtable)game.Get("FromUser", "_userBaseData", game.User))["cur_pet"]);
        }
    }

    [Fact]
    public void CreamLevelsAPetUpAndShortCreamLeadsToTheCreamShop()
    {
        string dataDir;
        // Starts with no coins and 20 cream.
        using (Game game = Start(0, 20))
        {
            dataDir = game.DataDir;
            string up = game.Run("click ReadyView ChangePetButton", "wait 1", "click PetmodelView PetLeveUp", "wait 1", "screen");
            Assert.Contains("PetLevelSprite: [icon_lv2]", up);
            Assert.Contains("LeveUpCreamCount: 30", up);
            // Level 1 to 2 costs 15 cream, leaving 5. The next step costs 30.
            Assert.Contains("CreamNumLable: 5", up);
            // With 5 cream against 30 needed, the shortfall confirm appears, and its OK opens the
            // cream shop.
            Assert.Contains("宠物精华不足", game.Run("click PetmodelView PetLeveUp", "wait 1", "screen"));
            Assert.Contains("buyCreamView/Table/5001201", game.Run("click TwoButtonConfirmView MyOKButton", "wait 1", "screen"));
        }
        string again = Again(dataDir, "screen");
        Assert.Contains("PetLevelSprite: [icon_lv2]", again);
        Assert.Contains("CreamNumLable: 5", again);
    }

    [Fact]
    public void LevelNineCostsTheLastPriceAndLevelTenIsTheTop()
    {
        // A level-9 pet and 200 cream. The last step costs 135, leaving 200 - 135 = 65.
        using (Game game = Start(0, 200, 3001008, 9))
        {
            Assert.Contains("LeveUpCreamCount: 135", game.Run("click ReadyView ChangePetButton", "wait 1", "screen"));
            string top = game.Run("click PetmodelView PetLeveUp", "wait 1", "screen");
            Assert.Contains("PetLevelSprite: [icon_lv10]", top);
            Assert.Contains("CreamNumLable: 65", top);
            // At level 10 no further cost is shown, and the bag stores 10.
            Assert.DoesNotContain("LeveUpCreamCount", top);
            Assert.Equal(10, Bag(game, "3001008"));
        }
    }
}
