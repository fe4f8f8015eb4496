/*
 * Gives the Ninja, RocketMan and Magician types a second jump. A press in DJumpReady, Drop or
 * Spring enters DJump with upward speed 400, and the release that follows moves DJump to
 * TJumpReady. JumpAbility's release sets DJumpReady, so these states chain a jump into this one.
 */
using System;
using UnityEngine;

/// <summary>
/// 二段跳技能.
/// </summary>
public class DoubleJumpAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DoubleJumpAbility"/> class.
    /// </summary>
    public DoubleJumpAbility()
    {

    }

	#region event handle

	//按压屏幕左向右的事件
	private void OperatePressDownHandle(NotifyArgs e)
    {
        switch (m_lucasModel.Type)
        {
            case LucasTypes.Ninja:
            case LucasTypes.RocketMan:
            case LucasTypes.Magician:
                if (m_lucasModel.State == LucasStates.DJumpReady 
                    || m_lucasModel.State == LucasStates.Drop
                    || m_lucasModel.State == LucasStates.Spring)
                {
                    // Any other character type falls through the switch and cannot double jump
                    // here.
                    DoubleJump();
                }
                break;
        }
    }


    //按压屏幕右向左
    private void OperatePressUpHandle(NotifyArgs e)
    {
        if (m_lucasModel.State == LucasStates.DJump)
        {
            m_lucasModel.State = LucasStates.TJumpReady;
        }
    }
	#endregion

    /// <summary>
    /// 二段跳.
    /// </summary>
    private void DoubleJump()
    {
        AudioManager.Instance.Play(AudioTypes.DTJump);
        m_lucasModel.State = LucasStates.DJump;
        // The vertical speed is set, not added, so the lift is the same 400 whether the player was
        // rising or falling.
        m_lucasModel.MovingSpeed.y = 400;
    }


	protected override void RegistEventHandler ()
	{

		AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(), OperatePressDownHandle);
        AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(), OperatePressUpHandle);
	}
}
