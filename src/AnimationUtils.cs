using UnityEngine;
using System.Collections;

public static class AnimationUtils
{
	/// <summary>
	/// A coroutine that ends on the first frame the animation is no longer playing.
	/// </summary>
	public static IEnumerator WaitForAnimationToStop(Animation animation)
	{
		while (animation.isPlaying)
		{
			yield return null;
		}
	}
}
