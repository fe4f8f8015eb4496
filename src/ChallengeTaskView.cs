/*
 * Shows the current stage of the daily challenge task from the package model and lets the player
 * claim its prize. Each enable sends a fresh task request. The get-task event redraws through
 * setData only while this object is active. A prize-claimed event raises get-task again, so a
 * claim redraws along the same path. When the stage has run past the last target, setData shows a
 * completion toast and closes the view instead.
 */
using UnityEngine;
using LitJson;
using System;

/// <summary>
/// 挑战任务视图
/// </summary>

public class ChallengeTaskView : View
{
    #region AssemblyUI
    public UILabel stageLabel;
    public UILabel PromptLabel;
    public UILabel awardCount;
    public UILabel ProgressLable;
    public Transform Progress;
    public UIButton ComButton;
    #endregion

    bool hasReg = false;
    public ChallengeTaskView()
    {
    }

    void OnEnable()
    {
        // Handlers are added once so repeated enables do not register duplicates.
        if (hasReg == false)
        {
            RegEvent();
            hasReg = true;
        }
        // Sent on every enable, so reopening the view always refetches task data.
        new ChallengeTaskRequestCommand().Excute();
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    void RegEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionGetChallengeTask.ToString(), new NotifyManager.StandardDelegate(GetChallengeTask));
        AddEventHandler(NotifyEventTypes.ActionGetChallengeTaskPrize.ToString(), new NotifyManager.StandardDelegate(GetChallengeTaskPrize));
    }

    /// <summary>
    /// 初始化视图配置数据
    /// </summary>
    public void setData()
    {
        // A null needValue means no task data has arrived, and the labels are left as they were.
        if (ObjectManager.MyPkgModel.ChallengeTaskData.needValue != null)
        {
            int curValue = ObjectManager.MyPkgModel.ChallengeTaskData.value;
            // Example: three targets and stage 3 means every stage is done.
            if (ObjectManager.MyPkgModel.ChallengeTaskData.stage >= ObjectManager.MyPkgModel.ChallengeTaskData.needValue.Length)
            {
                SceneManager.ShowToast(string.Empty, "每日挑战任务已全部完成");
                SceneManager.UINotice(UINoticeStatus.CloseChallengeTask, string.Empty, string.Empty);
                return;
            }
            // needValue holds strings; int.Parse throws if the entry for this stage is not a
            // number.
            int NeedValue = int.Parse(ObjectManager.MyPkgModel.ChallengeTaskData.needValue[ObjectManager.MyPkgModel.ChallengeTaskData.stage]);
            // Stage is zero-based and shown one-based, so stage 0 of 3 reads "1/3".
            stageLabel.text = (ObjectManager.MyPkgModel.ChallengeTaskData.stage + 1) + "/" + ObjectManager.MyPkgModel.ChallengeTaskData.totalStage;
            PromptLabel.text = ObjectManager.MyPkgModel.ChallengeTaskData.msg;
            awardCount.text = "x" + ObjectManager.MyPkgModel.ChallengeTaskData.kprize;
            ProgressLable.text = curValue + "/" + NeedValue;
            // Bar width is progress clamped to 1 times 340. For example, 30 of 60 gives 170, and
            // 90 of 60 gives 340.
            Progress.localScale = new Vector3((Mathf.Min((float)curValue / (float)NeedValue, 1)) * 340, 44, 0);
            // change button statue
            if (curValue >= NeedValue)
            {
                ComButton.transform.GetComponentInChildren<UILabel>().text = "完成任务";
                ComButton.transform.GetComponentInChildren<UISprite>().spriteName = "btn_lansegoumai";
                ComButton.isEnabled = true;
            }
            else
            {
                ComButton.transform.GetComponentInChildren<UILabel>().text = "未完成";
                ComButton.transform.GetComponentInChildren<UISprite>().spriteName = "btn_Taskhuiseanniu";
                ComButton.isEnabled = false;
            }
        }
        else { }
    }

    void CloseTaskView()
    {
        SceneManager.UINotice(UINoticeStatus.CloseChallengeTask, string.Empty, string.Empty);
    }

    void CompleteTask()
    {
        new ChallengeTaskPrizeRequestCommand().Excute();
    }

    /// <summary>
    /// After a prize is claimed the task event is raised again so listeners refresh; this view
    /// redraws from the current model in its own handler (GetChallengeTask).
    /// </summary>
    void GetChallengeTaskPrize(NotifyArgs e)
    {
        RaiseEvent(NotifyEventTypes.ActionGetChallengeTask.ToString(), null);
    }

    void GetChallengeTask(NotifyArgs e)
    {
        // Events that arrive while the view is hidden are ignored; the next enable fetches again
        // anyway.
        if (gameObject.activeSelf)
        {
            setData();
        }
    }
}
