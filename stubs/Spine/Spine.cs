// Stand-in for the Spine runtime (namespaces Spine and Spine.Unity): skeletons are not loaded, drawn
// or animated; SkeletonGraphic only holds its state (color, timeScale, the animation set per track
// and its loop flag) so the game and the host can read it.
using System.Collections.Generic;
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
		readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return tracks[trackIndex] = new TrackEntry { AnimationName = animationName, Loop = loop };
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry t;
			return tracks.TryGetValue(trackIndex, out t) ? t : null;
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
