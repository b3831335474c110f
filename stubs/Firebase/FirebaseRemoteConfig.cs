// Stand-in for the Firebase Remote Config SDK (remote config server, plain): the server's values are host-set (none by default); a fetch succeeds at once and ActivateFetched makes them active.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig {
	public enum LastFetchStatus { Success, Failure, Pending }
	public enum FetchFailureReason { Error, Throttled }

	public sealed class ConfigInfo {
		public DateTime FetchTime { get; internal set; }
		public LastFetchStatus LastFetchStatus { get; internal set; }
		public FetchFailureReason LastFetchFailureReason { get; internal set; }
		public DateTime ThrottledEndTime { get; internal set; }
	}

	public struct ConfigValue {
		static readonly Regex TruePattern = new Regex("^(1|true|t|yes|y|on)$", RegexOptions.IgnoreCase);
		static readonly Regex FalsePattern = new Regex("^(0|false|f|no|n|off|)$", RegexOptions.IgnoreCase);
		readonly string text;
		internal ConfigValue(string text) { this.text = text; }

		// The SDK's rule: true/false words and 1/0 (an empty or missing value is false); anything else throws.
		public bool BooleanValue {
			get {
				string s = text ?? "";
				if (TruePattern.IsMatch(s)) return true;
				if (FalsePattern.IsMatch(s)) return false;
				throw new FormatException("ConfigValue '" + s + "' is not a boolean value");
			}
		}
	}

	public static class FirebaseRemoteConfig {
		// Host setting: the values on the server, returned by the next fetch.
		public static Dictionary<string, object> ServerValues = new Dictionary<string, object>();

		static readonly object sync = new object();
		static Dictionary<string, string> defaults, active, fetched;
		static ConfigInfo info;
		static FirebaseRemoteConfig() { Reset(); }
		internal static void Reset() {
			lock (sync) {
				ServerValues.Clear(); defaults = new Dictionary<string, string>(); active = new Dictionary<string, string>(); fetched = null;
				info = new ConfigInfo { LastFetchStatus = LastFetchStatus.Pending };
			}
		}

		public static ConfigInfo Info { get { return info; } }

		public static void SetDefaults(IDictionary<string, object> defaults) {
			lock (sync) FirebaseRemoteConfig.defaults = ToStrings(defaults);
		}

		public static Task FetchAsync(TimeSpan cacheExpiration) {
			lock (sync) {
				fetched = ToStrings(ServerValues);
				info.LastFetchStatus = LastFetchStatus.Success;
				info.FetchTime = DateTime.Now;
			}
			return Task.CompletedTask;
		}

		public static bool ActivateFetched() {
			lock (sync) {
				if (fetched == null) return false;
				active = fetched;
				fetched = null;
				return true;
			}
		}

		public static ConfigValue GetValue(string key) {
			lock (sync) {
				string s;
				if (active.TryGetValue(key, out s) || defaults.TryGetValue(key, out s)) return new ConfigValue(s);
				return new ConfigValue("");
			}
		}

		// The SDK keeps every value as text.
		static Dictionary<string, string> ToStrings(IDictionary<string, object> values) {
			var d = new Dictionary<string, string>();
			if (values == null) return d;
			foreach (var kv in values) d[kv.Key] = Convert.ToString(kv.Value, CultureInfo.InvariantCulture) ?? "";
			return d;
		}
	}
}
