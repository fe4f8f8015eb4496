/// <summary>
/// 结算: 和服务器一样算经验 (这一局经验的两倍, 暴击再翻倍) 和金币 (暴击翻倍, 升级每级 100, 任务奖励), 记下最高分,
/// 排名上升时显示超越好友, 显示结算界面.
/// </summary>
public class SettleCommand : Command
{
    /// <summary>
    /// Works out and applies the end-of-game rewards, records achievements and rank, then opens the
    /// game-over counting view with the results.
    /// </summary>
    public void Execute(int score, int coin, int posLevel, float isExpDouble, float isCoinDouble, int serverScore, int taskPrize)
    {
        PackageModel pkg = ObjectManager.MyPkgModel;
        // The run's experience is doubled, then doubled again when isExpDouble is non-zero; 30
        // becomes 60, or 120.
        int exp = ObjectManager.MyLucasModel.Exp * 2 * (isExpDouble != 0 ? 2 : 1);
        int gainCoin = coin * (isCoinDouble != 0 ? 2 : 1);
        // 升级按服务器的规则 (FromUser.level) 算, 服务器已经加上了这一局的经验.
        long savedExp = FromUser.getInstance().exp;
        // Levels gained are the level at the server's total minus the level before this game's
        // exp. With 1,000 saved and 120 gained, the levels at 1,000 and 880 are compared.
        int levelUp = FromUser.getLevel(savedExp) - FromUser.getLevel(savedExp - exp);
        pkg.AddExp(exp);
        GameOverView.hasLevelUp = levelUp > 0;
        if (GameOverView.hasLevelUp)
        {
            gainCoin += 100 * levelUp;
            // A level-up raises energy to 5 but never lowers it.
            if (pkg.Energy < 5)
            {
                pkg.AddEnergy(5 - pkg.Energy);
            }
        }
        // The task prize goes into the balance but not into the Coin shown in args.
        pkg.AddCoin(gainCoin + taskPrize);
        AchiModel.CollectCoins += coin;
        bool newRecord = serverScore > AchiModel.maxScore;
        if (newRecord)
        {
            AchiModel.maxScore = serverScore;
        }
        ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HaveScore, AchiModel.maxScore);
        ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HaveCoin, AchiModel.CollectCoins);
        ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HaveLevel, pkg.Level);
        ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HaveArrive, posLevel);
        SettleOverEventArgs args = new SettleOverEventArgs()
        {
            Score = serverScore.ToString(),
            Coin = gainCoin.ToString(),
            Exp = exp.ToString(),
            IsCoinDouble = isCoinDouble,
            IsExpDouble = isExpDouble,
            NewRecordScore = newRecord
        };
        FrdModel frd = ObjectManager.MyFrdModel;
        int oldRank = frd.GetRank();
        FriendData me = frd.FrdList.Find(item => item.FriendID == PlayerSetting.GameID);
        if (me != null && serverScore > me.Score)
        {
            me.Score = serverScore;
            // Re-sorted highest first so GetRank sees the new order; a smaller rank number
            // afterwards counts as moving up.
            frd.FrdList.Sort((a, b) => b.Score.CompareTo(a.Score));
        }
        GameOverView.hasRankChange = me != null && frd.GetRank() < oldRank;
        SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        // Takes the first GameOverView found, active or not, which UIChangeTo has just turned on.
        GameOverView gameOver = UnityEngine.Resources.FindObjectsOfTypeAll(typeof(GameOverView))[0] as GameOverView;
        gameOver.GameOverCounttingView.SetData(args);
    }
}
