/*
 * Starts the pause before fever. On EventBonusFull, unless the player is struggling, it stops the
 * player in the PrepareFeverTime state for 1.5 seconds. Lose then raises EventFeverEnter, which
 * starts the fever abilities and ends several timed item effects, followed by
 * EventWarningUnavailable.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：进入Fever预备时间能力
/// </summary>
public class TimelyPrepareFeverAbility : TimelyAbility
{
    private void EventBonusFullHandle(NotifyArgs e)
    {
        if(m_lucasModel.State != LucasStates.Struggle)
        {
            Gain(1.5f); 
        }
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        //停止能力
        m_lucasModel.IsMoving = false;
        m_lucasModel.State = LucasStates.PrepareFeverTime;
    }

    protected override void Lose()
    {
        //发送进入Fever的事件
        RaiseEvent(NotifyEventTypes.EventFeverEnter.ToString(), null);

        RaiseEvent(NotifyEventTypes.EventWarningUnavailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventBonusFull.ToString(), EventBonusFullHandle);
    }
}
