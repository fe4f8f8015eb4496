/*
 * Runs the fever stage itself for the player's MyFeverTime. Gain sets the InFeverTime state, moves
 * the player up at 400 with no gravity, clears spring speed and the fan list, and counts one more
 * LevelGroup. When the timer ends, Lose raises EventFeverExit.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：FEVER时刻的能力
/// </summary>
public class TimelyInFeverAbility : TimelyAbility
{
    private void EventFeverInHandle(NotifyArgs e)
    {
        Gain(m_lucasModel.MyFeverTime);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        //设置能力状态
        m_lucasModel.State = LucasStates.InFeverTime;
        //主角向上移动
        m_lucasModel.MovingSpeed.y = 400;
        m_lucasModel.SpringSpeed = Vector3.zero;//弹簧震动速度

        m_lucasModel.FanViews.Clear();//清空电扇吹风集合
        m_lucasModel.Gravity = 0;//恢复为0
        m_lucasModel.LevelGroup++;//经过一个组
        m_lucasModel.IsMoving = true;
    }

    protected override void Lose()
    {
        //发送退出Fever的事件
        RaiseEvent(NotifyEventTypes.EventFeverExit.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EventFeverInHandle);
    }
}
