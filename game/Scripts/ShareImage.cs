/*
 * Captures the current screen as a PNG in the app's persistent data folder and opens the Android
 * share chooser with that image, a subject and a text. The image goes out in an ACTION_SEND intent
 * carrying a file URI, started from Unity's current activity.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.UI;
using System;

public class ShareImage : MonoBehaviour {

    string shareText = "Which Hollywood Movie does this PICTURE represent?\n";

    string gameLink = "Download the game on play store at \nhttps://play.google.com/store/apps/details?id=com.lorrorix.Maze3";

    string subject = "Rebus Guess The Movie Game";

    // Image name
    string imageName = "3DMaze3";


    public void ShareScreenshot()
    {
        int width = Screen.width;
        int height = Screen.height;
        // ReadPixels copies the whole screen from the render target active at the call, and RGB24
        // keeps no alpha.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] bytes = tex.EncodeToPNG();
        // The bytes are already encoded, so the texture is freed before the file is written.
        Destroy(tex);
        // The name is the local time to the second, so two shares within one second write to the
        // same file.
        string filePath = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(filePath, bytes);

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + filePath);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + gameLink);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // The chooser wraps the intent so the user picks the receiving app, under the title Share
        // Via.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }
}
