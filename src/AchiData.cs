/// <summary>
/// 成就 (Config/Achievements) 和完成状态.
/// </summary>
public class AchiData
{
    public int AchiID;
    public string Name;
    public string SimpleName;
    public string Description;
    public int CountNeed;
    public int RewardDiamonds;
    public LogRecordTypes LogType;
    public int SortIndex;
    /// <summary>
    /// IsAchieve marks an achievement done; IsCollect marks its reward taken, and AchiOKCount
    /// counts done but uncollected ones.
    /// </summary>
    public bool IsAchieve;
    public bool IsCollect;
}
