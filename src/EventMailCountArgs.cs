/// <summary>
/// 消息数量.
/// </summary>
public class EventMailCountArgs : NotifyArgs
{
    public int mailCount;
}
