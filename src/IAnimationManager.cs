/// <summary>
/// Contract for components that can start and stop an animation on request.
/// </summary>
public interface IAnimationManager
{
    void PlayAnimation();
    void StopAnimation();
}
