/// <summary>
/// 每日任务 (Config/Tasks) 和完成状态.
/// </summary>
public class TaskData
{
    public int ID;
    public string Description;
    public string SimpleDescription;
    public int RewardCoins;
    public LogRecordTypes LogType;
    /// <summary>
    /// CountNeed is the number of LogType records needed in one run; SumUp compares it.
    /// </summary>
    public int CountNeed;
    public bool TaskSucess;
}
