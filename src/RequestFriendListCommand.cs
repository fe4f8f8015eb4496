/// <summary>
/// 取好友排行.
/// </summary>
public class RequestFriendListCommand : Command
{
    /// <summary>
    /// Fires the request with no arguments; nothing here waits for or reads a reply.
    /// </summary>
    public void Excute()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SNSService.LoginGateServerGetFriendListAction);
    }
}
