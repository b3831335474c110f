/*
 * Detects whether either of two other Android apps is installed. For each one found, it hides that
 * app's button, shows its claim button and records a PlayerPrefs key. Start fills the package
 * list, CheckAppBool queries the Android package manager, and LoopChecker repeats that check.
 * Destroy_Buttons removes both buttons of an app once its claimed key exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class checkApksCoins : MonoBehaviour {

	private string   str;

	public GameObject	Button_3DM1;
	public GameObject	Button_3DM2;

	public GameObject	Button_3DM1_Get;
	public GameObject	Button_3DM2_Get;

    List<string> bundleIDs = new List<string>();
    // Use this for initialization
    void Start () {
        bundleNames();

    }

	public bool CheckAppBool(){
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;

        // A package counts as installed when the package manager returns a launch intent for it;
        // an exception for one package is swallowed, so the next one is still checked.
        foreach (string id in bundleIDs)
        {
            try
            {
                launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", id);
                if (launchIntent == null)
                {
                    continue;
                }

                if (id == "com.lorrorix.Maze")
                {
                    Button_3DM1.SetActive(false);
                    Button_3DM1_Get.SetActive(true);
                    PlayerPrefs.SetString("Maze1_installed", "m1in");  //m1in = Maze 1 installed
                }
                
                if (id == "com.lorrorix.Maze2")
                {
                    Button_3DM2.SetActive(false);
                    Button_3DM2_Get.SetActive(true);
                    PlayerPrefs.SetString("Maze2_installed", "m1in");
                }

            }

            catch (Exception)
            {
            }
        }
        if (launchIntent != null)
        {
        }
     

    
    // False is returned on every path; results show only through the buttons and the saved keys.
    return false;
	}
	private void bundleNames(){
        bundleIDs.Add("com.lorrorix.Maze");
        bundleIDs.Add("com.lorrorix.Maze2");

    }



    private IEnumerator LoopChecker(){     
        // Checks once a second for 1000 iterations, about 16 minutes 40 seconds; each
        // Start_LoopChecker call starts another such loop alongside any already running.
        for (int i = 0; i < 1000; i++)
        {
                  CheckAppBool();

        yield return new WaitForSeconds(1f);
        }
    }

    public void Start_LoopChecker() {
        StartCoroutine(LoopChecker());
    }


    public void Destroy_Buttons() {
        if (PlayerPrefs.HasKey("Maze1_installed_Claimed"))
        {
            Destroy(Button_3DM1);
            Destroy(Button_3DM1_Get);
        }

        if (PlayerPrefs.HasKey("Maze2_installed_Claimed")) 
        {
            Destroy(Button_3DM2);
            Destroy(Button_3DM2_Get);
        }
    }






}
