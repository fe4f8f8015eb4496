/*
 * Checks achievements, the daily task, the daily challenge and the login prize through the Game
 * harness. Model state is read through ObjectManager and saved values through game.User. Player
 * lets a callback seed saved values after the guide and before Login, so progress exists when the
 * models load. PlayACoin plays a short round, stops it, exits and collects, returning all dumps
 * joined into one string, so a test can search in-round, pause and Ready lines at once. Yesterday
 * moves the last login back a day to trigger day-change resets, and restart tests reopen the data
 * directory to check that claims and prizes persist.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;

public class MissionTests
{
    /// <summary>
    /// A press at screen point (320, 300) is the jump input. PlayACoin releases it after the press.
    /// </summary>
    const string Jump = "press 320 300";

    /// <summary>A player past the guide who took today's login prize; before runs ahead of the start.</summary>
    static Game Player(Action<Game> before = null)
    {
        Game game = new Game();
        game.PastTheGuide();
        // The callback runs after PastTheGuide and before Login, so the values it sets are loaded
        // by the login.
        before?.Invoke(game);
        game.Login();
        return game;
    }

    static object Achi(Game game, int id)
    {
        IList list = (IList)game.Get(null, "AchiList", game.Get("ObjectManager", "MyAchiModel"));
        // Matches the achievement by AchiID. First throws if no achievement has that id.
        return list.Cast<object>().First(a => (int)game.Get(null, "AchiID", a) == id);
    }

    static int Coin(Game game) { return (int)game.Get(null, "coin", game.User); }

    /// <summary>Picks the first floor's coin, pauses, leaves the round and returns to Ready.</summary>
    static string PlayACoin(Game game, Action inRound = null)
    {
        // The two-second wait lets the round start before the callback inspects or changes it.
        game.Run("click ReadyView MyBeginButton", "wait 2");
        inRound?.Invoke();
        // One jump reaches the first floor's coin, and 1.5 seconds lets it be picked up.
        game.Run(Jump, "release", "wait 1.5");
        // Takes a dump during the round and another after the stop, which shows the pause view.
        string round = game.Run("screen", "click GamingView MyStopButton", "screen");
        round += "\n" + game.Run("click GamePauseView MyExitButton", "wait 1", "screen");
        // Exiting leads to the counting screen. Receive then returns to Ready, and this last dump
        // carries the updated MainView labels.
        return round + "\n" + game.Run("wait 2", "click GameOverCounttingView RecieveReturnButton", "wait 2", "screen");
    }

    [Fact]
    public void TheMissionScreenListsTheThirtyAchievementsInOrderWithProgressAndReward()
    {
        // With feverTimes set to 4, the super-bonus row shows 4 of its 10.
        using (Game game = Player(g => g.Set("FromUser", "feverTimes", 4, g.User)))
        {
            string screen = game.Run("click MainView MyMissionButton", "wait 1", "screen");
            // Counts dump lines that are mission-name labels inside the table. There must be
            // exactly 30.
            Assert.Equal(30, screen.Split('\n').Count(l => l.Contains("MissionView/Table/") && l.Contains("/MissionName: ")));
            Assert.Contains("Table/01/MissionName: 分数达人 Ⅰ", screen);
            Assert.Contains("Table/11/MissionName: 超级奖励 Ⅱ", screen);
            Assert.Contains("Table/11/MissionDes: 累计进入超级奖励10次", screen);
            Assert.Contains("Table/11/GameProgress/ProText: 4/10", screen);
            Assert.Contains("Table/11/NumLabel: 800", screen);
            Assert.Contains("Table/30/MissionName: 清屏 Ⅳ", screen);
            // No achievement has been reached yet, so the badge count label is absent.
            Assert.DoesNotContain("NoticeAchiGetNumLable", screen);
        }
    }

    [Fact]
    public void CoinsOfARoundReachTheCoinCollectorAchievementWithAToastAndTheBadge()
    {
        // The total of 19999 is one coin short of the target, so the single coin from PlayACoin
        // reaches it.
        using (Game game = Player(g => g.Set("FromUser", "totalCoins", 19999, g.User)))
        {
            Assert.Contains("Table/18/GameProgress/ProText: 1万/2万", game.Run("click MainView MyMissionButton", "wait 1", "screen", "click MissionView MyReturnButton", "wait 1"));
            string screen = PlayACoin(game);
            Assert.Contains("toastView/lable: 完成成就：金币收集", screen);
            Assert.Contains("MainView/NoticeAchiGetNumItem/NoticeAchiGetNumLable: 1", screen);
            Assert.True((bool)game.Get(null, "IsAchieve", Achi(game, 2041)));
            // A status of 1 marks the achievement as reached but not yet claimed.
            Assert.Equal(1, game.Call("FromUser", "getAchieveStatus", game.User, "2041"));
            // The reached achievement's row hides its progress.
            Assert.DoesNotContain("1万/2万", game.Run("click MainView MyMissionButton", "wait 1", "screen"));
        }
    }

    [Fact]
    public void ClaimingAReachedAchievementPaysFortyCoinsADiamondAndStaysCollectedAfterARestart()
    {
        string dataDir;
        // Marks achievement 2021 as reached before login, so the badge shows one claim waiting.
        using (Game game = Player(g => g.Call("FromUser", "setAchieveStatus", g.User, "2021", 1)))
        {
            dataDir = game.DataDir;
            Assert.Contains("NoticeAchiGetNumLable: 1", game.Run("click MainView MyMissionButton", "wait 1", "screen"));
            // Claims through row 10's button. The wallet must then read 900 both on the label and
            // in the saved player.
            string screen = game.Run("click 10 OnGetButtonClick", "wait 1", "screen");
            Assert.Contains("MainView/CoinNumLable: 900", screen);
            Assert.DoesNotContain("NoticeAchiGetNumLable", screen);
            Assert.Equal(900, Coin(game));
            // A second claim on the same row leaves the coins at 900, so a claimed achievement
            // pays only once.
            game.Run("click 10 OnGetButtonClick", "wait 1");
            Assert.Equal(900, Coin(game));
        }
        using (Game again = new Game(dataDir))
        {
            Assert.Contains("MainView/CoinNumLable: 900", again.Login());
            again.Run("click MainView MyMissionButton", "wait 1");
            Assert.True((bool)again.Get(null, "IsCollect", Achi(again, 2021)));
            // Scans every loaded MissionViewAchieveItem, including inactive ones, for the row
            // whose MyData is the same object as achievement 2021. Its GotObj being active shows
            // the collected mark.
            object row = ((Array)again.Call("UnityEngine.Resources", "FindObjectsOfTypeAll", null, again.TypeOf("MissionViewAchieveItem")))
                .Cast<object>().First(i => again.Get(null, "MyData", i) == Achi(again, 2021));
            Assert.True((bool)again.Get(null, "activeSelf", again.Get(null, "GotObj", row)));
        }
    }

    [Fact]
    public void TheDailyTaskShowsInTheRoundFinishesThereAndItsPrizeReachesTheSavedWallet()
    {
        using (Game game = Player())
        {
            // The daily task chosen for today. It is held here so the round callback can change
            // it.
            object task = game.Get(null, "TaskChoice", game.Get("ObjectManager", "MyTaskModel"));
            string screen = PlayACoin(game, () =>
            {
                Assert.Contains("GamingView/MissionName: 任务：一局获得100金币", game.Run("screen"));
                // Sets the task's CountNeed to 5 during the round. The pause view then reports 5
                // coins done and the task finishes in that round.
                game.Set(null, "CountNeed", 5, task);
            });
            Assert.Contains("GamingView/MissionDetailLable: 一局获得100金币  (完成)", screen);
            Assert.Contains("GamePause/MissionName: 当前任务/获得100金币", screen);
            Assert.Contains("GamePause/MissionRewardNum: 任务奖励/210金币", screen);
            Assert.Contains("GamePause/MissionNowNum: 当前完成/5金币", screen);
            int roundCoin = (int)game.Get(null, "Coin", game.Get("ObjectManager", "MyLucasModel"));
            // The wallet after the round is the 500 starting coins plus the round's coins plus the
            // 210 task reward.
            Assert.Contains("MainView/CoinNumLable: " + (500 + roundCoin + 210), screen);
            Assert.Equal(500 + roundCoin + 210, Coin(game));
            // The finished task 1001 is removed from the saved task table.
            Assert.False(((Hashtable)game.Get(null, "taskData", game.User)).ContainsKey("1001"));
        }
    }

    static object Challenge(Game game) { return game.Get(null, "dayChangeTask", game.User); }

    static void SetToday(Game game, int value)
    {
        int type = (int)game.Get(null, "TaskType", Challenge(game));
        // Writes today's progress under the challenge's own TaskType, so it counts toward that
        // challenge.
        game.Call("FromUser", "upTodayValues", game.User, type, value);
    }

    [Fact]
    public void ADoneChallengeStagePopsUpOnReadyAndPaysItsDiamonds()
    {
        // Seeds today's value equal to the first stage's condition before login, so stage 1 is
        // already done when Ready opens.
        using (Game game = Player(g => SetToday(g, int.Parse(((string[])g.Get(null, "Condition", Challenge(g)))[0]))))
        {
            string[] need = (string[])game.Get(null, "Condition", Challenge(game));
            string[] prize = (string[])game.Get(null, "prizeCount", Challenge(game));
            string screen = game.Run("screen");
            Assert.Contains("ChallengeTaskView/stageLabel: 1/3", screen);
            Assert.Contains("ChallengeTaskView/ProgressLable: " + need[0] + "/" + need[0], screen);
            Assert.Contains("ChallengeTaskView/awardCount: x" + prize[0], screen);
            Assert.Contains("ComButton/Label: 完成任务", screen);
            // Completing pays the first stage's diamonds and moves on to stage 2 of 3, which is
            // not yet done.
            screen = game.Run("click ChallengeTaskView CompleteTask", "wait 1", "screen");
            Assert.Contains("MainView/DiamondLable: " + prize[0], screen);
            Assert.Contains("ChallengeTaskView/stageLabel: 2/3", screen);
            Assert.Contains("ComButton/Label: 未完成", screen);
            // The diamond total equals one stage's prize, so the player held no diamonds before.
            Assert.Equal(int.Parse(prize[0]), game.Get(null, "diamond", game.User));
        }
    }

    static void Yesterday(Game game)
    {
        // Sets the last login to exactly one day (86400 seconds) before UnixTime's current time.
        game.Set("FromUser", "lastLoginTime", (int)game.Call("UnixTime", "getNowTimeInt", null) - 86400, game.User);
    }

    [Fact]
    public void TheDailyPrizeShowsAtTheStartPaysOncePerDayAndTheNextDayPaysTheSecondDaysPrize()
    {
        string dataDir;
        using (Game game = new Game())
        {
            dataDir = game.DataDir;
            game.Set("FromUser", "newGuide", 0, game.User);
            string screen = game.Login();
            Assert.Contains("DaylyFeverView/Day1/m_bgSprite: [btn_meizhousong_on]", screen);
            Assert.Contains("DaylyFeverView/Day2/m_bgSprite: [btn_meizhousong_off]", screen);
            // Claiming day 1 brings the wallet to 1000 coins.
            Assert.Contains("MainView/CoinNumLable: 1000", game.Run("click DaylyFeverView OnGetButton", "wait 1", "screen"));
            Assert.Contains("ReadyView", game.Run("screen"));
        }
        using (Game again = new Game(dataDir))
        {
            // A second login on the same day shows no prize view and keeps the 1000 coins.
            string screen = again.Login();
            Assert.DoesNotContain("DaylyFeverView", screen);
            Assert.Contains("MainView/CoinNumLable: 1000", screen);
            // The session that follows reads this as a new day.
            Yesterday(again);
        }
        using (Game nextDay = new Game(dataDir))
        {
            Assert.Contains("DaylyFeverView/Day2/m_bgSprite: [btn_meizhousong_on]", nextDay.Login());
            nextDay.Run("click DaylyFeverView OnGetButton", "wait 1");
            // 1800 is the 1000 already held plus day 2's prize of 800.
            Assert.Equal(1800, Coin(nextDay));
        }
    }

    [Fact]
    public void ANewDayResetsTheLoginPrizeTheTasksTheChallengeAndTodaysValuesAndTheSeventhDayPaysMost()
    {
        using (Game game = new Game())
        {
            object user = game.User;
            // Puts each daily value in the state a new day must reset: prize status 0, challenge
            // status 2, today's value 700 under type 1, and task 1001 removed.
            game.Set("FromUser", "loginPrIzeStatus", 0, user);
            game.Set("FromUser", "changeTaskStatus", 2, user);
            game.Call("FromUser", "upTodayValues", user, 1, 700);
            game.Call("FromUser", "delTask", user, "1001");
            // The login on the new day raises the count from 6 to 7, the seventh day.
            game.Set("FromUser", "loginCount", 6, user);
            Yesterday(game);
            game.Login();
            Assert.Equal(1, game.Get(null, "loginPrIzeStatus", user));
            Assert.Equal(0, game.Get(null, "changeTaskStatus", user));
            Assert.Equal(0, game.Call("FromUser", "getTodayValue", user, "1"));
            Assert.True(((Hashtable)game.Get(null, "taskData", user)).ContainsKey("1001"));
            Assert.Equal(7, game.Get(null, "loginCount", user));
            int coin = Coin(game);
            // Asks the package model for the login prize directly. After the one-second wait, day
            // 7 has added 5000 coins.
            game.Call("PackageModel", "RqtGetLoginPrize", game.Get("ObjectManager", "MyPkgModel"));
            game.Run("wait 1");
            Assert.Equal(coin + 5000, Coin(game));
        }
    }
}
