/// <summary>
/// 买到形象: 加进背包, 扣金币.
/// </summary>
public class BuyAvatarCommand : Command
{
    public void Execute(int avatarID)
    {
        AvatarData avatar = ObjectManager.MyPkgModel.AvatarList.Find(item => item.AvatarID == avatarID);
        ObjectManager.MyPkgModel.BuyAvatar(avatar);
        ObjectManager.MyPkgModel.DelCoin(avatar.AvatarPrice);
    }
}
