/// <summary>
/// 消息.
/// </summary>
public class MessageView : View
{
}
