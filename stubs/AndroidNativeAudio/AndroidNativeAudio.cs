// Stand-in for the Android Native Audio plug-in (the device's sound pool, plain): loaded files get ids from 1; plays and stops are recorded for the host to read.
using System.Collections.Generic;

public static class AndroidNativeAudio {
	// Host-readable state.
	public static bool PoolMade;
	public static bool Paused;
	public static Dictionary<int, string> Files = new Dictionary<int, string>();	// loaded file id -> file
	public static List<int> Played = new List<int>();	// file ids, in order
	public static List<int> Stopped = new List<int>();	// stream ids, in order
	static int lastFileID, lastStreamID;

	internal static void Reset() { PoolMade = Paused = false; Files.Clear(); Played.Clear(); Stopped.Clear(); lastFileID = lastStreamID = 0; }

	public static void makePool(int maxStreams = 16) { PoolMade = true; }


	// True while a sound pool is made. The flag is the game's "play the check quietly" choice; it changes nothing here.
	public static bool checkSoundPoolBool(bool silent) { return PoolMade; }

	public static int load(string audioFile) {
		Files[++lastFileID] = audioFile;
		return lastFileID;
	}


	// Like the device's SoundPool, a file that is not loaded does not play and gives stream id 0.
	public static int play(int fileID, float leftVolume = 1, float rightVolume = -1, int priority = 1, int loop = 0, float rate = 1) {
		if (!Files.ContainsKey(fileID)) return 0;
		Played.Add(fileID);
		return ++lastStreamID;
	}

	public static void stop(int streamID) { Stopped.Add(streamID); }
	public static void pauseAll() { Paused = true; }
	public static void resumeAll() { Paused = false; }
}
