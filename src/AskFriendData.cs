/// <summary>
/// 向我要体力的好友.
/// </summary>
public class AskFriendData
{
    public string friendName;
    /// <summary>
    /// IconAdrs holds the friend's icon location as plain text.
    /// </summary>
    public string IconAdrs;
    public string content;
    public int friendID;
}
