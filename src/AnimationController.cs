/*
 * Logs a play or stop message naming this GameObject; these IAnimationManager calls start or stop
 * nothing else.
 */
using UnityEngine;

public class AnimationController : View,IAnimationManager
{
    public void PlayAnimation()
	{
        Debug.Log("GameObject Name: " + this.name + " ,And animation is playing!");
    }

    public void StopAnimation()
	{
        Debug.Log("GameObject Name: " + this.name + " ,And animation stoped!");
    }
}
