// Stand-in for Firebase Storage (Firebase.Storage): each object's bytes are kept in a file under
// Application.persistentDataPath + "/firebase_storage/default/<path>"; no address is contacted.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Storage
{
	public class FirebaseStorage
	{
		public static FirebaseStorage DefaultInstance { get { return new FirebaseStorage(); } }

		public StorageReference GetReference(string path)
		{
			return new StorageReference(string.Join("/", path.Split('/', StringSplitOptions.RemoveEmptyEntries).Where(p => p != "." && p != "..")));
		}
	}

	public class StorageReference
	{
		readonly string path;

		internal StorageReference(string path) { this.path = path; }

		string File { get { return Path.Combine(Application.persistentDataPath, "firebase_storage", "default", path); } }

		public Task PutBytesAsync(byte[] bytes)
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(File));
				System.IO.File.WriteAllBytes(File, bytes);
				return Task.CompletedTask;
			}
			catch (Exception e) { return Task.FromException(e); }
		}

		// Faults when there is no object at this path or it is larger than maxDownloadSizeBytes.
		public Task<byte[]> GetBytesAsync(long maxDownloadSizeBytes)
		{
			if (!System.IO.File.Exists(File)) return Task.FromException<byte[]>(new FileNotFoundException("Object does not exist at location " + path));
			byte[] b = System.IO.File.ReadAllBytes(File);
			if (b.Length > maxDownloadSizeBytes) return Task.FromException<byte[]>(new InvalidDataException("Object is larger than " + maxDownloadSizeBytes + " bytes"));
			return Task.FromResult(b);
		}
	}
}
