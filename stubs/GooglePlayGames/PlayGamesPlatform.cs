// Stand-in for the Google Play Games plug-in (sign-in service, plain): Activate makes it Social.Active; its local user signs in at once; SignOut signs the user out.
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		static PlayGamesPlatform instance;
		readonly LocalUser user = new LocalUser();

		public static PlayGamesPlatform Instance { get { if (instance == null) instance = new PlayGamesPlatform(); return instance; } }
		public ILocalUser localUser { get { return user; } }
		internal static void Reset() { instance = null; }

		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		public void SignOut() { user.authenticated = false; }
	}
}
