// Stand-in for Unity's UnityEngine.Object: base of every engine object (name, Instantiate, Destroy, null when destroyed).
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		static int nextId;
		readonly int id = ++nextId;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }

		public static implicit operator bool(Object o) { return !Dead(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = Dead(a), bn = Dead(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Collections look objects up by identity, so a destroyed object never stands for another.
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && Dead(this)); }

		public override int GetHashCode() { return id; }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, null); }

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Clone(original, parent, worldPositionStays, null); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, Tuple.Create(position, rotation)); }

		public static void Destroy(Object obj, float t = 0f) { if (obj) UnityHost.ScheduleDestroy(obj, t); }

		/// <summary>
		/// Does nothing: Reset marks this object destroyed like any other, whereas Unity keeps it
		/// across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}
}
