/*
 * Lets the Paratrooper glide. A glide starts when a drop begins while jumping, or on a spring with
 * the screen held. It can also start on a later press in DJumpReady or Spring once a drop has
 * begun. Gliding halves vertical speed and lowers gravity to 150, and releasing the press ends it
 * with gravity back at 500. m_isDrop and m_isPress carry state between these events.
 */
using System;
using UnityEngine;

/// <summary>
/// 滑翔技能.
/// </summary>
public class GlideAbility : BaseAbility
{
    /// <summary>
    /// Set on each drop begin and cleared when a glide starts, so presses can start only one glide
    /// per drop event.
    /// </summary>
    bool m_isDrop;
    /// <summary>
    /// 压紧.
    /// </summary>
    bool m_isPress;

    /// <summary>
    /// Initializes a new instance of the <see cref="GlideAbility"/> class.
    /// </summary>
    public GlideAbility()
    {
        
    }


	#region event handle
    private void EventDropBeginHandle(NotifyArgs e)
    {
        m_isDrop = true;
        if (m_lucasModel.Type == LucasTypes.Paratrooper)
        {
            if (m_lucasModel.State == LucasStates.Jump || 
                (m_lucasModel.State == LucasStates.Spring && m_isPress))
            {
                Glide();
            }
        }
    }

    private void OperatePressDownHandle(NotifyArgs e)
    {
        if (m_isDrop && m_lucasModel.Type == LucasTypes.Paratrooper)
        {
            if (m_lucasModel.State == LucasStates.DJumpReady || m_lucasModel.State == LucasStates.Spring)
            {
                Glide();
            }
       }
        m_isPress = true;
    }

    private void OperatePressUpHandle(NotifyArgs e)
    {
        m_isPress = false;
        if (m_lucasModel.State == LucasStates.Glide)
        {
            GlideEnd();
        }
    }
	#endregion

    /// <summary>
    /// 滑翔.
    /// </summary>
    private void Glide()
    {
        m_isDrop = false;
        m_lucasModel.MovingSpeed.y *= 0.5f;
        m_lucasModel.Gravity = 150;
        m_lucasModel.State = LucasStates.Glide;
    }
    /// <summary>
    /// 滑翔结束.
    /// </summary>
    private void GlideEnd()
    {
        m_lucasModel.State = LucasStates.GlideEnd;
        m_lucasModel.Gravity = 500;
    }


	#region 重写父类方法
	protected override void RegistEventHandler()
	{
		AddEventHandler(NotifyEventTypes.EventDropBegin.ToString() , EventDropBeginHandle);
        AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(), OperatePressDownHandle);
        AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(), OperatePressUpHandle);
	}
	#endregion
}
