/*
 * Rebuilds the day's task list from the login "task" section. It walks the config tasks in
 * ascending ID, keeps those the reply lists, and takes each kept task's target from
 * FromInitData.taskItems and its coin reward from FromUser. The first unfinished task becomes
 * TaskChoice.
 */
using System;
using System.Collections;
using System.Linq;

/// <summary>
/// 登录数据 "task" ({id: 0 未完成, 1 完成, 2 已领奖}): 今天的任务是第一个未完成的.
/// </summary>
public class UpdateTaskCommand : Command
{
    public void Execute(Hashtable table)
    {
        Hashtable task = ObjectConvertor<object>.Object2Hashtable(table["task"]);
        ObjectManager.MyTaskModel.TaskList.Clear();
        // Sorting by ID makes the "first unfinished" choice below depend on ID order, not on
        // config file order.
        foreach (TaskData config in new ConfigDB<TaskData>("Tasks")._dataTable.OrderBy(item => item.ID))
        {
            string key = config.ID.ToString();
            if (!task.ContainsKey(key))
            {
                continue;
            }
            Hashtable item = ObjectConvertor<object>.Object2Hashtable(FromInitData.taskItems[key]);
            // Fever and clear tasks are created as TaskAccumData, which also carries TimesCurrent.
            TaskData data = config.LogType == LogRecordTypes.GetEnterFever || config.LogType == LogRecordTypes.GetClear ? new TaskAccumData() : new TaskData();
            data.ID = config.ID;
            data.Description = config.Description;
            data.SimpleDescription = config.SimpleDescription;
            data.LogType = config.LogType;
            data.CountNeed = Convert.ToInt32(item["amount"]);
            data.RewardCoins = FromUser.getInstance().getTaskPrize(key);
            // Status 1 (done) and status 2 (rewarded) both count as finished.
            data.TaskSucess = Convert.ToInt32(task[key]) >= 1;
            ObjectManager.MyTaskModel.TaskList.Add(data);
        }
        // When every task is finished, TaskChoice is null and SumUp does nothing.
        ObjectManager.MyTaskModel.TaskChoice = ObjectManager.MyTaskModel.TaskList.FirstOrDefault(item => !item.TaskSucess);
    }
}
