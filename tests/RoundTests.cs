/*
 * Drives whole rounds through the shared Game harness and checks what the hero, the screen text
 * and the saved user data show afterwards. Round builds each test's starting state: it gets past
 * the guide, runs an optional hook before login, makes the optional Ready-screen picks and begins
 * play. Y and X read a component's world position, and FirstIs and FirstItemIs use them to swap
 * what sits on the first floors ahead. Tests then mix Run input with direct Set, Get and Call
 * changes to force a case, and assert on the returned screen text or on fields.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;

public class RoundTests
{
    /// <summary>
    /// Screen press used as the jump input everywhere: "release" ends it, and any "move" or "wait"
    /// in between keeps it held.
    /// </summary>
    const string Jump = "press 320 300";

    /// <summary>A player past the guide logs in to Ready, picks boosts and begins a round.</summary>
    static Game Round(Action<Game> before = null, params string[] picks)
    {
        Game game = new Game();
        game.PastTheGuide();
        // The hook runs before Login so that it can change saved data or files that login reads,
        // such as exp or friends.json.
        before?.Invoke(game);
        game.Login();
        game.Run("click PropagandaView MyReturnButton");
        // Picks are clicked on the Ready screen, so a chosen boost applies to the round that the
        // next line begins.
        game.Run(picks);
        game.Run("click ReadyView MyBeginButton", "wait 2");
        return game;
    }

    static float Y(Game game, object component)
    {
        // Reads transform.position.y of any component whose type the Get calls resolve at run
        // time.
        return (float)game.Get(null, "y", game.Get(null, "position", game.Get(null, "transform", component)));
    }

    static float X(Game game, object component)
    {
        return (float)game.Get(null, "x", game.Get(null, "position", game.Get(null, "transform", component)));
    }

    /// <summary>The lowest thing of that kind on the straight climb above a height (first floor: its coin or platform) becomes another.</summary>
    static void FirstIs(Game game, string views, string modelField, string model, string type, Action<object> set = null, float above = 50)
    {
        // Keeps views above `above` and within 20 of x = 0, then takes the lowest one; First
        // throws if none qualifies. With above = 200 the lower floors are skipped, so a later
        // floor's thing is replaced.
        object view = ((IList)game.Get(views, "All")).Cast<object>().Where(v => Y(game, v) > above && Math.Abs(X(game, v)) < 20).OrderBy(v => Y(game, v)).First();
        object made = Activator.CreateInstance(game.TypeOf(model));
        // Only ItemModel takes its Type from ItemTypes; every other model, SpringModel included,
        // takes it from PhyItemTypes.
        game.Set(null, "Type", game.Enum(model == "ItemModel" ? "ItemTypes" : "PhyItemTypes", type), made);
        // The hook adjusts the new model before it goes on the view.
        set?.Invoke(made);
        game.Set(null, modelField, made, view);
    }

    static void FirstItemIs(Game game, string type, int duration, float above = 50)
    {
        FirstIs(game, "ItemView", "ItemModel", "ItemModel", type, m => game.Set(null, "Duration", duration, m), above);
    }

    [Fact]
    public void ARoundClimbsPicksACoinDiesUnpaidPassesAFriendAndSettlesIntoTheSavedWallet()
    {
        string dataDir, wallet;
        // The round passes a friend: the settle adds no reward beyond the round's.
        using (Game game = Round(g => { System.IO.Directory.CreateDirectory(g.DataDir); System.IO.File.WriteAllText(System.IO.Path.Combine(g.DataDir, "friends.json"),
            "[{'id': 9, 'sns_uid': 'b9', 'name': 'Bob', 'img': '', 'score': 3, 'gift': false}]"); }))
        {
            dataDir = game.DataDir;
            // Two taps, each with 1.5 s to land, climb two floors and pick up the coin on the way.
            game.Run(Jump, "release", "wait 1.5", Jump, "release", "wait 1.5");
            Assert.Contains("GamingView/CoinLable: 5", game.Run("screen"));
            Assert.Equal(2, game.Lucas("PosLevel"));
            // Holding the press while moving off the straight climb for 14 s ends in a fall, and
            // the rescue offer appears.
            game.Run(Jump, "move 340 300", "wait 14", "release", "wait 4");
            Assert.Contains("RescueNoticView/Lable: 立即复活", game.Run("screen"));
            // The round's coin is read before the offer is declined, because the settle screen and
            // the wallet are checked against it.
            int coin = (int)game.Lucas("Coin");
            game.Run("click RescueNoticView OnRescueButtonClick", "wait 5");
            Assert.Contains("GameOverCounttingView/CoinLable: +" + coin, game.Run("screen"));
            game.Run("click GameOverCounttingView RecieveReturnButton", "wait 1");
            // 500 is the new player's starting wallet, so the only reward added is the round's
            // coin and the friend passed adds nothing.
            wallet = "MainView/CoinNumLable: " + (500 + coin);
            Assert.Contains(wallet, game.Run("screen"));
            Assert.Equal(game.Lucas("PosLevel"), game.Get(null, "maxLevel", game.User));
        }
        // A second Game over the same data directory must read the wallet that the first one
        // saved.
        using (Game again = new Game(dataDir))
        {
            Assert.Contains(wallet, again.Login());
        }
    }

    [Fact]
    public void PressJumpsReleaseReadiesTheNinjasDoubleJumpAndAHeldPressGlidesTheParatrooper()
    {
        using (Game game = Round())
        {
            // The hero type is switched after the round has begun, so it holds for the next press.
            game.Set(null, "Type", game.Enum("LucasTypes", "Ninja"), game.Get("ObjectManager", "MyLucasModel"));
            game.Run(Jump, "wait 0.2");
            Assert.Equal("Jump", game.Lucas("State").ToString());
            // A second press while airborne, after a release, gives the double jump.
            game.Run("release", Jump);
            Assert.Equal("DJump", game.Lucas("State").ToString());
            // Waiting lets the hero land before the type changes again.
            game.Run("release", "wait 3");
            game.Set(null, "Type", game.Enum("LucasTypes", "Paratrooper"), game.Get("ObjectManager", "MyLucasModel"));
            game.Run(Jump, "wait 1");
            Assert.Equal("Glide", game.Lucas("State").ToString());
            game.Run("release");
            Assert.Equal("GlideEnd", game.Lucas("State").ToString());
        }
    }

    [Fact]
    public void TheRoundsExpLevelsThePlayerUpWithTheLevelBonus()
    {
        // Saved exp of 100 plus 100 from the round levels the player up.
        using (Game game = Round(g => g.Set("FromUser", "exp", 100L, g.User)))
        {
            game.Set(null, "Exp", 100, game.Get("ObjectManager", "MyLucasModel"));
            game.Run("click GamingView MyStopButton", "click GamePauseView MyExitButton", "wait 3");
            game.Run("click GameOverCounttingView RecieveReturnButton", "wait 2");
            Assert.Contains("GameOverLevelUpView", game.Run("screen"));
            game.Run("click GameOverLevelUpView MyCloseButton", "wait 1");
            string main = game.Run("screen");
            Assert.Contains("MainView/LVLable: 2", main);
            // 600 is the 500 starting coins plus the level-up bonus; the saved user shows the same
            // sum.
            Assert.Contains("MainView/CoinNumLable: 600", main);
            Assert.Contains("MainView/EnergyNumSprite: [2_5]", main);
            Assert.Equal(600, game.Get("FromUser", "coin", game.User));
        }
    }

    [Fact]
    public void ExpExactlyOnALevelsBoundaryLevelsUpNeitherOnTheSettleNorInTheSavedWallet()
    {
        using (Game game = Round(g => g.Set("FromUser", "exp", 100L, g.User)))
        {
            // With 50 from the round on top of the saved 100, the settle shows no level-up and the
            // wallet stays at 500.
            game.Set(null, "Exp", 50, game.Get("ObjectManager", "MyLucasModel"));
            game.Run("click GamingView MyStopButton", "click GamePauseView MyExitButton", "wait 3");
            string main = game.Run("click GameOverCounttingView RecieveReturnButton", "wait 2", "screen");
            Assert.DoesNotContain("GameOverLevelUpView", main);
            Assert.Contains("MainView/CoinNumLable: 500", main);
            Assert.Equal(500, game.Get("FromUser", "coin", game.User));
        }
    }

    [Fact]
    public void APickedUpMagnetShowsItsIconWhileItLasts()
    {
        using (Game game = Round())
        {
            // Gives the first item ahead a 5 s magnet.
            FirstItemIs(game, "Magnet", 5);
            game.Run(Jump, "release", "wait 1");
            Assert.Contains("GamingViewItems/Magnet: [icon_magnet]", game.Run("screen"));
            // After its 5 s run out the icon is gone.
            game.Run("wait 5");
            Assert.DoesNotContain("icon_magnet", game.Run("screen"));
        }
    }

    [Fact]
    public void TheIconsOfHeldItemsCloseTheGapOfALostOne()
    {
        using (Game game = Round())
        {
            // Raises the item events directly, without any pick-up, to test only how the icons are
            // laid out.
            Action<string, string> item = (happening, type) =>
            {
                object args = Activator.CreateInstance(game.TypeOf("ItemGetWarnLoseArgs"));
                game.Set(null, "Type", game.Enum("ItemTypes", type), args);
                game.Call("NotifyManager", "RaiseEvent", null, happening, args);
            };
            item("EventItemGet", "Magnet");
            item("EventItemGet", "Shield");
            item("EventItemLose", "Magnet");
            item("EventItemGet", "Rocket");
            Func<string, object> at = name => game.Get(null, "localPosition", game.Get(null, "transform", game.Call("UnityEngine.GameObject", "Find", null, name)));
            // Once the magnet is lost, the rocket must take a slot other than the shield's.
            Assert.NotEqual(at("Shield"), at("Rocket"));
        }
    }

    [Fact]
    public void AnAntiMagnetLastsForItsFloors()
    {
        using (Game game = Round())
        {
            // Only items above 200 are used, so this anti-magnet is taken on a later floor, and
            // its duration is 2.
            FirstItemIs(game, "AntiMagnet", 2, 200);
            game.Run(Jump, "release", "wait 1.5", Jump, "release", "wait 1.5");
            Assert.Contains("icon_antimagnet", game.Run("screen"));
            // One more floor climbed and the icon is gone.
            game.Run(Jump, "release", "wait 1.5");
            Assert.DoesNotContain("icon_antimagnet", game.Run("screen"));
        }
    }

    [Fact]
    public void ARocketBoostChosenOnReadyRushesTheHeroUp()
    {
        // A saved exp of 4000 comes before login and clicking item 4 is the pick; the pick puts
        // the hero in Rush as soon as the round begins.
        using (Game game = Round(g => g.Set("FromUser", "exp", 4000L, g.User), "click 4 OnClick"))
        {
            Assert.Equal("Rush", game.Lucas("State").ToString());
            Assert.Contains("icon_rocket", game.Run("screen"));
            // After the pick the package holds 200 coins.
            Assert.Equal(200, game.Get(null, "Coin", game.Get("ObjectManager", "MyPkgModel")));
        }
    }

    [Fact]
    public void ASpringThrowsTheHeroHigherAndAnObstacleCostsTheLastLife()
    {
        using (Game game = Round())
        {
            // A 700 upward kick from the first spring lifts the hero at least four floors.
            FirstIs(game, "PhyItemView", "PhyItemModel", "SpringModel", "Spring", m => game.Set(null, "SpeedAddY", 700f, m));
            game.Run(Jump, "release", "wait 2");
            Assert.True((int)game.Lucas("PosLevel") >= 4);
        }
        // A fresh round, so the obstacle case starts with its own life count.
        using (Game game = Round())
        {
            FirstIs(game, "PhyItemView", "PhyItemModel", "PhyItemModel", "Obstacle");
            game.Run(Jump, "release", "wait 1");
            Assert.Equal(0, game.Lucas("Life"));
            Assert.Equal("Dying", game.Lucas("State").ToString());
        }
    }

    [Fact]
    public void TheLevelFilesSpringsThrowTheHeroHigher()
    {
        foreach (string level in new[] { "10100", "10200" })
            using (Game game = Round())
            {
                // Emptying the level queue and adding one id makes that level file the next one
                // built.
                object ids = game.Get(null, "NetLevelIDs", game.Get("ObjectManager", "MyPlanetModel"));
                game.Call(null, "Clear", ids);
                game.Call(null, "Enqueue", ids, level);
                object hero = game.Find("LucasBody"), model = game.Get("ObjectManager", "MyLucasModel");
                Func<float, float, object> at = (x, y) => Activator.CreateInstance(game.TypeOf("UnityEngine.Vector3"), x, y, 0f);
                // Moving the hero to y 1000 and waiting a moment builds that level above; Single
                // then needs exactly one spring there.
                game.Set(null, "position", at(0, 1000), game.Get(null, "transform", hero));
                game.Run("wait 0.05");
                object spring = ((IList)game.Get("PhyItemView", "All")).Cast<object>().Single(v => Y(game, v) > 1000 && game.Get(null, "PhyItemModel", v).ToString() == "SpringModel");
                // Clearing the ground and the speed stops standing or leftover motion from hiding
                // the spring's throw.
                game.Set(null, "Ground", null, hero);
                game.Set(null, "MovingSpeed", at(0, 0), model);
                game.Set(null, "position", at(X(game, spring), Y(game, spring) + 20), game.Get(null, "transform", hero));
                game.Run("wait 1");
                Assert.Equal("Spring", game.Lucas("State").ToString());
                // Landing 20 above the spring must throw the hero more than 160 above it.
                Assert.True(Y(game, hero) > Y(game, spring) + 160);
            }
    }

    [Fact]
    public void AFullBonusWordStartsFeverAndTheHeroLandsAfterIt()
    {
        using (Game game = Round())
        {
            // Adding the five letters directly fills the word without picking any up.
            foreach (string letter in new[] { "B", "O", "N", "U", "S" })
                game.Call(null, "AddBonusWord", game.Get("ObjectManager", "MyLucasModel"), letter);
            game.Run("wait 5");
            string fever = game.Run("screen");
            Assert.Contains("TimeCountter: [fever_bar]", fever);
            Assert.Equal("InFeverTime", game.Lucas("State").ToString());
            // The achievement counter records this one entry into fever.
            Assert.Equal(1, game.Get("AchiModel", "EnterfeverTimes"));
            game.Run("wait 15");
            Assert.Equal("Stand", game.Lucas("State").ToString());
            // Fever ends within the 15 s, the hero stands again and the collected word is emptied.
            Assert.Empty((IList)game.Lucas("BonusWord"));
        }
    }

    [Fact]
    public void TheLevelsThemeMarkChangesTheThemeAndTheHeroLandsOnTheNewOne()
    {
        using (Game game = Round())
        {
            object ids = game.Get(null, "NetLevelIDs", game.Get("ObjectManager", "MyPlanetModel"));
            game.Call(null, "Clear", ids);
            // Level "00001" is queued so that the theme change is reached within the ten jumps
            // that follow.
            game.Call(null, "Enqueue", ids, "00001");
            for (int i = 0; i < 10; i++) game.Run(Jump, "release", "wait 1.5");
            game.Run("wait 12");
            object theme = game.Get("ThemeManager", "Instance");
            Assert.Equal("BG_Island", game.Get(null, "CrtBGLayer", theme).ToString());
            Assert.Equal("Stand", game.Lucas("State").ToString());
        }
    }

    [Fact]
    public void APaidRescueRevivesTheHeroAndTheRoundGoesOnAlsoAfterAPauseResumedUnderTheOffer()
    {
        using (Game game = Round())
        {
            // Marks the rescue as paid, so the rescue button revives instead of ending the round.
            game.Set("SDKManager", "Paid", true, game.Get("SDKManager", "getInstance"));
            FirstIs(game, "PhyItemView", "PhyItemModel", "PhyItemModel", "Obstacle");
            // Pausing and resuming while the offer is shown must not stop it from reviving.
            game.Run(Jump, "release", "wait 5", "click GamingView MyStopButton", "click GamePauseView MyGoOnButton");
            game.Run("click RescueNoticView OnRescueButtonClick", "wait 1");
            Assert.Equal("Rescue", game.Lucas("State").ToString());
            // Time must run at normal speed after the resumed pause and the rescue.
            Assert.Equal(1f, game.Get("UnityEngine.Time", "timeScale"));
            Assert.DoesNotContain("RescueNoticView", game.Run("screen"));
        }
    }
}
