/// <summary>
/// 买到形象: 加进背包, 扣金币, 通知商店的形象列表.
/// </summary>
public class BuyAvatarCommand : Command
{
    /// <summary>
    /// The order is: add the avatar to the package, then take its price in coins, then raise the
    /// event with no arguments.
    /// </summary>
    public void Execute(int avatarID)
    {
        AvatarData avatar = ObjectManager.MyPkgModel.AvatarList.Find(item => item.AvatarID == avatarID);
        ObjectManager.MyPkgModel.BuyAvatar(avatar);
        ObjectManager.MyPkgModel.DelCoin(avatar.AvatarPrice);
        NotifyManager.RaiseEvent(NotifyEventTypes.EventBuyAvatar.ToString(), null);
    }
}
