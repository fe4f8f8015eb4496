/*
 * Base class for every effect that runs on a clock. Gain sets a total length and restarts elapsed
 * time at zero. Timing adds Time.deltaTime on each call until the total is reached, then stops and
 * calls Lose. Subclasses that call SetWarning after Gain get an EventItemWarn once the effect has
 * 3 seconds left.
 */
using UnityEngine;

/// <summary>
/// 所有时间性能力的基类
/// </summary>
public abstract class TimelyAbility : Ability 
{
    protected float m_timeCurent;//当前时间
    protected float m_timeTotal;//总的时间
    protected bool m_isTiming;//是否计时
    private bool m_isWarning;
    private ItemTypes m_itemType;

    protected LucasModel m_lucasModel;//狼司机模型

    protected TimelyAbility() { }

    //初始化
    public virtual void Init(LucasModel lucasModel)
    {
        m_lucasModel = lucasModel;
        ResetTime();
    }
    /// <summary>
    /// Stops the clock and disarms the warning without calling Lose, so no lose event follows.
    /// </summary>
    public void ResetTime()
    {
        m_isTiming = false;
        m_isWarning = false;
    }
    //能力获得执行方法
    protected virtual void Gain(float time)
    {
        m_timeTotal = time;
        m_timeCurent = 0;
        m_isTiming = true;
    }
    //临界状态执行方法
    protected virtual void SetWarning(ItemTypes itemType)
    {
        m_isWarning = true;
        m_itemType = itemType;
        RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs() { Type = m_itemType });
    }

    //临界状态执行方法
    protected virtual void GoneLose()
    {
        m_isWarning = false;
        RaiseEvent(NotifyEventTypes.EventItemWarn.ToString(), new ItemGetWarnLoseArgs() { Type = m_itemType });
    }

    //能力失去执行方法
    protected virtual void Lose()
    {
        RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs() { Type = m_itemType });
    }

    //计时方法
    public virtual void Timing()
    {
        if (m_isTiming)
        {
            m_timeCurent += Time.deltaTime;

            // Warning window: with a 12 second total, the warning fires once at 9 seconds because
            // GoneLose clears m_isWarning. A total under 3 fires it on the first tick.
            if (m_timeCurent >= m_timeTotal - 3 && m_isWarning)
            {
                GoneLose();
            }

            if (m_timeCurent >= m_timeTotal)
            {
                m_isTiming = false;
                Lose();
            }
        }
    }
}
