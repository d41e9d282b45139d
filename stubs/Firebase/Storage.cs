// Stand-in for Firebase Storage (Firebase.Storage): each object's bytes are kept in a file under
// Application.persistentDataPath + "/firebase_storage/<bucket>/<path>"; no address is contacted.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Storage
{
	public class FirebaseStorage
	{
		readonly string bucket;
		FirebaseStorage(string bucket) { this.bucket = bucket; }

		public static FirebaseStorage DefaultInstance { get { return new FirebaseStorage("default"); } }

		// The URL only names the folder the bucket's files are kept in.
		public static FirebaseStorage GetInstance(string url)
		{
			return new FirebaseStorage(string.Concat(url.TrimEnd('/').Select(c => char.IsLetterOrDigit(c) ? c : '_')));
		}

		public StorageReference RootReference { get { return new StorageReference(bucket, ""); } }
		public StorageReference GetReference(string path) { return RootReference.Child(path); }
	}

	public class StorageMetadata
	{
		public string Path { get; internal set; }
		public long SizeBytes { get; internal set; }
	}

	public class StorageReference
	{
		readonly string bucket;
		public string Path { get; }

		internal StorageReference(string bucket, string path) { this.bucket = bucket; Path = path; }

		public string Name { get { return Path.Substring(Path.LastIndexOf('/') + 1); } }

		public StorageReference Child(string path)
		{
			var parts = (Path + "/" + path).Split('/', StringSplitOptions.RemoveEmptyEntries).Where(p => p != "." && p != "..");
			return new StorageReference(bucket, string.Join("/", parts));
		}

		string File { get { return System.IO.Path.Combine(Application.persistentDataPath, "firebase_storage", bucket, Path); } }

		public Task<StorageMetadata> PutBytesAsync(byte[] bytes)
		{
			try
			{
				Directory.CreateDirectory(System.IO.Path.GetDirectoryName(File));
				System.IO.File.WriteAllBytes(File, bytes);
				return Task.FromResult(new StorageMetadata { Path = Path, SizeBytes = bytes.Length });
			}
			catch (Exception e) { return Task.FromException<StorageMetadata>(e); }
		}

		// Faults when there is no object at this path or it is larger than maxDownloadSizeBytes.
		public Task<byte[]> GetBytesAsync(long maxDownloadSizeBytes)
		{
			if (!System.IO.File.Exists(File)) return Task.FromException<byte[]>(new FileNotFoundException("Object does not exist at location " + Path));
			byte[] b = System.IO.File.ReadAllBytes(File);
			if (b.Length > maxDownloadSizeBytes) return Task.FromException<byte[]>(new InvalidDataException("Object is larger than " + maxDownloadSizeBytes + " bytes"));
			return Task.FromResult(b);
		}
	}
}
