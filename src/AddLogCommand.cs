/// <summary>
/// 记录一次 (狂热, 清屏...), 累计后检查成就.
/// </summary>
public class AddLogCommand : Command
{
    /// <summary>
    /// Fever entries and clears add num to their static total, then check the matching "Have"
    /// achievements against it. For example, ClearTimes 4 plus Execute(GetClear, 1) gives 5, and
    /// every HaveClear achievement needing at most 5 is requested. For any type, the chosen
    /// accumulating task of that same type also advances.
    /// </summary>
    public void Execute(LogRecordTypes type, int num)
    {
        switch (type)
        {
            case LogRecordTypes.GetEnterFever:
                AchiModel.EnterfeverTimes += num;
                ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HaveEnterFever, AchiModel.EnterfeverTimes);
                break;
            case LogRecordTypes.GetClear:
                AchiModel.ClearTimes += num;
                ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HaveClear, AchiModel.ClearTimes);
                break;
        }
        TaskAccumData task = ObjectManager.MyTaskModel.TaskChoice as TaskAccumData;
        if (task != null && task.LogType == type)
        {
            task.TimesCurrent += num;
            ObjectManager.MyTaskModel.SumUp(type, task.TimesCurrent);
        }
    }
}
