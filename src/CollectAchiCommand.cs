/// <summary>
/// 领取成就奖励: 金币 (每颗钻石 40 金币).
/// </summary>
public class CollectAchiCommand : Command
{
    public void Execute(string achiID)
    {
        AchiData achi = ObjectManager.MyAchiModel.AchiList.Find(item => item.AchiID.ToString() == achiID);
        achi.IsCollect = true;
        // Marks the achievement collected, then adds coins, for example 5 diamonds gives 200
        // coins.
        ObjectManager.MyPkgModel.AddCoin(achi.RewardDiamonds * 40);
    }
}
