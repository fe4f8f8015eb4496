/*
 * Runs the 20 second revive flight that follows EventRescue. Gain adds the Rescue addition state,
 * turns off gravity and moves the player up at 200 in the Rescue state. EventEndRescue or a Rocket
 * boost ends it early, but only while the state is still Rescue. Lose removes the addition state,
 * restores gravity 500 and sets RescueEnd.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：垂死后失而复得的能力
/// </summary>
public class TimelyRescueAbility : TimelyAbility
{
    private void EventRescueHandle(NotifyArgs e)
    {
        Gain(20);
    }
    private void EventEndRescueHandle(NotifyArgs e)
    {
        if (m_lucasModel.State == LucasStates.Rescue)
        {
            m_isTiming = false;
            Lose();
        }
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_lucasModel.AddAdditonState(LucasAdditionState.Rescue);
        m_lucasModel.Gravity = 0; //恢复为0
        m_lucasModel.IsMoving = true;
        m_lucasModel.MovingSpeed.y = 200;
        //设置能力状态
        m_lucasModel.State = LucasStates.Rescue;
    }

    protected override void Lose()
    {
        m_lucasModel.RemoveAdditionState(LucasAdditionState.Rescue);
        m_lucasModel.Gravity = 500;
        m_lucasModel.State = LucasStates.RescueEnd;
    }
    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == (int)ItemTypes.Rocket)//狼司机使用冲刺
        {
            if (m_lucasModel.State == LucasStates.Rescue)//如果还在狼化中
            {
                // Clearing m_isTiming first keeps the timer from calling Lose a second time later.
                m_isTiming = false;
                Lose();
            }
        }
    }
    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventRescue.ToString(), EventRescueHandle);
        AddEventHandler(NotifyEventTypes.EventEndRescue.ToString(), EventEndRescueHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
    }
}
