/*
 * Launches the player off springs and spring leaves. It copies the item's SpeedAddX and SpeedAddY
 * into SpringSpeed, sets vertical speed from the y part, restores gravity 500 and enters the
 * Spring state. A spring leaf also raises a high-jump event and adds 160 to vertical speed when
 * SuperJump is active.
 */
using System;
using UnityEngine;

/// <summary>
/// 弹簧技能.
/// </summary>
public class SpringAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SpringAbility"/> class.
    /// </summary>
    public SpringAbility()
    {
    }

	#region event handle

	private void EventHitPhyItemHandle(NotifyArgs e)
    {
        PhyItemArgs tmpArgs = e as PhyItemArgs;
        PhyItemView tmpView = tmpArgs.TargetView;
        PhyItemModel tmpItemModel = tmpView.PhyItemModel;
        // Springs are ignored in Rush, Struggle, Rescue and any fever or theme state (PrepareFeverTime and above).
        if (m_lucasModel.State != LucasStates.Rush && m_lucasModel.State != LucasStates.Struggle
            && m_lucasModel.State < LucasStates.PrepareFeverTime
			&& m_lucasModel.State != LucasStates.Rescue)
        {
            if (tmpItemModel.Type == PhyItemTypes.Spring)
            {
                SpringModel tmpSpringModel = tmpItemModel as SpringModel;
                // SpringSpeed keeps these launch values until StandAbility zeroes it on landing;
                // only the y part is applied here, as MovingSpeed.y.
                m_lucasModel.SpringSpeed.x = tmpSpringModel.SpeedAddX;
                m_lucasModel.SpringSpeed.y = tmpSpringModel.SpeedAddY;
                Spring();
            }
            if (tmpItemModel.Type == PhyItemTypes.SpringLeaf)
            {
                SpringModel tmpSpringModel = tmpItemModel as SpringModel;
                m_lucasModel.SpringSpeed.x = tmpSpringModel.SpeedAddX;
                m_lucasModel.SpringSpeed.y = tmpSpringModel.SpeedAddY;
                SpringLeaf();
            }
        }
    }

	#endregion
    private void Spring()
    {
        m_lucasModel.Gravity = 500;
        m_lucasModel.MovingSpeed.y = m_lucasModel.SpringSpeed.y;
        m_lucasModel.State = LucasStates.Spring;
    }

    private void SpringLeaf()
    {
        m_lucasModel.Gravity = 500;
        m_lucasModel.MovingSpeed.y = m_lucasModel.SpringSpeed.y;

        if (m_lucasModel.IsHaveAdditionState(LucasAdditionState.SuperJump))
        {
            RaiseEvent(NotifyEventTypes.EventUseHighJump.ToString(), null);
        }
        // With SuperJump, a leaf whose SpeedAddY is 400 launches at 560. The event is raised
        // before the boost is added.
        if (m_lucasModel.IsHaveAdditionState(LucasAdditionState.SuperJump))
        {
            m_lucasModel.MovingSpeed.y += 160;
        }
        m_lucasModel.State = LucasStates.Spring;
    }

	protected override void RegistEventHandler ()
	{
		AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(), EventHitPhyItemHandle);
	}
}
