/*
 * Starts a jump from standing on a press. On the release, it moves the Jump state to DJumpReady,
 * which DoubleJumpAbility and GlideAbility use to allow a second action. A jump sets gravity 500
 * and upward speed 400, or 560 when the model has the SuperJump addition state.
 */
using UnityEngine;

/// <summary>
/// 跳跃技能类.
/// </summary>
public class JumpAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="JumpAbility"/> class.
    /// </summary>
	public JumpAbility()
    {

    }

	#region event handle
	//向左点击
    private void OperatePressDownHandle(NotifyArgs e)
    {
        if (m_lucasModel.State == LucasStates.Stand)
        {
            Jump();
        }
    }

    public override void Init(LucasModel lucasModel)
    {
        base.Init(lucasModel);
    }

	//向右点击
    private void OperatePressUpHandle(NotifyArgs e)
    {
        if (m_lucasModel.State == LucasStates.Jump)
        {
            m_lucasModel.State = LucasStates.DJumpReady;
        }
    }
	#endregion

    /// <summary>
    /// 跳.
    /// </summary>
    private void Jump()
    {
        m_lucasModel.State = LucasStates.Jump;
        m_lucasModel.Gravity = 500;
        m_lucasModel.MovingSpeed.y = 400;
        // The high-jump event is raised before the 160 bonus is added, so listeners see the speed
        // still at 400.
        if (m_lucasModel.IsHaveAdditionState(LucasAdditionState.SuperJump))
        {
            RaiseEvent(NotifyEventTypes.EventUseHighJump.ToString(), null);
        }
        if (m_lucasModel.IsHaveAdditionState(LucasAdditionState.SuperJump))
        {
            m_lucasModel.MovingSpeed.y += 160;
        }
    }


	#region 重写父类方法
	protected override void RegistEventHandler ()
	{
		AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(), OperatePressDownHandle);
        AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(), OperatePressUpHandle);
	}
	#endregion

}
