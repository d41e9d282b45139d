// Stand-in for the Spine runtime (namespaces Spine and Spine.Unity): skeletons are not loaded, drawn
// or animated; SkeletonGraphic only holds its color and timeScale, and its AnimationState the
// entry last set (animation name and loop flag).
using UnityEngine;

namespace Spine
{
	public class TrackEntry
	{
		public string AnimationName;
		public bool Loop;
	}

	public class AnimationState
	{
		public TrackEntry Current;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return Current = new TrackEntry { AnimationName = animationName, Loop = loop };
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonGraphic : MonoBehaviour
	{
		public Color color = Color.white;
		public float timeScale = 1f;
		public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();
	}
}
