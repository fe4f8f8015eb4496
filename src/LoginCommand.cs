/// <summary>
/// 登录社交网络, 成功后登录游戏服务器.
/// </summary>
public class LoginCommand : Command
{
    public void Login()
    {
        // Sends Service.Uid with the gateway login request.
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerAction, Service.Uid);
    }
}
