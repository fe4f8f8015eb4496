/// <summary>
/// 取今天的每日挑战.
/// </summary>
public class ChallengeTaskRequestCommand : Command
{
    public void Excute()
    {
        // Sends the request with no arguments through the user service.
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetChallengeTaskAction);
    }
}
