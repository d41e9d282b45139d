// Stand-in for the Firebase Realtime Database (Firebase.Database): one in-memory tree, shared in the process (no address is ever contacted). Nodes are held as the SDK's snapshots give them:
// Dictionary<string, object> for objects, long/double/bool/string for leaves; null or empty removes.
// Writes complete at once and fire ValueChanged on every listener whose (query) data changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.Database
{
	static class Tree
	{
		internal static readonly object Gate = new object();

		internal static string[] Split(string path) { return (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries); }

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

		internal object Root;
		readonly List<Listener> listeners = new List<Listener>();

		public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

		public DatabaseReference GetReference(string path) { return new DatabaseReference(this, Tree.Split(path)); }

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
			// The handler runs at once, inside the write that caused it and under Tree.Gate, so a
			// handler that writes again nests a second Change inside this one; the SDK instead
			// raises ValueChanged later, on the main thread.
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
			lock (Tree.Gate) listeners.Remove(listeners.FirstOrDefault(l => l.Handler == h && string.Join("/", l.Query.path) == string.Join("/", q.path)));
		}
	}

	public class Query
	{
		internal readonly FirebaseDatabase db;
		internal readonly string[] path;
		internal Query(FirebaseDatabase db, string[] path) { this.db = db; this.path = path; }

		internal DataSnapshot Snap()
		{
			object v;
			lock (Tree.Gate) v = Tree.Copy(Tree.Get(db.Root, path));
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
		public DatabaseReference Child(string pathString) { return new DatabaseReference(db, path.Concat(Tree.Split(pathString)).ToArray()); }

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

		// Runs the update once on the current data (nothing else can write in between in-process);
		// an aborted transaction gives a faulted task and writes nothing.
		public Task<DataSnapshot> RunTransaction(Func<MutableData, TransactionResult> transaction)
		{
			lock (Tree.Gate)
			{
				var data = new MutableData { V = Tree.Copy(Tree.Get(db.Root, path)) };
				TransactionResult r = transaction(data);
				if (r == null || !r.IsSuccess) return Task.FromException<DataSnapshot>(new InvalidOperationException("Transaction aborted"));
				db.Change(path, r.Data.V);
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
		/// <summary>
		/// Lists are always stored as index-keyed nodes, so Value gives a Dictionary for them. The
		/// SDK gives a List&lt;object&gt; for a node whose keys are 0, 1, 2 and so on.
		/// </summary>
		public object Value { get { return value; } }

		public IEnumerable<DataSnapshot> Children
		{
			get
			{
				var d = value as Dictionary<string, object>;
				return d == null ? Enumerable.Empty<DataSnapshot>() : d.Select(kv => new DataSnapshot(Reference.Child(kv.Key), kv.Value)).ToList();
			}
		}

		public string GetRawJsonValue() { return value == null ? null : Tree.Json(value); }
	}

	// The data a transaction reads and changes.
	public class MutableData
	{
		internal object V;

		public object Value
		{
			get { return Tree.Copy(V); }
			set { V = Tree.Norm(value); }
		}
	}

	public class TransactionResult
	{
		internal bool IsSuccess;
		internal MutableData Data;
		public static TransactionResult Success(MutableData resultData) { return new TransactionResult { IsSuccess = true, Data = resultData }; }
		public static TransactionResult Abort() { return new TransactionResult(); }
	}

	public class ValueChangedEventArgs : EventArgs
	{
		internal ValueChangedEventArgs(DataSnapshot snapshot) { Snapshot = snapshot; }
		public DataSnapshot Snapshot { get; }
	}
}
