/*
 * Handles the stage after fever. EventFeverExit starts a timer of ThemeManager's ExitFeverTime and
 * calls ThemeManager.ExitFever. It also zeroes MovingSpeed and sets gravity back to 500 so the
 * player falls. When the timer ends, Lose raises EventFeverOut and then EventWarningAvailable.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：退出Fever预备时间能力
/// </summary>
public class TimelyExitFeverAbility : TimelyAbility
{
    private void EventFeverExitHandle(NotifyArgs e)
    {
        Gain(ThemeManager.Instance.ExitFeverTime);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        ThemeManager.Instance.ExitFever();
        //主角恢复正常，开始下落
        m_lucasModel.MovingSpeed = Vector3.zero;
        m_lucasModel.Gravity = 500;
        //设置能力状态
        m_lucasModel.State = LucasStates.ExitFeverTime;
    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventFeverOut.ToString(), null);
        RaiseEvent(NotifyEventTypes.EventWarningAvailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), EventFeverExitHandle);
    }
}
