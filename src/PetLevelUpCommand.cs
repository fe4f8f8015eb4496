/// <summary>
/// 宠物升级: 服务器扣宠物精华后发出 ActionPetLevelUp.
/// </summary>
public class PetLevelUpCommand : Command
{
    public void Execute(string petID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UpdatePetAction, petID);
    }
}
