/*
 * Shows this view's camera and plays one of two AnimationController instances when a PlayAnimation
 * notification arrives. It hides the camera and stops a controller on StopAnimation. Start
 * registers both handlers by event-type name, and PlayAnimation keeps its choice in
 * m_aniController, which is the controller StopAnimation later stops.
 */
using UnityEngine;

public class Camera3DView : View {

    public AnimationController LevelUp;
    public AnimationController NumberOne;
    void Start()
    {
        RegisterEventHandle();
    }

    /// <summary>
    /// The args must be a PlayAnimationEventArgs or the cast throws. An AnimationType other than
    /// the two listed leaves m_aniController unchanged, so whichever controller was chosen last is
    /// played.
    /// </summary>
    void PlayAnimation(NotifyArgs args)
    {
        PlayAnimationEventArgs evArgs = (PlayAnimationEventArgs)args;
        switch (evArgs.AnimationType)
        {
            case Animation_Type.LevelUpAnimation:
                m_aniController = LevelUp;
                break;
            case Animation_Type.NumberOneAnimation:
                m_aniController = NumberOne;
                break;
            default:
                break;
        }
        AnimationControl(true, m_aniController);
    }
    void StopAnimation(NotifyArgs args)
    {
        AnimationControl(false, m_aniController);
    }
    private IAnimationManager m_aniController;

    #region Animation Control
    /// <summary>
    /// To control animation start and stop
    /// </summary>
    /// <param name="IsEnable">Whether start animation</param>
    /// <param name="AniController">Which animation will be played</param>
    public void AnimationControl(bool IsEnable, IAnimationManager AniController)
    {
        // Camera visibility follows IsEnable, so the camera is on during play and off after stop.
        camera.enabled = IsEnable;
        if (IsEnable)
        {
            AniController.PlayAnimation();
        }
        else
        {
            AniController.StopAnimation();
        }
    }
    #endregion


    void RegisterEventHandle()
    {
        AddEventHandler(NotifyEventTypes.PlayAnimation.ToString(), PlayAnimation);
        AddEventHandler(NotifyEventTypes.StopAnimation.ToString(), StopAnimation);
    }
}
