/*
 * Lands the player when a Normal platform is hit: the state becomes Stand, vertical and spring
 * speed are zeroed and gravity is set to 500. Stand is the state JumpAbility and DropAbility start
 * from, so landing resets the cycle after any jump, spring or glide.
 */
using System;
using UnityEngine;

/// <summary>
/// 站立技能.
/// </summary>
public class StandAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="StandAbility"/> class.
    /// </summary>
    public StandAbility()
    {

    }
	#region event handle
	private void EventHitPhyItemHandle(NotifyArgs e)
    {
        PhyItemArgs tmpArgs = e as PhyItemArgs;
        PhyItemView tmpView = tmpArgs.TargetView;
        PhyItemModel tmpItemModel = tmpView.PhyItemModel;

		if(tmpItemModel.Type == PhyItemTypes.Normal)
        {
            Stand();
        }
    }
	#endregion
    /// <summary>
    /// 站立.
    /// </summary>
    private void Stand()
    {
        m_lucasModel.State = LucasStates.Stand;
        // Clearing SpringSpeed drops the launch values from the last spring.
        m_lucasModel.SpringSpeed = Vector3.zero;
        m_lucasModel.MovingSpeed.y = 0;
        m_lucasModel.Gravity = 500;
    }


	#region 重写父类方法
	protected override void RegistEventHandler ()
	{
		AddEventHandler(NotifyEventTypes.EventHitPhyItem.ToString(), EventHitPhyItemHandle);
	}
	#endregion
}
