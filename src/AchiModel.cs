/*
 * Keeps the achievement list and static running totals. SumUp asks the achievement service to
 * complete each unfinished achievement of a record type whose count the given total reaches, and
 * AchiOKCount gives how many are done but unclaimed.
 */
using System.Collections.Generic;

/// <summary>
/// 成就: 列表和完成状态, 以及累计的记录 (静态).
/// </summary>
public class AchiModel : Notifier
{
    public static int ClearTimes;
    public static int CollectCoins;
    public static int EnterfeverTimes;
    public static int gameCount;
    public static int maxScore;

    public List<AchiData> AchiList = new List<AchiData>();

    /// <summary>
    /// 完成了还没领奖的成就数.
    /// </summary>
    public int AchiOKCount()
    {
        return AchiList.FindAll(item => item.IsAchieve && !item.IsCollect).Count;
    }

    /// <summary>
    /// 这类记录达到 total 时, 完成所有够数的成就.
    /// </summary>
    public void SumUp(LogRecordTypes type, int total)
    {
        foreach (AchiData achi in AchiList)
        {
            // SumUp never sets IsAchieve itself, so a qualifying achievement is requested again on
            // each call until something marks it achieved.
            if (achi.LogType == type && !achi.IsAchieve && total >= achi.CountNeed)
            {
                ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.CompleteAchievementAction, achi.AchiID.ToString());
            }
        }
    }
}
