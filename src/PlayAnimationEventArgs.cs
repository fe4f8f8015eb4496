/// <summary>
/// 播放的动画.
/// </summary>
public class PlayAnimationEventArgs : NotifyArgs
{
    public Animation_Type AnimationType;
}
