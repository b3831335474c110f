/*
 * Downloads a newline-separated list of package ids, asks the Android package manager for a launch
 * intent for each, and sets appHacked when one resolves. In the menu scene a match also swaps the
 * shop buttons and logs an analytics screen. Start also checks Application.genuine and shows the
 * altered popup. The shop popup methods read appHacked, so they do nothing until a download and
 * check have completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class checkForApk : MonoBehaviour
{

    /// <summary>
    /// Package ids to probe. It is filled from the downloaded text, and each LoadBundleIDs run
    /// appends to it again.
    /// </summary>
    private List<string> bundleIDs = new List<string>();
    private string bundleURLs = "http://downloads.example/gentest2.txt";
    private string loadedText = string.Empty;
    private bool isLoaded = false;
    /// <summary>
    /// Scene name captured in Start. CheckAppBool touches the shop buttons only when it equals
    /// "menu".
    /// </summary>
    string lvlName;
    /// <summary>
    /// Set by CheckAppBool on a match and never cleared, so later checks can only keep it true.
    /// </summary>
    bool appHacked = false;

    public GameObject Popup_ApkAltered;
    public GameObject Popup_onscreenOff;
    public GameObject Popup_ShopNormal;
    public GameObject Popup_ShopHacked;
    public GameObject ShopHacked_Button;
    public GameObject ShopNormal_Button;

    public void Start()
    {
        lvlName = Application.loadedLevelName;
        StartCoroutine(LoadBundleIDs());

        // Runs right after the download starts, without waiting for it, so this popup does not
        // depend on the network.
        if (!Application.genuine)
        {
            Popup_ApkAltered.SetActive(true);
            Popup_onscreenOff.SetActive(false);
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("MazeWar - ApplicationNotGenuine");
            }
        }
    }



    private void bundleNames()
    {
        bundleIDs.Add("com.appsara.app");
        bundleIDs.Add("apps.zhasik007.hack");
        bundleIDs.Add("cc.madkite.freedom");
        bundleIDs.Add("com.android.vending.billing.InAppBillingService.LACK");
    }

    public bool CheckAppBool()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = jo.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;

        // An id counts as present when getLaunchIntentForPackage returns an intent. A call that
        // throws leaves launchIntent null, and the loop moves on.
        foreach (string str in bundleIDs)
        {
            try
            {
                launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", str);
            }
            catch (Exception)
            {
            }
            // Stops at the first match so launchIntent stays non-null for the check below.
            if (launchIntent != null)
            {
                break;
            }
        }

        if (launchIntent != null)
        {
            // Outside the menu scene only the flag is set. The button swap and analytics log
            // happen only in the menu scene.
            if (lvlName != "menu")
            {
                appHacked = true;
            }
            else
            {
                appHacked = true;
                ShopHacked_Button.SetActive(true);
                ShopNormal_Button.SetActive(false);
                if (GoogleAnalytics.instance)
                {
                    GoogleAnalytics.instance.LogScreen("MazeWar - HackingAppDetected");
                }
            }
        }

        return false;
    }

    public void InGameAppHackCheck()
    {
        StartCoroutine(LoadBundleIDs());
    }

    public void ShowHackedShopPopup()
    {
        // Until a check has matched, both popups are left as they are.
        if (appHacked)
        {
            Popup_ShopNormal.SetActive(false);
            Popup_ShopHacked.SetActive(true);
        }
    }

    public void DestroyShopForWeapons()
    {
        if (appHacked)
        {
            Destroy(Popup_ShopNormal);
        }
    }

    public IEnumerator LoadBundleIDs()
    {
        WWW www = new WWW(bundleURLs);
        // Waits until the request finishes before the result is read.
        yield return www;

        // A null or empty error counts as success. Otherwise the error text is kept in loadedText,
        // and no package check runs.
        if (www.error == null || www.error == string.Empty)
        {
            loadedText = www.text;
            this.isLoaded = true;
            // "\n"[0] is the newline char, so each line becomes one id: "a\nb" adds "a" and "b".
            this.bundleIDs.AddRange(this.loadedText.Split("\n"[0]));
            // Appends entries 0 through 20 a second time, in order, after the downloaded lines.
            bundleIDs.Add(bundleIDs[0]);
            bundleIDs.Add(bundleIDs[1]);
            bundleIDs.Add(bundleIDs[2]);
            bundleIDs.Add(bundleIDs[3]);
            bundleIDs.Add(bundleIDs[4]);
            bundleIDs.Add(bundleIDs[5]);
            bundleIDs.Add(bundleIDs[6]);
            bundleIDs.Add(bundleIDs[7]);
            bundleIDs.Add(bundleIDs[8]);
            bundleIDs.Add(bundleIDs[9]);
            bundleIDs.Add(bundleIDs[10]);
            bundleIDs.Add(bundleIDs[11]);
            bundleIDs.Add(bundleIDs[12]);
            bundleIDs.Add(bundleIDs[13]);
            bundleIDs.Add(bundleIDs[14]);
            bundleIDs.Add(bundleIDs[15]);
            bundleIDs.Add(bundleIDs[16]);
            bundleIDs.Add(bundleIDs[17]);
            bundleIDs.Add(bundleIDs[18]);
            bundleIDs.Add(bundleIDs[19]);
            bundleIDs.Add(bundleIDs[20]);

            // Probes only after the list holds the downloaded ids.
            CheckAppBool();
        }
        else
        {
            loadedText = www.error;
        }
    }
}
