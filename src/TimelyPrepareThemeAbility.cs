/*
 * Holds the player still for 2.433 seconds before a theme change, then raises EventChangeTheme and
 * EventWarningUnavailable. The EventThemeArgs position is copied to the model's ThemePos, movement
 * stops, the PrepareTheme state is set and the theme sound plays. An EventBonusFull during the
 * wait stops the clock without calling Lose, so that theme change never happens while fever
 * preparation starts instead.
 */
using UnityEngine;

public class TimelyPrepareThemeAbility:TimelyAbility
{
    //存储EventThemeArgs
    private EventThemeArgs m_eventThemeArgs;

    private void EventPrepareThemeHandle(NotifyArgs e)
    {
        // Dying and the states after it ignore theme preparation.
        if (m_lucasModel.State >= LucasStates.Dying) 
        {
            return;
        }
        Gain(2.433f);

        m_eventThemeArgs = e as EventThemeArgs;

        //设置能力状态，停止运动
        m_lucasModel.ThemePos = m_eventThemeArgs.Pos;
        m_lucasModel.IsMoving = false;
        m_lucasModel.State = LucasStates.PrepareTheme;
        //播放场景切换声音
        AudioManager.Instance.Play(AudioTypes.Theme);
    }

    private void EventBonusFullHandle(NotifyArgs e)
    {
        m_isTiming = false;
    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventChangeTheme.ToString(), null);
        RaiseEvent(NotifyEventTypes.EventWarningUnavailable.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventPrepareTheme.ToString(), EventPrepareThemeHandle);
        AddEventHandler(NotifyEventTypes.EventBonusFull.ToString(), EventBonusFullHandle);
    }
}
