/*
 * Handles damage from obstacles and the short slow motion that follows. A hit counts only for an
 * Obstacle, in a state ordered before ExitFeverTime, outside the Rescue and Rush addition states
 * and outside guide mode. With a shield the hit only raises EventUseShiled; otherwise it costs one
 * life and calls Gain.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：受伤能力
/// </summary>
public class TimelyHurtAbility : TimelyAbility
{
    private void EventHitPhyItemHandle(NotifyArgs e)
    {
        PhyItemArgs args = e as PhyItemArgs;

        //如果撞到的是Obstacle
        if (args.TargetView.PhyItemModel.Type == PhyItemTypes.Obstacle
            && m_lucasModel.State < LucasStates.ExitFeverTime 
            && !m_lucasModel.IsHaveAdditionState(LucasAdditionState.Rescue | LucasAdditionState.Rush)
            && !PlayerSetting.IsGuide)
        {
            if (m_lucasModel.IsHaveAdditionState(LucasAdditionState.WithShield))
            {
                RaiseEvent(NotifyEventTypes.EventUseShiled.ToString(), null);

            }
            else
            {
                m_lucasModel.Life--;
                Gain(1f);
            }

        }
    }

    /// <summary>
    /// Replaces the base timer because Gain sets Time.timeScale to 0.01, which would shrink
    /// Time.deltaTime. Here m_timeCurent holds the real start time and the wait is measured in
    /// unscaled seconds.
    /// </summary>
    public override void Timing()
    {
        if (m_isTiming)
        {
            if (Time.realtimeSinceStartup - m_timeCurent >= m_timeTotal)
            {
                m_isTiming = false;
                Lose();
            }
        }
    }

    //使用这个方法使场景慢放
    protected override void Gain(float time)
    {
        // Example: a hit at Life 1 leaves 0 and raises EventSeeDeath with no slow motion. At Life
        // 2 it leaves 1 and slows the game for 1 real second. At a higher Life the hit only
        // removes one point.
        if (m_lucasModel.Life <= 0)
        {
            RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
        }

        if (m_lucasModel.Life == 1)
        {
            m_lucasModel.AddAdditonState(LucasAdditionState.GetHurt);
            m_timeTotal = time;
            m_timeCurent = Time.realtimeSinceStartup;
            m_isTiming = true;
            Time.timeScale = 0.01f;
        }

    }

    protected override void Lose()
    {
        m_lucasModel.Type = LucasTypes.Normal;
        m_lucasModel.RemoveAdditionState(LucasAdditionState.GetHurt);

        RaiseEvent(NotifyEventTypes.EventGetHurt.ToString(), null);

        // A time scale of 0 is left alone, so a pause set elsewhere survives the end of the slow
        // motion.
        if (Time.timeScale != 0)
        {
            Time.timeScale = 1;
        }


    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(), EventHitPhyItemHandle);
    }
}
