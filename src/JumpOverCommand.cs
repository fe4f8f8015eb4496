/// <summary>
/// 一局结束: 停下主角, 关掉复活和暂停的弹框, 把成绩 (分数, 金币, 经验, 狂热次数, 超过的好友, 清屏次数, 层数) 发给服务器结算.
/// </summary>
public class JumpOverCommand : Command
{
    public void Excute(string score, string coin, string exp, string posLevel, string feverTimes, string beatedFriends, string clearTimes, string rescueTimes)
    {
        ObjectManager.MyLucasModel.IsMoving = false;
        SceneManager.UINotice(UINoticeStatus.CloseRescue);
        new PauseJumpingCommand().Retrograde();
        NotifyManager.RaiseEvent(NotifyEventTypes.EventJumpOver.ToString(), null);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GameOverAction,
            score, coin, exp, feverTimes, beatedFriends, clearTimes, posLevel);
    }
}
