/*
 * Plays the settle, ranking, friend and share screens through the shared Game harness and asserts
 * on screen text and saved user fields. ToSettle plays up to the end of a round, and when asked it
 * gives the round enough exp to level up. ToRank builds on that, because only the level-up
 * screen's return opens the ranking here. Ranking rows come from the player's saved score and from
 * friends.json when that file is written into the data directory before login.
 */
using System.IO;
using Xunit;

public class SocialTests
{
    /// <summary>A player past the guide logs in, goes to Ready (which asks for the friends), plays a round and leaves it for its end.</summary>
    static void ToSettle(Game game, bool levelUp = false)
    {
        game.PastTheGuide();
        // Set before login so that it is read, then topped up from the round after Begin; 100
        // saved plus 100 from the round gives a level-up.
        if (levelUp) game.Set("FromUser", "exp", 100L, game.User);
        game.Login();
        game.Run("click PropagandaView MyReturnButton", "wait 1", "click ReadyView MyBeginButton", "wait 2");
        if (levelUp) game.Set(null, "Exp", 100, game.Get("ObjectManager", "MyLucasModel"));
        // Leaving through pause ends the round at once on its settle screen.
        game.Run("click GamingView MyStopButton", "click GamePauseView MyExitButton", "wait 3");
    }

    /// <summary>A round that levels the player up: the level-up screen's return button opens the ranking.</summary>
    static string ToRank(Game game)
    {
        ToSettle(game, true);
        // Without ToSettle's level-up there would be no LevelChange screen to click through.
        return game.Run("click GameOverCounttingView RecieveReturnButton", "wait 2", "click LevelChange GameRetrunButton", "wait 1", "screen");
    }

    [Fact]
    public void RankingListsThePlayerAloneWithTheSavedBestScoreAndNoSendButton()
    {
        using (Game game = new Game())
        {
            // The saved best score is set before ToRank logs in, so the ranking shows it.
            game.Set("FromUser", "score", 12345, game.User);
            string screen = ToRank(game);
            Assert.Contains("RankView/Table/000/NameLable: 491", screen);
            // The record is shown with a thousands separator: 12345 becomes 12,345.
            Assert.Contains("RankView/Table/000/RecordLable: 12,345", screen);
            Assert.Contains("RankView/Table/000/RankSprite: [icon_1]", screen);
            // With no friends file, only row 000 exists.
            Assert.DoesNotContain("RankView/Table/001", screen);
            Assert.DoesNotContain("LeftTimeLabe", screen);
            // The player's own row must not offer sending energy.
            Assert.False((bool)game.Get("GameObject", "activeSelf", game.Get("RankViewRankItem", "SendButton", game.Find("RankViewRankItem"))));
        }
    }

    [Fact]
    public void ARowOpensThatPersonsInfoAndReturnGoesBackToTheRanking()
    {
        using (Game game = new Game())
        {
            game.Set("FromUser", "score", 800, game.User);
            ToRank(game);
            // Clicking row 000 opens the info of the person in that row, here the player.
            string info = game.Run("click 000 MyButtonClick", "wait 1", "screen");
            Assert.Contains("PersonalInfoView/NameLable: 491", info);
            Assert.Contains("PersonalInfoView/ScoreLable: 800", info);
            Assert.DoesNotContain("RankView/", info);
            // Return has to bring back the same ranking with the info view closed.
            string back = game.Run("click PersonalInfoView MyReturnButton", "wait 1", "screen");
            Assert.Contains("RankView/Table/000/NameLable: 491", back);
            Assert.DoesNotContain("PersonalInfoView/", back);
        }
    }

    [Fact]
    public void AskingFriendsForEnergyOpensTheAskListWithNoOneInItAndReturnsToTheShop()
    {
        using (Game game = new Game())
        {
            game.Login();
            game.Run("click PropagandaView MyReturnButton", "wait 1");
            // No button opens the energy shop (the ask list's return comes back to it): it is opened as that return does.
            game.Call("SceneManager", "UIChangeTo", null, "MainView", "EnergyShop");
            string shop = game.Run("wait 1", "screen");
            Assert.Contains("BuyEnegyView/TipBeSendLabel: 被赠送体力：0/10", shop);
            Assert.Contains("BuyEnegyView/TipAskLabe: 已索要体力：0/10", shop);
            // The ask list opens with no rows, so the screen text shows nothing under it.
            Assert.DoesNotContain("GetEnergyFromFrdView/", game.Run("click BuyEnegyView GetEnergyFromFrd", "wait 1", "screen"));
            // An empty result means the click found its button.
            Assert.Equal("", game.Run("click GetEnergyFromFrdView MyReturnButton", "wait 1"));
            // A second click finds no active view, which shows the ask list closed.
            Assert.Contains("no active object", game.Run("click GetEnergyFromFrdView MyReturnButton"));
            Assert.Contains("BuyEnegyView/TipAskLabe: 已索要体力：0/10", game.Run("screen"));
        }
    }

