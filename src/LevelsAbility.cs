using UnityEngine;


/// <summary>
/// 基础级别技能.
/// </summary>
public abstract class LevelsAbility : Ability
{
    protected int m_beginlevel;

    protected int m_totalLevel;

    protected LucasModel m_lucasModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="LevelsAbility"/> class.
    /// </summary>
    protected LevelsAbility()
    {
        
    }

	#region event handle
	private void EventLucasPosChangeHandle(NotifyArgs e)
    {
        // m_beginlevel 0 means not active, so a Gain with crtLevel 0 never expires.
        if (m_beginlevel == 0)
            return;
        // Example: begin 5 and total 3 call Lose when PosLevel reaches 8.
        if (m_lucasModel.PosLevel - m_beginlevel >= m_totalLevel)
        {
            Lose();
            // Reset right after Lose, so it fires only once per Gain.
            m_beginlevel = 0;
        }
    }
	#endregion

	#region 公共方法
    /// <summary>
    /// Initializes the specified LucasModel.
    /// </summary>
    /// <param name="lucasModel">The LucasModel.</param>
    public void Init(LucasModel lucasModel)
    {
        // This ability derives from Ability, not BaseAbility, so it has its own Init, which also
        // clears any running level count.
        m_lucasModel = lucasModel;
        m_beginlevel = 0;
    }

    /// <summary>
    /// Gains the specified total level.
    /// </summary>
    /// <param name="totalLevel">The total level.</param>
    /// <param name="crtLevel">The current level.</param>
    protected virtual void Gain(int totalLevel, int crtLevel)
    {
        m_totalLevel = totalLevel;
        m_beginlevel = crtLevel;
    }

    /// <summary>
    /// losers this instance.
    /// </summary>
    protected abstract void Lose();

	#endregion
    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventLucasPosChange.ToString(), EventLucasPosChangeHandle);
    }
}
