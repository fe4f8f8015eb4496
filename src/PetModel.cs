/// <summary>
/// 宠物的显示模型: AvatarName 是 PetViewFactory.PetPrefabs 中的名字.
/// </summary>
public class PetModel : Notifier
{
    public string AvatarName;
}
