/*
 * On EventStruggle the player rises at 200 without gravity in the Struggle state for 5 seconds.
 * When that ends, Lose raises EventSeeDeath, which starts the dying sequence. Fever preparation is
 * refused while this state holds.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：挣扎能力
/// </summary>
public class TimelyStruggleAbility : TimelyAbility
{
    private void EventStruggleHandle(NotifyArgs e)
    {
        Gain(5.0f);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_lucasModel.Gravity = 0; //恢复为0
        m_lucasModel.IsMoving = true;
        m_lucasModel.MovingSpeed.y = 200;
        //设置能力状态
        m_lucasModel.State = LucasStates.Struggle;
    }
    //挣扎结束
    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventStruggle.ToString(), EventStruggleHandle);
    }
}
