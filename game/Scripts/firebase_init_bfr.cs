/*
 * Sets up Firebase Remote Config and copies two server flags into PlayerPrefs. Start checks
 * dependencies asynchronously, and only if they are available does InitializeFirebase register
 * defaults, set both initialized flags and start a fetch. FetchComplete inspects the fetch status.
 * Only on success does it activate the fetched values and call Set_Remote_Config_Settings, which
 * writes or removes the PlayerPrefs keys; failures and pending fetches are only logged.
 */
using System;
using System.Threading.Tasks;
using Firebase;
using Firebase.RemoteConfig;
using UnityEngine;

public class firebase_init_bfr : MonoBehaviour {

    protected bool isFirebaseInitialized = false;
    /// <summary>
    /// Static copy of the initialized flag, readable without a reference to this component.
    /// </summary>
    public static bool isFirebaseInit = false;

    /// <summary>
    /// Subclasses that override Start must call this base version, or Firebase is never set up.
    /// </summary>
    protected virtual void Start()
    {

        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
                InitializeFirebase();
            }
            else
            {
                Debug.LogError(
                  "Could not resolve all Firebase dependencies: " + dependencyStatus);
            }
        });
    }

    /// <summary>
    /// Holds the dependency check result; it stays UnavailableOther until the check completes.
    /// </summary>
    private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

    private void InitializeFirebase()
    {

       System.Collections.Generic.Dictionary<string, System.Object> defaults = new System.Collections.Generic.Dictionary<string, System.Object>();

        // These are the values that are used if we haven't fetched data from the
        // server
        // yet, or if we ask for values that the server doesn't have:
        defaults.Add("rconf_3dm3_moretime", false);
        defaults.Add("rconf_3dm3_unlockall", false);

        // With false defaults, a key missing on the server reads as false: RC_MoreTime then
        // deletes its key, and RC_UnlockAllLevels does nothing.
        Firebase.RemoteConfig.FirebaseRemoteConfig.SetDefaults(defaults);

        isFirebaseInitialized = true;
        isFirebaseInit = true;

        FetchDataAsync();


    }

    /// <summary>
    /// Logs the active value of rconf_3dm3_moretime, under a different label.
    /// </summary>
    public void DisplayData()
    {
        Debug.Log("Current Data:");
        Debug.Log("config_test_bool: " +
          Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("rconf_3dm3_moretime").BooleanValue);
    }
    /// <summary>
    /// Starts a fetch and discards the returned Task, for callers that need no Task.
    /// </summary>
    public void FetachData()
    {
        FetchDataAsync();
    }
    public Task FetchDataAsync()
    {
        // FetchAsync only fetches new data if the current data is older than the provided
        // timespan.  Otherwise it assumes the data is "recent enough", and does nothing.
        // Here the timespan is zero, so that changes in the console always show up immediately.
        Task fetchTask =
      Firebase.RemoteConfig.FirebaseRemoteConfig.FetchAsync(System.TimeSpan.Zero);

        // FetchComplete runs whether the fetch succeeded, failed or was canceled.
        return fetchTask.ContinueWith(FetchComplete);
    }
    void FetchComplete(Task fetchTask)
    {
        if (fetchTask.IsCanceled)
        {
            Debug.Log("Fetch canceled.");
        }
        else if (fetchTask.IsFaulted)
        {
            Debug.Log("Fetch encountered an error.");
        }
        else if (fetchTask.IsCompleted)
        {
        }

        // Info.LastFetchStatus, not the task state, decides whether fetched values are applied;
        // the branches above only log.
        var info = Firebase.RemoteConfig.FirebaseRemoteConfig.Info;
        switch (info.LastFetchStatus)
        {
            case Firebase.RemoteConfig.LastFetchStatus.Success:
                // Activation must come first so that GetValue in the RC_ methods returns the
                // fetched values rather than the previous ones.
                Firebase.RemoteConfig.FirebaseRemoteConfig.ActivateFetched();
                Set_Remote_Config_Settings();
                Debug.Log(String.Format("Remote data loaded and ready (last fetch time {0}).",
                                       info.FetchTime));
                break;
            case Firebase.RemoteConfig.LastFetchStatus.Failure:
                // Only the Error and Throttled failure reasons are logged; any other reason passes
                // without a message.
                switch (info.LastFetchFailureReason)
                {
                    case Firebase.RemoteConfig.FetchFailureReason.Error:
                        Debug.Log("Fetch failed for unknown reason");
                        break;
                    case Firebase.RemoteConfig.FetchFailureReason.Throttled:
                        Debug.Log("Fetch throttled until " + info.ThrottledEndTime);
                        break;
                }
                break;
            case Firebase.RemoteConfig.LastFetchStatus.Pending:
                Debug.Log("Latest Fetch call still pending.");
                break;
        }

    }



    private void Set_Remote_Config_Settings() {
        RC_MoreTime();
        RC_UnlockAllLevels();
    }


    private void RC_MoreTime() {
        // A true flag writes a marker key and false deletes it, so clearing the flag on the server
        // removes the key on the next successful fetch.
        if (Convert.ToBoolean(Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("rconf_3dm3_moretime").BooleanValue))
        {
            PlayerPrefs.SetString("RCONF_MORETIMEx2", "mrt");
        }
        else
        {
            PlayerPrefs.DeleteKey("RCONF_MORETIMEx2");
        }
    }

    private void RC_UnlockAllLevels()
    {
        // When true, writes score keys for levels 2 to 8 in each of the four groups S01 to S04, 28
        // keys in all; when false nothing is removed, so earlier writes remain.
        if (Convert.ToBoolean(Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("rconf_3dm3_unlockall").BooleanValue))
        {
            //1
            PlayerPrefs.SetString("Level2_S01_score", "l2s01unlock");
            PlayerPrefs.SetString("Level3_S01_score", "l3s01unlock");
            PlayerPrefs.SetString("Level4_S01_score", "l4s01unlock");
            PlayerPrefs.SetString("Level5_S01_score", "l5s01unlock");
            PlayerPrefs.SetString("Level6_S01_score", "l6s01unlock");
            PlayerPrefs.SetString("Level7_S01_score", "l7s01unlock");
            PlayerPrefs.SetString("Level8_S01_score", "l8s01unlock");


            //2
            PlayerPrefs.SetString("Level2_S02_score", "l2s02unlock");
            PlayerPrefs.SetString("Level3_S02_score", "l3s02unlock");
            PlayerPrefs.SetString("Level4_S02_score", "l4s02unlock");
            PlayerPrefs.SetString("Level5_S02_score", "l5s02unlock");
            PlayerPrefs.SetString("Level6_S02_score", "l6s02unlock");
            PlayerPrefs.SetString("Level7_S02_score", "l7s02unlock");
            PlayerPrefs.SetString("Level8_S02_score", "l8s02unlock");

            //3
            PlayerPrefs.SetString("Level2_S03_score", "l2s03unlock");
            PlayerPrefs.SetString("Level3_S03_score", "l3s03unlock");
            PlayerPrefs.SetString("Level4_S03_score", "l4s03unlock");
            PlayerPrefs.SetString("Level5_S03_score", "l5s03unlock");
            PlayerPrefs.SetString("Level6_S03_score", "l6s03unlock");
            PlayerPrefs.SetString("Level7_S03_score", "l7s03unlock");
            PlayerPrefs.SetString("Level8_S03_score", "l8s03unlock");

            //4
            PlayerPrefs.SetString("Level2_S04_score", "l2s04unlock");
            PlayerPrefs.SetString("Level3_S04_score", "l3s04unlock");
            PlayerPrefs.SetString("Level4_S04_score", "l4s04unlock");
            PlayerPrefs.SetString("Level5_S04_score", "l5s04unlock");
            PlayerPrefs.SetString("Level6_S04_score", "l6s04unlock");
            PlayerPrefs.SetString("Level7_S04_score", "l7s04unlock");
            PlayerPrefs.SetString("Level8_S04_score", "l8s04unlock");
        }


    }


    void OnDestroy() {
    }
}
