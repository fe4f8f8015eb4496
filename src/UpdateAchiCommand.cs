/*
 * Copies the login reply into the achievement model. The "user" counters go into static AchiModel
 * fields. Then each configured achievement whose ID appears in "achieve" takes its target and
 * diamond reward from FromInitData.achievesItems and its flags from the status, and joins AchiList
 * in config order. Achievements missing from the reply are left out of the list.
 */
using System;
using System.Collections;

/// <summary>
/// 登录数据 "achieve" ({id: 0 未完成, 1 完成, 2 已领奖}) 和 "user" 的记录填入成就模型.
/// </summary>
public class UpdateAchiCommand : Command
{
    public void Execute(Hashtable table)
    {
        Hashtable achieve = ObjectConvertor<object>.Object2Hashtable(table["achieve"]);
        Hashtable user = ObjectConvertor<object>.Object2Hashtable(table["user"]);
        AchiModel.ClearTimes = Convert.ToInt32(user["clear"]);
        AchiModel.CollectCoins = Convert.ToInt32(user["getCoins"]);
        AchiModel.EnterfeverTimes = Convert.ToInt32(user["feverTimes"]);
        AchiModel.gameCount = Convert.ToInt32(user["gameCount"]);
        AchiModel.maxScore = Convert.ToInt32(user["score"]);

        // Clearing first keeps a repeated login from adding every achievement twice.
        ObjectManager.MyAchiModel.AchiList.Clear();
        foreach (AchiData data in new ConfigDB<AchiData>("Achievements")._dataTable)
        {
            string key = data.AchiID.ToString();
            if (!achieve.ContainsKey(key))
            {
                continue;
            }
            Hashtable item = ObjectConvertor<object>.Object2Hashtable(FromInitData.achievesItems[key]);
            int status = Convert.ToInt32(achieve[key]);
            data.CountNeed = Convert.ToInt32(item["amount"]);
            data.RewardDiamonds = Convert.ToInt32(item["prize"]);
            // Status 1 sets only IsAchieve; status 2 sets IsAchieve and IsCollect; status 0 sets
            // neither.
            data.IsAchieve = status >= 1;
            data.IsCollect = status == 2;
            ObjectManager.MyAchiModel.AchiList.Add(data);
        }
    }
}
