// Stand-in for the Firebase Realtime Database (Firebase.Database): one in-memory tree per database URL,
// shared in the process (no address is ever contacted). Nodes are held as the SDK's snapshots give them:
// Dictionary<string, object> for objects, long/double/bool/string for leaves; null or empty removes.
// Writes complete at once and fire ValueChanged on every listener whose (query) data changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase.Database
{
	static class Tree
	{
		internal static readonly object Gate = new object();
		static long pushCount;

		internal static string[] Split(string path) { return (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries); }

		internal static string PushKey()
		{
			return "-" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString("x11") + Interlocked.Increment(ref pushCount).ToString("x8");
		}

		// Converts a caller's value into tree form (ints become long, whole doubles long, lists index-keyed nodes).
		internal static object Norm(object v)
		{
			if (v == null || v is string || v is bool || v is long) return v;
			if (v is double)
			{
				double d = (double)v;
				return d == Math.Floor(d) && Math.Abs(d) < 9e15 ? (object)(long)d : d;
			}
			TypeCode t = Type.GetTypeCode(v.GetType());
			if (t >= TypeCode.SByte && t <= TypeCode.Decimal) return Norm(Convert.ToDouble(v));
			var node = new Dictionary<string, object>();
			if (v is IDictionary)
			{
				foreach (DictionaryEntry e in (IDictionary)v) Put(node, Convert.ToString(e.Key), e.Value);
			}
			else if (v is IEnumerable)
			{
				int i = 0;
				foreach (object o in (IEnumerable)v) Put(node, (i++).ToString(), o);
			}
			else throw new ArgumentException("Firebase Database cannot store a " + v.GetType().Name);
			return node.Count == 0 ? null : node;
		}

		static void Put(Dictionary<string, object> node, string key, object v)
		{
			v = Norm(v);
			if (v != null) node[key] = v;
		}

		internal static object Get(object node, string[] path)
		{
			foreach (string k in path)
			{
				var d = node as Dictionary<string, object>;
				if (d == null || !d.TryGetValue(k, out node)) return null;
			}
			return node;
		}

		// Returns the node with value (already in tree form) set at path[i..]; empty nodes are pruned.
		internal static object Set(object node, string[] path, int i, object value)
		{
			if (i == path.Length) return value;
			var d = node as Dictionary<string, object> ?? new Dictionary<string, object>();
			object child;
			d.TryGetValue(path[i], out child);
			child = Set(child, path, i + 1, value);
			if (child == null) d.Remove(path[i]);
			else d[path[i]] = child;
			return d.Count == 0 ? null : d;
		}

		// Firebase key order: integer keys numerically first, then the rest by code point.
		internal static readonly IComparer<string> KeyOrder = Comparer<string>.Create((a, b) =>
		{
			long x, y;
			bool ia = long.TryParse(a, out x), ib = long.TryParse(b, out y);
			if (ia && ib) return x.CompareTo(y);
			if (ia != ib) return ia ? -1 : 1;
			return string.CompareOrdinal(a, b);
		});

		// Firebase value order: null, false, true, numbers, strings, objects.
		static int Rank(object v) { return v == null ? 0 : v is bool ? 1 : v is long || v is double ? 2 : v is string ? 3 : 4; }

		internal static readonly IComparer<object> ValueOrder = Comparer<object>.Create((a, b) =>
		{
			int r = Rank(a).CompareTo(Rank(b));
			if (r != 0) return r;
			switch (Rank(a))
			{
				case 1: return ((bool)a).CompareTo((bool)b);
				case 2: return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
				case 3: return string.CompareOrdinal((string)a, (string)b);
				default: return 0;
			}
		});

		// Deep copy with children in key order, so a snapshot never shares the live tree.
		internal static object Copy(object v)
		{
			var d = v as Dictionary<string, object>;
			if (d == null) return v;
			var r = new Dictionary<string, object>();
			foreach (string k in d.Keys.OrderBy(k => k, KeyOrder)) r[k] = Copy(d[k]);
			return r;
		}

		internal static object FromJson(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => FromJson(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(FromJson).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? l : (object)e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}

		internal static void Write(Utf8JsonWriter w, object v)
		{
			var d = v as Dictionary<string, object>;
			if (d != null)
			{
				w.WriteStartObject();
				foreach (string k in d.Keys.OrderBy(k => k, KeyOrder)) { w.WritePropertyName(k); Write(w, d[k]); }
				w.WriteEndObject();
			}
			else if (v is string) w.WriteStringValue((string)v);
			else if (v is bool) w.WriteBooleanValue((bool)v);
			else if (v is long) w.WriteNumberValue((long)v);
			else if (v is double) w.WriteNumberValue((double)v);
			else w.WriteNullValue();
		}

		internal static string Json(object v)
		{
			var ms = new System.IO.MemoryStream();
			using (var w = new Utf8JsonWriter(ms)) Write(w, v);
			return System.Text.Encoding.UTF8.GetString(ms.ToArray());
		}
	}

	public class FirebaseDatabase
	{
		class Listener { internal Query Query; internal EventHandler<ValueChangedEventArgs> Handler; internal string Last; }

		static readonly Dictionary<string, FirebaseDatabase> instances = new Dictionary<string, FirebaseDatabase>();
		internal object Root;
		readonly List<Listener> listeners = new List<Listener>();

		public static FirebaseDatabase DefaultInstance { get { return GetInstance(""); } }

		// The URL only names which in-memory tree is used.
		public static FirebaseDatabase GetInstance(string url)
		{
			url = (url ?? "").TrimEnd('/');
			lock (Tree.Gate)
			{
				FirebaseDatabase db;
				if (!instances.TryGetValue(url, out db)) instances[url] = db = new FirebaseDatabase();
				return db;
			}
		}

		public DatabaseReference RootReference { get { return new DatabaseReference(this, new string[0]); } }
		public DatabaseReference GetReference(string path) { return RootReference.Child(path); }

		internal void Change(string[] path, object value)
		{
			lock (Tree.Gate)
			{
				Root = Tree.Set(Root, path, 0, value);
				foreach (var l in listeners.ToArray()) Fire(l, false);
			}
		}

		void Fire(Listener l, bool first)
		{
			if (!listeners.Contains(l)) return;
			DataSnapshot s = l.Query.Snap();
			string json = s.GetRawJsonValue();
			if (!first && json == l.Last) return;
			l.Last = json;
			l.Handler(l.Query, new ValueChangedEventArgs(s));
		}

		internal void Listen(Query q, EventHandler<ValueChangedEventArgs> h)
		{
			lock (Tree.Gate)
			{
				var l = new Listener { Query = q, Handler = h };
				listeners.Add(l);
				Fire(l, true);
			}
		}

		internal void Unlisten(Query q, EventHandler<ValueChangedEventArgs> h)
		{
			lock (Tree.Gate) listeners.Remove(listeners.FirstOrDefault(l => l.Handler == h && l.Query.Spec == q.Spec));
		}
	}

	public class Query
	{
		internal readonly FirebaseDatabase db;
		internal readonly string[] path;
		string orderBy;
		object equal;
		bool hasEqual;
		int first, last;

		internal Query(FirebaseDatabase db, string[] path) { this.db = db; this.path = path; }

		Query With(Action<Query> set)
		{
			var q = new Query(db, path) { orderBy = orderBy, equal = equal, hasEqual = hasEqual, first = first, last = last };
			set(q);
			return q;
		}

		public Query OrderByChild(string path) { return With(q => q.orderBy = path); }
		public Query EqualTo(string value) { return With(q => { q.equal = value; q.hasEqual = true; }); }
		public Query EqualTo(double value) { return With(q => { q.equal = Tree.Norm(value); q.hasEqual = true; }); }
		public Query EqualTo(bool value) { return With(q => { q.equal = value; q.hasEqual = true; }); }
		public Query LimitToFirst(int limit) { return With(q => q.first = limit); }
		public Query LimitToLast(int limit) { return With(q => q.last = limit); }

		internal string Spec { get { return string.Join("/", path) + "|" + orderBy + "|" + hasEqual + equal + "|" + first + "|" + last; } }

		internal DataSnapshot Snap()
		{
			object v;
			lock (Tree.Gate) v = Tree.Copy(Tree.Get(db.Root, path));
			var d = v as Dictionary<string, object>;
			if (d != null && (orderBy != null || hasEqual || first > 0 || last > 0))
			{
				string[] by = Tree.Split(orderBy);
				var kids = d.OrderBy(kv => Tree.Get(kv.Value, by), Tree.ValueOrder).Where(kv => !hasEqual || Equals(Tree.Get(kv.Value, by), equal)).ToList();
				if (first > 0) kids = kids.Take(first).ToList();
				if (last > 0) kids = kids.Skip(Math.Max(0, kids.Count - last)).ToList();
				v = kids.Count == 0 ? null : kids.ToDictionary(kv => kv.Key, kv => kv.Value);
			}
			return new DataSnapshot(new DatabaseReference(db, path), v);
		}

		public Task<DataSnapshot> GetValueAsync() { return Task.FromResult(Snap()); }

		// A new listener gets the current value at once, then one event per change.
		public event EventHandler<ValueChangedEventArgs> ValueChanged
		{
			add { db.Listen(this, value); }
			remove { db.Unlisten(this, value); }
		}
	}

	public class DatabaseReference : Query
	{
		internal DatabaseReference(FirebaseDatabase db, string[] path) : base(db, path) { }

		public string Key { get { return path.Length == 0 ? null : path[path.Length - 1]; } }
		public DatabaseReference Parent { get { return path.Length == 0 ? null : new DatabaseReference(db, path.Take(path.Length - 1).ToArray()); } }
		public DatabaseReference Child(string pathString) { return new DatabaseReference(db, path.Concat(Tree.Split(pathString)).ToArray()); }
		public DatabaseReference Push() { return Child(Tree.PushKey()); }

		public Task SetValueAsync(object value)
		{
			db.Change(path, Tree.Norm(value));
			return Task.CompletedTask;
		}

		public Task SetRawJsonValueAsync(string json)
		{
			using (var doc = JsonDocument.Parse(json)) return SetValueAsync(Tree.FromJson(doc.RootElement));
		}

		public Task RemoveValueAsync() { return SetValueAsync(null); }

		// Keys may be paths below this reference; all are written before listeners hear of it.
		public Task UpdateChildrenAsync(IDictionary<string, object> update)
		{
			lock (Tree.Gate)
			{
				object node = Tree.Copy(Tree.Get(db.Root, path));
				foreach (var kv in update) node = Tree.Set(node, Tree.Split(kv.Key), 0, Tree.Norm(kv.Value));
				db.Change(path, node);
			}
			return Task.CompletedTask;
		}

		// Runs the update once on the current data (nothing else can write in between in-process);
		// an aborted transaction gives a faulted task and writes nothing.
		public Task<DataSnapshot> RunTransaction(Func<MutableData, TransactionResult> transaction)
		{
			lock (Tree.Gate)
			{
				var data = new MutableData(new MutableData.Box { V = Tree.Copy(Tree.Get(db.Root, path)) }, new string[0], Key);
				TransactionResult r = transaction(data);
				if (r == null || !r.IsSuccess) return Task.FromException<DataSnapshot>(new InvalidOperationException("Transaction aborted"));
				db.Change(path, r.Data.box.V);
				return GetValueAsync();
			}
		}
	}

	public class DataSnapshot
	{
		readonly object value;

		internal DataSnapshot(DatabaseReference reference, object value) { Reference = reference; this.value = value; }

		public DatabaseReference Reference { get; }
		public string Key { get { return Reference.Key; } }
		public object Value { get { return value; } }
		public bool Exists { get { return value != null; } }
		public bool HasChildren { get { return ChildrenCount > 0; } }
		public long ChildrenCount { get { var d = value as Dictionary<string, object>; return d == null ? 0 : d.Count; } }

		public IEnumerable<DataSnapshot> Children
		{
			get
			{
				var d = value as Dictionary<string, object>;
				return d == null ? Enumerable.Empty<DataSnapshot>() : d.Select(kv => new DataSnapshot(Reference.Child(kv.Key), kv.Value)).ToList();
			}
		}

		public DataSnapshot Child(string path) { return new DataSnapshot(Reference.Child(path), Tree.Get(value, Tree.Split(path))); }
		public bool HasChild(string path) { return Child(path).Exists; }
		public string GetRawJsonValue() { return value == null ? null : Tree.Json(value); }
	}

	// The data a transaction reads and changes; Value set on a child writes into the whole.
	public class MutableData
	{
		internal class Box { internal object V; }
		internal readonly Box box;
		readonly string[] path;

		internal MutableData(Box box, string[] path, string key) { this.box = box; this.path = path; Key = key; }

		public string Key { get; }

		public object Value
		{
			get { return Tree.Copy(Tree.Get(box.V, path)); }
			set { box.V = Tree.Set(box.V, path, 0, Tree.Norm(value)); }
		}

		public MutableData Child(string pathString)
		{
			string[] p = Tree.Split(pathString);
			return new MutableData(box, path.Concat(p).ToArray(), p.Last());
		}

		public IEnumerable<MutableData> Children
		{
			get
			{
				var d = Value as Dictionary<string, object>;
				return d == null ? Enumerable.Empty<MutableData>() : d.Keys.Select(Child).ToList();
			}
		}

		public long ChildrenCount { get { return Children.LongCount(); } }
		public bool HasChildren { get { return ChildrenCount > 0; } }
		public bool HasChild(string pathString) { return Child(pathString).Value != null; }
	}

	public class TransactionResult
	{
		internal bool IsSuccess;
		internal MutableData Data;
		public static TransactionResult Success(MutableData resultData) { return new TransactionResult { IsSuccess = true, Data = resultData }; }
		public static TransactionResult Abort() { return new TransactionResult(); }
	}

	public class DatabaseError
	{
		public string Message { get; internal set; }
	}

	public class ValueChangedEventArgs : EventArgs
	{
		internal ValueChangedEventArgs(DataSnapshot snapshot) { Snapshot = snapshot; }
		public DataSnapshot Snapshot { get; }
		public DatabaseError DatabaseError { get { return null; } }
	}
}
