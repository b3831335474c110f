// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms; sign-in service, plain): the local user signs in at once; a signed-in user's progress and scores are recorded for the host and answered with success, a signed-out user's are refused.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine {
	public static class Social {
		// Host-readable records: (achievement id, progress) and (leaderboard id, score), in order.
		public static List<KeyValuePair<string, double>> ReportedProgress = new List<KeyValuePair<string, double>>();
		public static List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();

		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (!localUser.authenticated) { if (callback != null) callback(false); return; }
			ReportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
			if (callback != null) callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (!localUser.authenticated) { if (callback != null) callback(false); return; }
			ReportedScores.Add(new KeyValuePair<string, long>(board, score));
			if (callback != null) callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
	}

	// The engine's default platform, active until another one (Play Games) is activated.
	public class Local : ISocialPlatform {
		readonly LocalUser user = new LocalUser();
		public ILocalUser localUser { get { return user; } }
	}
}

namespace UnityEngine.SocialPlatforms.Impl {
	public class LocalUser : ILocalUser {
		public bool authenticated { get; set; }
		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			if (callback != null) callback(true);
		}
	}
}
