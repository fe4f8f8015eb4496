/*
 * Freezes the player for the length of a theme change. On EventChangeTheme it asks ThemeManager to
 * change the theme and uses the returned value as the timer length. Gain zeroes both speeds, sets
 * gravity to 500 and puts the player in the ChangeTheme state. Lose clears the fan list and raises
 * EventWarningAvailable.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：转场能力
/// </summary>
public class TimelyChangeThemeAbility : TimelyAbility
{
    private void EventChangeThemeHandle(NotifyArgs e)
    {
        Gain(ThemeManager.Instance.ChangeTheme());
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        //设置能力状态，停止运动
        m_lucasModel.State = LucasStates.Stand;
        m_lucasModel.MovingSpeed = Vector3.zero;
        m_lucasModel.SpringSpeed = Vector3.zero;
        m_lucasModel.Gravity = 500;
        m_lucasModel.IsMoving = true;

        m_lucasModel.State = LucasStates.ChangeTheme;
    }
    protected override void Lose()
    {
        m_lucasModel.FanViews.Clear();
        RaiseEvent(NotifyEventTypes.EventWarningAvailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), EventChangeThemeHandle);
    }

}
