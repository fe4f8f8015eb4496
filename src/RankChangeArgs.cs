/// <summary>
/// 排名变化.
/// </summary>
public class RankChangeArgs : NotifyArgs
{
    public int CurrentRank;
    /// <summary>
    /// The player and the friend are carried as the same FriendData record shape.
    /// </summary>
    public FriendData MyData;
    public FriendData FriendData;
}
