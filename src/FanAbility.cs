using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 风扇技能.
/// </summary>
public class FanAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FanAbility"/> class.
    /// </summary>
    public FanAbility()
    {
    }

	#region event handle.

	private void EventHitPhyItemHandle(NotifyArgs e)
    {
        PhyItemArgs tmpArgs = e as PhyItemArgs;
        // Fans are not entered while in Rush or in a fever or theme state (PrepareFeverTime and above).
        if (tmpArgs.TargetView.PhyItemModel.Type == PhyItemTypes.Fan
            && m_lucasModel.State != LucasStates.Rush
            && m_lucasModel.State < LucasStates.PrepareFeverTime)
        {
            m_lucasModel.FanViews.Add(tmpArgs.TargetView as FanView);
        }
    }

    private void EventExitPhyItemHandle(NotifyArgs e)
    {
        PhyItemArgs tmpArgs = e as PhyItemArgs;
        if (tmpArgs.TargetView.PhyItemModel.Type == PhyItemTypes.Fan)
        {
            // Leaving a fan removes it whatever the state, so the exit needs no matching state
            // check.
            m_lucasModel.FanViews.Remove(tmpArgs.TargetView as FanView);
        }
    }

    /// <summary>
    /// Runs on fever exit and on theme change, so no fan from before either one stays in the list.
    /// </summary>
    private void ClearFanHandle(NotifyArgs e)
    {
        m_lucasModel.FanViews.Clear();
    }

	#endregion
	protected override void RegistEventHandler()
	{
		AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(), EventHitPhyItemHandle);
		AddEventHandler(NotifyEventTypes.EventExitPhyItem.ToString(), EventExitPhyItemHandle);
        AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), ClearFanHandle);
        AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(), ClearFanHandle);
	}
}
