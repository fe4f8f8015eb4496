/*
 * Covers start-up and login: the first start through splash and welcome shows the new player's
 * wallet, and a change saved by disposing the game is read back by a second Game on the same data
 * directory. Other tests break the saved user so that login fails, or shift lastLoginTime to check
 * how loginCount moves.
 */
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLogsInAndShowsTheNewPlayersWalletAndTheNextStartReadsItBack()
    {
        string dataDir;
        using (Game game = new Game())
        {
            dataDir = game.DataDir;
            string welcome = game.Run("click splash onBtnClicked", "wait 3", "screen");
            Assert.Contains("ReadyText: 点击屏幕继续", welcome);
            string main = game.Run("click WelComeView GoOnButton", "wait 1", "screen");
            Assert.Contains("MainView/CoinNumLable: 500", main);
            Assert.Contains("MainView/DiamondLable: 0", main);
            Assert.Contains("MainView/CreamNumLable: 0", main);
            Assert.Contains("MainView/EnergyNumSprite: [2_5]", main);
            Assert.Contains("MainView/LVLable: 1", main);
            Assert.DoesNotContain("ReadyText", main);
            // Changed after the screens are checked, so only the saved file can bring 1234 back.
            game.Set("FromUser", "coin", 1234, game.User);
        }
        // By the time the game is disposed, its data is written to playerprefs.json.
        Assert.True(File.Exists(Path.Combine(dataDir, "playerprefs.json")));
        using (Game again = new Game(dataDir))
        {
            Assert.Contains("MainView/CoinNumLable: 1234", again.Login());
        }
    }
}

public class LoginFailureTests
{
    [Fact]
    public void ASaveTheLoginCannotReadOffersToRetryOrQuit()
    {
        using (Game game = new Game())
        {
            ((System.Collections.Hashtable)game.Get("FromUser", "_userBaseData", game.User)).Remove("cur_pet");
            // Login cannot read a save without "cur_pet" and offers a retry.
            Assert.Contains("TwoButtonConfirmView/Text: 登录失败，是否重试？", game.Login());
        }
    }
}

public class LoginRuleTests
{
    static int LoginCountAfter(int daysSinceLastLogin, int loginCount)
    {
        using (Game game = new Game())
        {
            object user = game.User;
            // Puts the last login the given number of whole days back, as Unix seconds.
            game.Set("FromUser", "lastLoginTime", (int)(System.DateTimeOffset.Now.AddDays(-daysSinceLastLogin).ToUnixTimeSeconds()), user);
            game.Set("FromUser", "loginCount", loginCount, user);
            game.Login();
            return (int)game.Get("FromUser", "loginCount", user);
        }
    }

    [Fact]
    public void ConsecutiveDaysCountUpToSevenThenStartAgainAndAGapResets()
    {
        // One day after the last login, 3 counts up to 4; after 7 it starts again at 1. A gap of
        // three days resets the count to 1, and a login on the same day leaves 5 unchanged.
        Assert.Equal(4, LoginCountAfter(1, 3));
        Assert.Equal(1, LoginCountAfter(1, 7));
        Assert.Equal(1, LoginCountAfter(3, 5));
        Assert.Equal(5, LoginCountAfter(0, 5));
    }
}