    [Fact]
    public void SettleScreensShareOpensTheShareDialogWithTheScoreAndCancelCloses()
    {
        using (Game game = new Game())
        {
            ToSettle(game);
            string share = game.Run("click GameOverCounttingView OnShareButton", "wait 1", "screen");
            // The share text carries the round's score, which is 0 after leaving at once.
            Assert.Contains("NoticeView/ShareView/DetailLable: 我这次得了0分，快来挑战我吧！", share);
            object view = game.Find("ShareView");
            game.Run("click ShareView QQKongJianButton");
            // Choosing a target swaps the select group for the share group.
            Assert.True((bool)game.Get("GameObject", "activeSelf", game.Get("ShareView", "ShareGroup", view)));
            Assert.False((bool)game.Get("GameObject", "activeSelf", game.Get("ShareView", "SelectGroup", view)));
            game.Run("click ShareView CancelButton");
            // A second cancel finds no active view, which shows the dialog closed.
            Assert.Contains("no active object", game.Run("click ShareView CancelButton"));
        }
    }

    [Fact]
    public void FriendsFromTheFileRankByScoreAndTheirRowsTakeAndSendEnergyKeptAfterARestart()
    {
        string dataDir;
        using (Game game = new Game())
        {
            dataDir = game.DataDir;
            Directory.CreateDirectory(dataDir);
            // Amy (900, with a gift waiting) and Bob (50, none) rank around the player's 300, in
            // score order: Amy, player, Bob.
            File.WriteAllText(Path.Combine(dataDir, "friends.json"), "[{'id': 7, 'sns_uid': 'a7', 'name': 'Amy', 'img': '', "
                + "'score': 900, 'gift': true}, {'id': 9, 'sns_uid': 'b9', 'name': 'Bob', 'img': '', 'score': 50, 'gift': false}]");
            game.Set("FromUser", "score", 300, game.User);
            string rank = ToRank(game);
            foreach (string row in new[] { "000/NameLable: Amy", "000/GetLifeGroup: [rank_GetLife]", "001/NameLable: 491", "002/NameLable: Bob", "002/NoHandleGroup: [rank_NoHandle]" })
                Assert.Contains("RankView/Table/" + row, rank);
            // Taking Amy's gift and sending Bob energy turns their rows to NoHandle and SendLife,
            // and the main view shows one extra energy.
            rank = game.Run("click 000 TheButton", "click 002 TheButton", "wait 1", "screen");
            Assert.Contains("RankView/Table/000/NoHandleGroup: [rank_NoHandle]", rank);
            Assert.Contains("RankView/Table/002/SendLifeGroup: [rank_SendLife]", rank);
            Assert.Contains("MainView/ExtraEnergyLable: +1", rank);
        }
        using (Game again = new Game(dataDir))
        {
            // After a restart the saved life is 6, and both rows keep their new state.
            Assert.Equal(6, again.Get("FromUser", "life", again.User));
            string rank = ToRank(again);
            Assert.Contains("RankView/Table/000/NoHandleGroup: [rank_NoHandle]", rank);
            Assert.Contains("RankView/Table/002/SendLifeGroup: [rank_SendLife]", rank);
        }
    }

    [Fact]
    public void AloneInTheRankingTheRoundBeatsNoFriendsWithoutDividingByZero()
    {
        using (Game game = new Game())
        {
            ToSettle(game);
            // With no friends the beaten share must come out as "0%" rather than from a division
            // by a count of zero.
            Assert.Equal("0%", game.Get("GameOverCounttingView", "BeastPercentStr", game.Find("GameOverCounttingView")));
        }
    }
}
