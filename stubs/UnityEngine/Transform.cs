// Stand-in for Unity's Transform and RectTransform: parent/children and local/world position, rotation and scale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return _parent; } }
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// When the GameObject is lenient, an index past the end adds placeholder children until it
		/// exists; Unity throws for an out-of-range index.
		/// </summary>
		public Transform GetChild(int index)
		{
			while (gameObject.lenient && children.Count <= index)
			{
				GameObject g = GameObject.Placeholder("Child" + children.Count, gameObject.depth);
				g.transform.Reparent(this, false);
			}
			return children[index];
		}

		internal IEnumerable<Transform> Walk() { return new[] { this }.Concat(children.ToList().SelectMany(c => c.Walk())); }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			bool was = gameObject.activeInHierarchy;
			Reparent(p, worldPositionStays);
			if (was != gameObject.activeInHierarchy) UnityHost.ActivationChanged(gameObject, !was);
		}

		internal void Reparent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 x = localPosition + localRotation * Vector3.Scale(localScale, p);
			return _parent == null ? x : _parent.TransformPoint(x);
		}

		internal Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 x = _parent == null ? w : _parent.InverseTransformPoint(w);
			Vector3 d = Quaternion.Inverse(localRotation) * (x - localPosition);
			return new Vector3(Div(d.x, localScale.x), Div(d.y, localScale.y), Div(d.z, localScale.z));
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		internal Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

		/// <summary>
		/// In this stub anchoredPosition is simply the x and y of localPosition, with no anchors or
		/// pivot, unlike Unity, where it is measured from the anchor reference point.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
