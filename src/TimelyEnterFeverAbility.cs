/*
 * Starts fever. On EventFeverEnter it runs for ThemeManager's EnterFeverTime, tells ThemeManager
 * to enter fever, plays the fever sound, zeroes the in-fever counter, sets the EnterFeverTime
 * state and logs the entry. When the timer ends, Lose raises EventFeverIn carrying the player's
 * MyFeverTime, which starts the in-fever stage.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：进入Fever能力
/// </summary>
public class TimelyEnterFeverAbility : TimelyAbility
{
    private void EventFeverEnterHandle(NotifyArgs e)
    {
        Gain(ThemeManager.Instance.EnterFeverTime);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        ThemeManager.Instance.EnterFever();
        AudioManager.Instance.Play(AudioTypes.FeverEnter);
        //重置计时器
        m_lucasModel.InFeverTime = 0;
        //设置能力状态，停止运动
        m_lucasModel.State = LucasStates.EnterFeverTime;

        //记录日志：进入Fever
        new AddLogCommand().Execute(LogRecordTypes.GetEnterFever, 1);
    }

    protected override void Lose()
    {
        //进入Fever阶段
        RaiseEvent(NotifyEventTypes.EventFeverIn.ToString(), new UIEnergyCountClickArgs() { Time = m_lucasModel.MyFeverTime });
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), EventFeverEnterHandle);
    }
}
