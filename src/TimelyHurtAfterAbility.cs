/*
 * Gives a 2 second HurtAfter addition state after each EventGetHurt, which the hurt ability raises
 * when its slow motion ends. A new hurt restarts the 2 seconds.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：受伤后能力
/// </summary>
public class TimelyHurtAfterAbility : TimelyAbility
{
    private void EventGetHurtHandle(NotifyArgs e)
    {
        Gain(2.0f);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_lucasModel.AddAdditonState(LucasAdditionState.HurtAfter);
    }

    protected override void Lose()
    {
        m_lucasModel.RemoveAdditionState(LucasAdditionState.HurtAfter);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventGetHurt.ToString(), EventGetHurtHandle);
    }
}
