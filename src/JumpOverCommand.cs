/// <summary>
/// 一局结束: 停下主角, 把成绩 (分数, 金币, 层数, 狂热次数, 超过的好友, 清屏次数, 等级) 发给服务器结算.
/// </summary>
public class JumpOverCommand : Command
{
    public void Excute(string score, string coin, string exp, string posLevel, string feverTimes, string beatedFriends, string clearTimes, string rescueTimes)
    {
        ObjectManager.MyLucasModel.IsMoving = false;
        NotifyManager.RaiseEvent(NotifyEventTypes.EventJumpOver.ToString(), null);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GameOverAction,
            score, coin, posLevel, feverTimes, beatedFriends, clearTimes, ObjectManager.MyPkgModel.Level.ToString());
    }
}
