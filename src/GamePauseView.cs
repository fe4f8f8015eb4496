/*
 * Pause popup that shows the chosen task and the current run's progress toward it. Each enable
 * rebuilds the name, reward and progress lines from the task model and the run model. The progress
 * wording depends on the task's log type. Exit sends the run's results and resets the rescue
 * count. Continue undoes the pause and closes the popup.
 */
using UnityEngine;

/// <summary>
/// 任务详细显示界面
/// </summary>
public class GamePauseView :View {

    #region AssemblyUI
    public UILabel MissionName;//任务名称

    public UILabel MissionRewardNum;//任务奖励数

    public UILabel MissionNeedNum;

    public UILabel MissionNowNum;//任务当前值
    #endregion


    public GamePauseView()
    {
    }

    void OnEnable()
    {
        // With no chosen task the popup shows "当前无任务" and blanks the other two labels.
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            MissionName.text = "当前任务/" + ObjectManager.MyTaskModel.TaskChoice.SimpleDescription;
            MissionRewardNum.text = "任务奖励/" + ObjectManager.MyTaskModel.TaskChoice.RewardCoins;
            MissionRewardNum.text += "金币";
            string task = "当前完成/";
            switch (ObjectManager.MyTaskModel.TaskChoice.LogType)
            {
                case LogRecordTypes.HaveScore: task += ObjectManager.MyLucasModel.Score.ToString() + "分"; break;
                // Pet and level types add nothing, so the line stays "当前完成/".
                case LogRecordTypes.HavePet: break;
                case LogRecordTypes.HaveLevel: break;
                case LogRecordTypes.HaveCoin: task += ObjectManager.MyLucasModel.Coin.ToString() + "金币"; break;
                case LogRecordTypes.HaveArrive: task += ObjectManager.MyLucasModel.PosLevel.ToString() + "层"; break;
                case LogRecordTypes.GetScore: task += ObjectManager.MyLucasModel.Score.ToString() + "分"; break;
                // This case, like GetClear, expects the chosen task to be a TaskAccumData so it
                // can read TimesCurrent.
                case LogRecordTypes.GetEnterFever: task += (ObjectManager.MyTaskModel.TaskChoice as TaskAccumData).TimesCurrent.ToString() + "次超级奖励"; break;
                case LogRecordTypes.GetCoin: task += ObjectManager.MyLucasModel.Coin.ToString() + "金币"; break;
                case LogRecordTypes.GetClear: task += (ObjectManager.MyTaskModel.TaskChoice as TaskAccumData).TimesCurrent.ToString() + "次通吃"; break;
                // Unknown types replace the whole text, prefix included.
                default: task = "..........";
                    break;
            }

            MissionNowNum.text = task;
        }
        else
        {
            MissionName.text = "当前无任务";
            MissionNowNum.text = string.Empty;
            MissionRewardNum.text = string.Empty;
        }
    }

	void MyExitButton()
    {
        // Passes score, coins, exp, floor level, fever and clear counts, the beaten-friends list
        // and the rescue count, all as strings.
        new JumpOverCommand().Excute(ObjectManager.MyLucasModel.Score.ToString(), ObjectManager.MyLucasModel.Coin.ToString(),
            ObjectManager.MyLucasModel.Exp.ToString(), ObjectManager.MyLucasModel.PosLevel.ToString(), AchiModel.EnterfeverTimes.ToString(),
            ObjectManager.MyFrdModel.GetFrdsBeatedList(), AchiModel.ClearTimes.ToString(), ObjectManager.MyLucasModel.RescuseTimes.ToString());
        // Reset after it is reported, so the next run counts rescues from zero.
        ObjectManager.MyLucasModel.RescuseTimes = 0;
    }

	/// <summary>
	/// Time resumes and the popups close only if the rescue dialog is not also open, so resuming never
	/// unpauses the game under that dialog nor hides it.
	/// </summary>
	void MyGoOnButton()
    {
        new PauseJumpingCommand().Retrograde();
        // This popup hides in every case; only its parent stays open when the rescue dialog is
        // showing.
        transform.gameObject.SetActive(false);
        if (transform.parent.GetComponent<NoticeView>().RescueNoticView.gameObject.activeSelf == false)
        {
            Time.timeScale = 1;
            transform.parent.gameObject.SetActive(false);
        }
    }
}
