/// <summary>
/// 领取每日挑战这一阶段的钻石.
/// </summary>
public class ChallengeTaskPrizeRequestCommand : Command
{
    public void Excute()
    {
        // Sends the prize request with no arguments through the user service.
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetChallengeTaskPrizeAction);
    }
}
