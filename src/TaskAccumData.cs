/// <summary>
/// 累计次数的任务.
/// </summary>
public class TaskAccumData : TaskData
{
    public int TimesCurrent;
}
