using System;
using System.Collections;
using System.Linq;
using Xunit;

public class GuideHelpTests
{
    /// <summary>
    /// Held at this screen point until the next "release"; the release is what makes the jump.
    /// </summary>
    const string Jump = "press 320 300";

    /// <summary>
    /// Joins the screen dumps of every floor, so a guide that showed on any floor can still be
    /// found in the result.
    /// </summary>
    static string Climb(Game game, int floors)
    {
        string shown = "";
        // The 1.5 seconds let one jump land before its screen is taken.
        for (int i = 0; i < floors; i++) shown += game.Run(Jump, "release", "wait 1.5", "screen");
        return shown;
    }

    static float HeroY(Game game)
    {
        // A null type name reads an instance member of the object passed last.
        object hero = game.Call("PlaneLucasFactory", "GetLucas", game.Get("PlaneLucasFactory", "Instance"));
        return (float)game.Get(null, "y", game.Get(null, "position", game.Get(null, "transform", hero)));
    }

    /// <summary>A saved player past the guide, of this level, with or without the first pet, who took today's login prize.</summary>
    static Game Start(int level, bool pet)
    {
        Game game = new Game();
        game.PastTheGuide();
        // Sets the exp to exactly what the level needs, so the start treats the player as that
        // level.
        game.Set("FromUser", "exp", (long)game.Call("FromInitData", "getNeedExpToLevel", null, level), game.User);
        // Taking this entry out of the bag is what makes the player start without the pet.
        if (!pet) ((Hashtable)game.Get("FromUser", "_bagData", game.User)).Remove("3001008");
        game.Run("click splash onBtnClicked", "wait 3");
        // Seeded after the splash and before the welcome screen closes, so what follows is the
        // same on every run.
        game.Set("UnityEngine.Random", "seed", 1);
        game.Run("click WelComeView GoOnButton", "wait 1");
        return game;
    }

    [Fact]
    public void HelpOpensFromTheMainMenuReadyAndThePetShopAndReturnsThere()
    {
        using (Game game = Start(1, true))
        {
            string prop = game.Run("click MainView MyMessageBoxButton", "wait 1", "screen");
            Assert.Contains("HelpView/Table/0/m_name: 道具", prop);
            Assert.Contains("HelpView/Table/1/m_content: 收集BONUS五个字母进入超级奖励。", prop);
            // The help opened from the main menu shows only the items page, with nothing about
            // pets.
            Assert.DoesNotContain("宠物蛋", prop);
            Assert.Contains("ReadyView/PetButtonLabel", game.Run("click HelpView MyReturnButton", "wait 1", "screen"));
            Assert.Contains("HelpView/Table/0/m_picture: [help_prop_1]", game.Run("click ReadyView OnHelpButtonClick", "wait 1", "screen"));
            Assert.Contains("ReadyView/PetButtonLabel", game.Run("click HelpView MyReturnButton", "wait 1", "screen"));
            // The shop menu's pet page: its button turns the eggs to the owned pets, then opens the pets' help.
            game.Run("click MainView MyShopButton", "wait 1", "click SelectModelView PetButton", "wait 1", "click PetmodelView OnHelpButton", "wait 1");
            // The second click on the same button is the one that opens the pets' help.
            string pet = game.Run("click PetmodelView OnHelpButton", "wait 1", "screen");
            Assert.Contains("HelpView/Table/1/m_name: 宠物升级", pet);
            Assert.DoesNotContain("道具", pet);
            // Returning lands on the pet page, which shows the owned pet's name.
            Assert.Contains("PetNameLable: 蛇", game.Run("click HelpView MyReturnButton", "wait 1", "screen"));
        }
    }

