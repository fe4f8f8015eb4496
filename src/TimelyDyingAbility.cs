/*
 * Runs the death sequence and the paid revive offer. EventSeeDeath starts a 3 second dying timer.
 * Gain plays a voice chosen by character type, stops the player and raises EventDying; while fewer
 * than 3 rescues have been used, it also shows the rescue prompt. The prompt's buttons raise
 * ActionRescue or ActionCancelRescue. A successful payment counts a rescue and raises EventRescue,
 * while cancelling or a failed payment ends the run through JumpOverCommand. isStop links the
 * prompt to the timer, so Lose only acts on a death not yet settled.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：垂死能力
/// </summary>
public class TimelyDyingAbility : TimelyAbility
{
    /// <summary>
    /// True from Gain until the death is settled by rescue, cancel or game over. Lose checks it so
    /// a settled death is not handled twice.
    /// </summary>
    bool isStop = false;

    int[] expend = new int[] { 20, 50 ,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100 };

    string rescueNotice = "立即复活,继续冲刺之旅\n(￥2）";

    private void EventSeeDeathHandle(NotifyArgs e)
    {
        Gain(3.0f);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        if (m_lucasModel.Type == LucasTypes.Magician || m_lucasModel.Type == LucasTypes.Princess)
        {
            AudioManager.Instance.Play(AudioTypes.FemaleDying);
        }
            
        else
        {
            AudioManager.Instance.Play(AudioTypes.MaleDying);
        } 

        m_lucasModel.State = LucasStates.Dying;
        m_lucasModel.IsMoving = false;

        RaiseEvent(NotifyEventTypes.EventDying.ToString(), null);

        isStop = true;

        // RescuseTimes counts rescues bought this run. At 3 the prompt is skipped and the timer's
        // Lose ends the game.
        if(m_lucasModel.RescuseTimes < 3)
        {
            NoticeRescue();
        }
    }

    protected override void Lose()
    {
        if (isStop)
        {
            // With no rescue left, the run ends after the 3 seconds. Otherwise the prompt is still
            // open, so time is stopped until a button is pressed.
            if(m_lucasModel.RescuseTimes >= 3)
            {
                new JumpOverCommand().Excute(m_lucasModel.Score.ToString(), m_lucasModel.Coin.ToString(), 
                    m_lucasModel.Exp.ToString(), m_lucasModel.PosLevel.ToString(),
                    AchiModel.EnterfeverTimes.ToString(), ObjectManager.MyFrdModel.GetFrdsBeatedList(),AchiModel.ClearTimes.ToString(),m_lucasModel.RescuseTimes.ToString());
                m_lucasModel.RescuseTimes = 0;
                isStop = false;
            }
            else 
            {
                //需要特殊处理
                Time.timeScale = 0;
                isStop = false; 
            }
        }
    }

    private void CancelRescueHandel(NotifyArgs e)
    {
        new JumpOverCommand().Excute(m_lucasModel.Score.ToString(), m_lucasModel.Coin.ToString(),
                       m_lucasModel.Exp.ToString(), m_lucasModel.PosLevel.ToString(),
                       AchiModel.EnterfeverTimes.ToString(), ObjectManager.MyFrdModel.GetFrdsBeatedList(), AchiModel.ClearTimes.ToString(), m_lucasModel.RescuseTimes.ToString());
        m_lucasModel.RescuseTimes = 0;
        isStop = false; 
    }

    private void RescueHandel(NotifyArgs e)
    {
        // The callback receives the payment result. Only PayStatus.Success revives; every other
        // status is treated as a cancel.
        SDKManager.getInstance().pay("com.ellelin.jump.resurgence", resucueSucces, null);


    }

    void resucueSucces(string key, PayStatus status, object data = null)
    {
        switch (status)
        {
            case PayStatus.Success:
                // Example: a second purchase takes RescuseTimes from 1 to 2, so the next death
                // still offers the prompt. A third makes it 3, and the next death ends the run.
                m_lucasModel.RescuseTimes++;
                SceneManager.UINotice(UINoticeStatus.CloseRescue, string.Empty, string.Empty);
                RaiseEvent(NotifyEventTypes.EventRescue.ToString(), null);

                isStop = false;
                break;
            default:
                CancelRescueHandel(null);
                break;
        }
       
    }

    //弹出提示框，单击确定之后逻辑：跳转到购买钻石界面，单击取消之后逻辑：弹结果界面
    private void NoticeBuyDiamond()
    {
        SceneManager.UINotice(UINoticeStatus.Rescue, new OKButton(() => { NoticeOpenDiamonShop(); }), new CancelButton(() =>
        {
            new JumpOverCommand().Excute(m_lucasModel.Score.ToString(), m_lucasModel.Coin.ToString(),
                       m_lucasModel.Exp.ToString(), m_lucasModel.PosLevel.ToString(),
                       AchiModel.EnterfeverTimes.ToString(), ObjectManager.MyFrdModel.GetFrdsBeatedList(), AchiModel.ClearTimes.ToString(), m_lucasModel.RescuseTimes.ToString());
            m_lucasModel.RescuseTimes = 0;
        }
            ),"您的钻石不足，是否前往购买");
    }
    //弹出提示框，单击确定之后逻辑：跳转到购买钻石界面，单击取消之后逻辑：弹集氮框
    private void NoticeOpenDiamonShop()
    {
        SceneManager.UINotice(UINoticeStatus.GameDiamondShop, null, new CancelButton(() => { NoticeRescue(); }));
    }
    //弹出复活提示框，单击确定之后逻辑：复活，单击取消之后逻辑：放弃复活
    private void NoticeRescue()
    {
        SceneManager.UINotice(UINoticeStatus.Rescue, new OKButton(() => { RaiseEvent(NotifyEventTypes.ActionRescue.ToString(), null); }), new CancelButton(() => { RaiseEvent(NotifyEventTypes.ActionCancelRescue.ToString(), null); }), rescueNotice);
    }
    //网络召回，清空复活次数
    private void GameOverNetRecall(NotifyArgs e)
    {
        // Each new run starts with a fresh rescue count once EventJumpOver is seen.
        m_lucasModel.RescuseTimes = 0;
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventSeeDeath.ToString(), EventSeeDeathHandle);
        AddEventHandler(NotifyEventTypes.ActionCancelRescue.ToString(), CancelRescueHandel);
        AddEventHandler(NotifyEventTypes.ActionRescue.ToString(), RescueHandel);
        AddEventHandler(NotifyEventTypes.EventJumpOver.ToString(), GameOverNetRecall);
    }
}
