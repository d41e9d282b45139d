// Stand-in for Firebase Authentication (Firebase.Auth): anonymous sign-in only. The signed-in user's
// generated id is kept in Application.persistentDataPath + "/firebase_auth_user" (as the SDK keeps its
// session on the device): CurrentUser is null before sign-in.
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Auth
{
	public class FirebaseUser
	{
		internal FirebaseUser(string id) { UserId = id; }
		public string UserId { get; }
	}

	public class FirebaseAuth
	{
		FirebaseUser user;

		public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

		static string File { get { return Path.Combine(Application.persistentDataPath, "firebase_auth_user"); } }

		public FirebaseUser CurrentUser
		{
			get
			{
				string id = System.IO.File.Exists(File) ? System.IO.File.ReadAllText(File).Trim() : "";
				if (id.Length == 0) return null;
				if (user == null || user.UserId != id) user = new FirebaseUser(id);
				return user;
			}
		}

		// Signed in already: the same user; otherwise a new anonymous user with a generated id.
		public Task<FirebaseUser> SignInAnonymouslyAsync()
		{
			if (CurrentUser == null)
			{
				Directory.CreateDirectory(Application.persistentDataPath);
				System.IO.File.WriteAllText(File, Guid.NewGuid().ToString("N"));
			}
			return Task.FromResult(CurrentUser);
		}
	}
}
