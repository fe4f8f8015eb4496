/// <summary>
/// 更新消息数量.
/// </summary>
public class UpdateMessageNumCommand : Command
{
    public void Execute(int mailCount)
    {
        // The count is stored before the event, so listeners that read MessageCount see the new
        // value.
        ObjectManager.MyPkgModel.MessageCount = mailCount;
        NotifyManager.RaiseEvent(NotifyEventTypes.ActionUpdateMailCount.ToString(), new EventMailCountArgs() { mailCount = mailCount });
    }
}
