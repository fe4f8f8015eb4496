/*
 * Drives the triple jump while the jump key is held. Press-down starts a 0.2 second timer. Only
 * for a Magician in the TJumpReady state does it start the jump: upward speed 200, no gravity,
 * TJump state. Release or the timer's end calls Lose, which ends the jump with gravity 500 in the
 * TJumpEnd state.
 */
using UnityEngine;

public class TimelyTripleJumpAbility : TimelyAbility 
{
    public TimelyTripleJumpAbility() { }

    private void OperatePressHandle(NotifyArgs e)
    {
        Gain(0.2f);
    }
    private void OperatePressUpHandle(NotifyArgs e)
    {
        // Release does not stop the clock, so Lose may run again when 0.2 seconds pass. The TJump
        // check then finds the jump already ended.
        Lose();
    }
    bool isHeatbeat;
    protected override void Gain(float time)
    {
        base.Gain(time);

        if (m_lucasModel.State == LucasStates.TJumpReady)
        {
            if (m_lucasModel.Type == LucasTypes.Magician)
            {
                TJump();
            }
        }

    }
    

    protected override void Lose()
    {
        if (m_lucasModel.State == LucasStates.TJump)
        {
            TJumpEnd();
        }
    }

    //开始三级跳
    private void TJump()
    {
        AudioManager.Instance.Play(AudioTypes.DTJump);
        m_lucasModel.State = LucasStates.TJump;
        m_lucasModel.MovingSpeed.y = 200;
        m_lucasModel.Gravity = 0;
    }
    //结束三极跳
    private void TJumpEnd()
    {
        m_lucasModel.State = LucasStates.TJumpEnd;
        m_lucasModel.Gravity = 500;
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.OperatePressDown.ToString(),OperatePressHandle);
        AddEventHandler(NotifyEventTypes.OperatePressUp.ToString(), OperatePressUpHandle);
    }
}
