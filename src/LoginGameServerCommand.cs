/// <summary>
/// 登录游戏服务器, 取得玩家数据.
/// </summary>
public class LoginGameServerCommand : Command
{
    public void Excute()
    {
        // Sends the login request with no arguments.
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.LoginAction);
    }
}
