/// <summary>
/// 好友 (排行榜的一行).
/// </summary>
public class FriendData
{
    /// <summary>
    /// A string: FrdModel compares it with PlayerSetting.GameID and parses it to int for the
    /// beaten-friends list.
    /// </summary>
    public string FriendID;
    public string SNSID;
    public string Name;
    public string PictureURL;
    public string SortName;
    public int Score;
    public bool HasSendLifeToMe;
    public bool IHaveSendLifeToHim;
    public int SendCountTime;
}
