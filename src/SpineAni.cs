using Spine.Unity;
using UnityEngine;

/// <summary>
/// Plays named animations on a UI Spine skeleton (coins, loading spinner).
/// </summary>
public class SpineAni : MonoBehaviour
{
	public SkeletonGraphic skeletonGraphic;

	public void PlayAnimationLoop(string animationName)
	{
		skeletonGraphic.AnimationState.SetAnimation(0, animationName, true);
	}

	public void SetTimeScale(float timeScale)
	{
		skeletonGraphic.timeScale = timeScale;
	}
}
