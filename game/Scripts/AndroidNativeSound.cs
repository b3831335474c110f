using UnityEngine;

/// <summary>
/// Sound effects played through the device's native sound pool. The pool is made in Awake, so
/// GUI_Controller's checkSoundPoolBool already passes in its Start; the files are loaded in Start.
/// While muted, nothing new plays but the one sound asked for right after the mute (the menu's
/// "last sound").
/// </summary>
public class AndroidNativeSound : MonoBehaviour
{
	public static AndroidNativeSound Instance = null;

	// The click sound's file id; 0 until it is loaded.
	public int FileID { get; private set; }

	int accessDeniedID;
	int unlockedCharacterID;
	int itemPickupID;
	int itemPickupCemeteryID;
	int endLevelID;
	int winkID;
	int jumpID;
	int halfPointsID;
	int endPointsID;
	int gameOverID;
	int gameOverCemeteryID;
	int startTimerID;
	int startTimerCemeteryID;
	int endPointsStreamID;	// the playing end-points warning, so it can be stopped
	bool muted;
	bool lastSound;	// the next sound plays even though muted

	void Awake ()
	{
		Instance = this;
		AndroidNativeAudio.makePool ();
	}

	void Start ()
	{
		FileID = AndroidNativeAudio.load ("Menu_Plop.wav");
		accessDeniedID = AndroidNativeAudio.load ("Access_Denied.wav");
		unlockedCharacterID = AndroidNativeAudio.load ("Unlocked_Character.wav");
		itemPickupID = AndroidNativeAudio.load ("Item_Pickup.wav");
		itemPickupCemeteryID = AndroidNativeAudio.load ("Item_Pickup_Cemetery.wav");
		endLevelID = AndroidNativeAudio.load ("End_Level.wav");
		winkID = AndroidNativeAudio.load ("Wink.wav");
		jumpID = AndroidNativeAudio.load ("Jump.wav");
		halfPointsID = AndroidNativeAudio.load ("Half_Points.wav");
		endPointsID = AndroidNativeAudio.load ("End_Points.wav");
		gameOverID = AndroidNativeAudio.load ("Game_Over.wav");
		gameOverCemeteryID = AndroidNativeAudio.load ("Game_Over_Cemetery.wav");
		startTimerID = AndroidNativeAudio.load ("Start_Timer.wav");
		startTimerCemeteryID = AndroidNativeAudio.load ("Start_Timer_Cemetery.wav");
	}

	// Gives the stream id, 0 when nothing plays (muted or not loaded yet).
	int PlaySound (int fileID)
	{
		bool last = lastSound;
		lastSound = false;
		if (muted && !last || fileID == 0) {
			return 0;
		}
		return AndroidNativeAudio.play (fileID);
	}

	public void Menu_Plop () { PlaySound (FileID); }
	public void Access_Denied () { PlaySound (accessDeniedID); }
	public void Unlocked_Character () { PlaySound (unlockedCharacterID); }
	public void Item_Pickup () { PlaySound (itemPickupID); }
	public void Item_Pickup_Cemetery () { PlaySound (itemPickupCemeteryID); }
	public void End_Level () { PlaySound (endLevelID); }
	public void Wink () { PlaySound (winkID); }
	public void Jump_Sound () { PlaySound (jumpID); }
	public void HalfPointsSound () { PlaySound (halfPointsID); }
	public void GameOver () { PlaySound (gameOverID); }
	public void GameOver_Cemetery () { PlaySound (gameOverCemeteryID); }
	public void Start_Timer () { PlaySound (startTimerID); }
	public void Start_Timer_Cemetery () { PlaySound (startTimerCemeteryID); }

	public void EndPointsSound ()
	{
		endPointsStreamID = PlaySound (endPointsID);
	}

	public void EndPointsSound_Stop ()
	{
		if (endPointsStreamID != 0) {
			AndroidNativeAudio.stop (endPointsStreamID);
			endPointsStreamID = 0;
		}
	}

	public void NativeSound_Mute ()
	{
		muted = true;
		lastSound = true;
		AndroidNativeAudio.pauseAll ();
	}

	public void NativeSound_UnMute ()
	{
		muted = false;
		AndroidNativeAudio.resumeAll ();
	}
}
