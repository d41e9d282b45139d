// Stand-in for Unity's assets and built-in components (sprites, sound, renderers, animator, particles, colliders, camera,
// canvas group, resources, Inspector attributes). Nothing is drawn or played: each holds the state that is read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Font : Object { }

	public class AudioSource : Component
	{
		public float volume = 1f, spatialBlend;
		public bool loop, playOnAwake = true;
		public AudioClip lastOneShot;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public abstract class Renderer : Component
	{
		// The drawn size is not known: the box is the object's scale, widened by the text when a TextMesh shows one
		// (about half a unit per character).
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				TextMesh text = GetComponent<TextMesh>();
				if (text != null) s.x *= text.text.Length * 0.5f;
				return new Bounds(transform.position, s);
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1f;
		public bool blocksRaycasts { get; set; } = true;
	}

	public class Animator : Component
	{
		int stateHash;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { fullPathHash = stateHash }; }
		public void Play(int stateNameHash, int layer, float normalizedTime) { stateHash = stateNameHash; }
	}

	public struct AnimatorStateInfo
	{
		public int fullPathHash;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		// Jumps to time t and holds there, paused.
		public void Simulate(float t, bool withChildren) { isPlaying = false; }
	}

	public abstract class Collider : Component { }

	public abstract class Collider2D : Component
	{
		public bool isTrigger { get; set; }
		internal abstract Vector2 Extents { get; }
	}

	public class BoxCollider2D : Collider2D
	{
		// It fits the UI rectangle it sits on (1x1 elsewhere), as the scene's colliders are drawn.
		internal override Vector2 Extents
		{
			get
			{
				Vector2 size = transform is RectTransform r ? r.sizeDelta : Vector2.one;
				Vector3 s = transform.lossyScale;
				return new Vector2(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)) * 0.5f;
			}
		}
	}

	public class Camera : Component
	{
		public float orthographicSize { get; set; } = 5f;

		// Orthographic: the view is 2*orthographicSize high and as wide as the screen's aspect makes it; z is the depth in front.
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = 2f * orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3(l.x / w + 0.5f, l.y / h + 0.5f, l.z);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// The game's resource files are not here: each path gives one blank asset of the asked type.
		public static T Load<T>(string path) where T : Object, new()
		{
			if (!loaded.TryGetValue(path, out Object o)) loaded[path] = o = new T { name = path };
			return (T)o;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { }
}