    [Fact]
    public void ANewPlayerIsPromotedIntoTheGuidedRoundWhichEndsOnItsScreenAndTheNextStartIsReady()
    {
        string dataDir;
        using (Game game = new Game())
        {
            dataDir = game.DataDir;
            Assert.Contains("PropagandaView/FirstInGame: [propaganda_FirstInGame]", game.Login());
            Assert.Contains("GuidesManager/Click: [guide_Click]", game.Run("click PropagandaView MyGoButton", "wait 3", "screen"));
            // Six floors are enough to pass the tilt, clear and pet guides.
            string guides = Climb(game, 6);
            foreach (string g in new[] { "TiltLeft", "TiltRight", "Clear", "Pet" }) Assert.Contains("GuidesManager/" + g + ": [guide_" + g + "]", guides);
            // The pet guide holds the hero in the air until it is clicked away.
            float y = HeroY(game);
            Assert.True((bool)game.Lucas("Stop"));
            game.Run("wait 2");
            // Exact equality is intended: the hero must not move at all while the guide holds it.
            Assert.Equal(y, HeroY(game));
            game.Run("click GuidesManager OnGuideClick", "wait 1.5");
            Assert.DoesNotContain("GuidesManager/", game.Run("screen"));
            Assert.Contains("GuidesManager/BONUS: [guide_BONUS]", Climb(game, 1));
            game.Run("click GuidesManager OnGuideClick", "wait 1.5");
            // The end screen may come on the last floor or in the two seconds after it, so both
            // dumps are searched.
            Assert.Contains("JumpingScene/GuideOverView: [guide_over]", Climb(game, 1) + game.Run("wait 2", "screen"));
            string ready = game.Run("click GuideOverView MyReturnButton", "wait 1", "screen");
            Assert.Contains("ReadyView/PetButtonLabel", ready);
            Assert.DoesNotContain("JumpingScene", ready);
        }
        // The same data folder restarts the game on the saved player.
        using (Game again = new Game(dataDir))
        {
            // No guide again: the start goes on to today's login prize, not yet taken.
            string start = again.Login();
            Assert.Contains("DaylyFeverView", start);
            Assert.DoesNotContain("Propaganda", start);
        }
    }

    [Fact]
    public void TheStartPromotesPetsSkillsOrAvatarsByLevelAndEachLeadsToItsShopAndBackToReady()
    {
        // The level and whether a pet is owned choose the promotion: no pet at level 1 gives Pet,
        // 5 gives Growing, 9 gives Avatar.
        var cases = new[]
        {
            (level: 1, pet: false, type: "Pet", shop: "EggObject/EggNameLable", back: "click PetmodelView GoBackButton"),
            (level: 5, pet: true, type: "Growing", shop: "GrowingTable/金币暴击/ItemNameLable", back: "click GrowingModelView CloseButton"),
            (level: 9, pet: true, type: "Avatar", shop: "AvatarModel/AvatarName", back: "click AvatarmodelView GoBackButton"),
        };
        foreach (var c in cases)
        {
            using (Game game = Start(c.level, c.pet))
            {
                Assert.Contains("PropagandaView/" + c.type + ": [propaganda_" + c.type + "]", game.Run("screen"));
                Assert.Contains(c.shop, game.Run("click PropagandaView MyGoButton", "wait 1", "screen"));
                string back = game.Run(c.back, "wait 1", "screen");
                Assert.Contains("ReadyView/PetButtonLabel", back);
                Assert.DoesNotContain("Propaganda", back);
            }
        }
    }

    [Fact]
    public void APromotionsReturnGoesToReadyAndAPlayerPastTheGuidePlaysNoGuideItems()
    {
        using (Game game = Start(1, false))
        {
            Assert.Contains("ReadyView/PetButtonLabel", game.Run("click PropagandaView MyReturnButton", "wait 1", "screen"));
            game.Run("click ReadyView MyBeginButton", "wait 2");
            Climb(game, 3);
            // Without this the next assertion would also pass on an empty list.
            Assert.NotEmpty((IList)game.Get("ItemView", "All"));
            Assert.DoesNotContain(((IList)game.Get("ItemView", "All")).Cast<object>(),
                v => game.Get(null, "Type", game.Get(null, "ItemModel", v)).ToString() == "Guide");
            Assert.DoesNotContain("GuidesManager/", game.Run("screen"));
        }
    }
}
