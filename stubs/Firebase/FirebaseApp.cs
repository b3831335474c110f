// Stand-in for the Firebase Unity SDK core (Firebase.FirebaseApp, plain): the dependency check always finds them Available.
using System.Threading.Tasks;

namespace Firebase {
	public enum DependencyStatus { Available, UnavailableOther }

	public sealed class FirebaseApp {
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
	}
}
