/*
 * Covers the 1.733 second step after EventFeverOut, holding gravity at 0 in the OutFeverTime
 * state. Lose then clears the fever group and bonus word, restores gravity 500 and the Stand
 * state, and sets the CameraBG camera to clear with a solid color.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：退出Fever能力
/// </summary>
public class TimelyOutFeverAbility : TimelyAbility
{
    private void EventFeverOutHandle(NotifyArgs e)
    {
        Gain(1.733f);
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        m_lucasModel.Gravity = 0;
        m_lucasModel.State = LucasStates.OutFeverTime;
    }

    protected override void Lose()
    {
        // This resets the fever group count and the bonus word and restores normal falling.
        m_lucasModel.FeverGroup = 0;
        m_lucasModel.ClearBonusWord();
        m_lucasModel.Gravity = 500;
        m_lucasModel.State = LucasStates.Stand;

        // Find returns null when no active object is named CameraBG, and the next line would then
        // throw.
        GameObject go = GameObject.Find("CameraBG");
        go.camera.clearFlags = CameraClearFlags.SolidColor;
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(), EventFeverOutHandle);
    }
}
