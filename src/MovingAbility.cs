using UnityEngine;

/// <summary>
/// 移动技能.
/// </summary>
public class MovingAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MovingAbility"/> class.
    /// </summary>
    public MovingAbility()
    {
    }


	#region event handle
	private void OperateTiltHandle(NotifyArgs e)
	{
        // Tilt is ignored in these three states while scene animations play.
        if (m_lucasModel.State == LucasStates.PrepareFeverTime)
        {
            // 进入场景，处于等待主角动画
            return;
        }
        
        if (m_lucasModel.State == LucasStates.PrepareTheme)
        {
            // 切换主题时，等待主角步入舞台
            return;
        }
        if (m_lucasModel.State == LucasStates.OutFeverTime)
        {
            // 结束Fever时，等待主角动画
            return;
        }
        OperateTiltArgs tmpArgs = e as OperateTiltArgs;
        if (m_lucasModel.State == LucasStates.Stand)
        {


            // Values in no band, such as 0.12 or 0.27, keep the previous speed. The negative bands
            // mirror the positive ones.
            if (tmpArgs.Value > 0.3f)
            {
                m_lucasModel.MovingSpeed.x = 100;
            }
            if (tmpArgs.Value > 0.15f && tmpArgs.Value < 0.25f)
            {
                m_lucasModel.MovingSpeed.x = 50;
            }
            if (tmpArgs.Value > -0.1f && tmpArgs.Value < 0.1f)
            {
                m_lucasModel.MovingSpeed.x = 0;
            }
            if (tmpArgs.Value > -0.25f && tmpArgs.Value < -0.15f)
            {
                m_lucasModel.MovingSpeed.x = -50;
            }
            if (tmpArgs.Value < -0.3f)
            {
                m_lucasModel.MovingSpeed.x = -100;
            }
        }
        else
        {
            // In the air the speed is linear: a Value of 0.5 gives 100, and full tilt gives ±200.
            m_lucasModel.MovingSpeed.x = tmpArgs.Value * 200;
        }
	}
	#endregion

	
	protected override void RegistEventHandler()
	{
		AddEventHandler(NotifyEventTypes.OperateTilt.ToString(), OperateTiltHandle);
	}

}
