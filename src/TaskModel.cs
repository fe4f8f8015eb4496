/*
 * Holds the day's task list and the chosen task. Each call to SumUp passes a record type and a
 * running total. When the chosen unfinished task's type matches and the total reaches CountNeed,
 * it asks the achievement service to finish that task by ID. TaskOK marks a task done and notifies
 * binders under "TaskOK".
 */
using System.Collections.Generic;

/// <summary>
/// 每日任务: 今天选中的任务.
/// </summary>
public class TaskModel : Notifier
{
    public List<TaskData> TaskList = new List<TaskData>();
    public TaskData TaskChoice;

    /// <summary>
    /// 任务完成.
    /// </summary>
    public void TaskOK(TaskData task)
    {
        task.TaskSucess = true;
        NotifyPropertyChanged("TaskOK", null);
    }

    /// <summary>
    /// 这一局这类记录达到 total 时, 完成今天的任务.
    /// </summary>
    public void SumUp(LogRecordTypes type, int total)
    {
        // TaskSucess is not set here, so every later qualifying call sends the request again until
        // something such as TaskOK sets it. For example, with CountNeed 3 the request goes out at
        // totals 3, 4 and so on.
        if (TaskChoice != null && !TaskChoice.TaskSucess && TaskChoice.LogType == type && total >= TaskChoice.CountNeed)
        {
            ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.FinishTaskAction, TaskChoice.ID.ToString());
        }
    }

    public void RqtDelTask(string taskID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.DelTaskAction, taskID);
    }

    public void RqtGetAchiReward(string achiID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._AchiService.RecieveAchievementGiftAction, achiID);
    }
}
