/*
 * Level countdown kept in points: a Player entering the start trigger starts it, then each
 * FixedUpdate lowers an internal counter and derives the displayed points from it. One-off cues
 * play at half the starting points and at 20 or fewer. At zero, TimePoints_Zero shows the end GUI,
 * stops music and voices and plays a game-over sound, with cemetery variants for level indexes 25
 * to 32. Instance lets the static UpdateScore reach the scene's timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class timer : MonoBehaviour {

	public string textTime;
	public static string textTimePoints;	
	public Text DisplayTimer;				
	public Text DisplayTimerPoints;				
	private float startTime;
	private bool timerStart;
	public float guiTime;
	public int guiTimeGP;
	/// <summary>
	/// Starts above zero so the first started step goes through TimePoints, which replaces it with
	/// the derived points.
	/// </summary>
	public int timePoints2 = 1;
	private int timePoints;
	public int bonusCoins;
	public int startPointsNumber;
	public int pointSlowerNumber;
	private int hours, minutes, seconds;
	public  BoxCollider boxCollStart;
	public GameObject StartTexture;
	public GameObject effectObj;
	public GameObject arrowsDownEffect;
	private bool timerZero;
	private bool halfPointsStop;
	private bool endPointsStop;
	private int halfPoints;
	private int lID;

	public static timer Instance;

	private void Awake () {
		Instance = this;
	}
	
	void Start () {
		if (PlayerPrefs.HasKey ("RCONF_MORETIMEx2")) {
			startPointsNumber = startPointsNumber * 2;
			DisplayTimerPoints.text = "" + startPointsNumber;
		}
		textTime = string.Format("{0:0}:{1:00}:{2:00}",hours,  minutes, seconds);
		// Computed after the optional doubling so the halfway cue matches the doubled start;
		// integer division makes 101 give 50.
		halfPoints = startPointsNumber / 2;
		lID = Application.loadedLevel;
	}
		
	void FixedUpdate () {
		if (!timerStart) {
			return;
		}
		if (timePoints2 > 0) {
			TimePoints ();
		} else {
			TimePoints_Zero ();
		}
	}


	public void TimePoints () {

		timePoints--;
		// Integer division truncates toward zero. With startPointsNumber 1000 and
		// pointSlowerNumber 10, steps 1 to 9 still show 1000 and step 10 shows 999, so one point
		// is lost every pointSlowerNumber fixed steps. A divisor of 0 throws.
		timePoints2 = startPointsNumber + timePoints / pointSlowerNumber;
		textTimePoints = string.Format("{0}", timePoints2);
		DisplayTimerPoints.text = textTimePoints;
		HalfPoints ();
		EndingPoints ();
	}

	void HalfPoints () {
		// Points fall one at a time, so the exact match is met once on the way down.
		if (timePoints2 == halfPoints && !halfPointsStop) {
			ArrowsDownEffect ();
			AndroidNativeSound.Instance.HalfPointsSound ();
			halfPointsStop = true;
		}
	}

	void EndingPoints() {
		if (timePoints2 <= 20 && !endPointsStop) {
			AndroidNativeSound.Instance.EndPointsSound ();
			endPointsStop = true;
		}
	}

	void TimePoints_Zero() {
		if (!timerZero) {
			textTimePoints = string.Format("{0}",timePoints2);
			Unityads_show.Instance.SwitchOnGUI_Zero();
			musicSwitcher.Instance.StopVoices ();
			musicSwitcher.Instance.StopMusic ();
			if (lID != 25 && lID != 26 && lID != 27 && lID != 28 && lID != 29 && lID != 30 && lID != 31 && lID != 32) {
				AndroidNativeSound.Instance.GameOver ();
				AndroidNativeSound.Instance.EndPointsSound_Stop ();
			} else { //cemetery:sounds
				AndroidNativeSound.Instance.GameOver_Cemetery ();
			}
			timerZero = true;
		}
	}

	public void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Player") {
			timerStart = true;
			StartTexture.SetActive (false);
			boxCollStart.enabled = false;
			effectObj.SetActive (true);
			if (lID != 25 && lID != 26 && lID != 27 && lID != 28 && lID != 29 && lID != 30 && lID != 31 && lID != 32) {
				AndroidNativeSound.Instance.Start_Timer ();
			} else { //cemetery:sounds
				AndroidNativeSound.Instance.Start_Timer_Cemetery ();
			}
			StartCoroutine (WaitBeforArrowsDown ());
		}
	}

	public static void UpdateScore () {
		// ScoreChanged has no statements; when points stand at 0, one extra TimePoints step also
		// runs.
		if (Instance.timePoints2 == 0) {
			ScoreChanged ();
			Instance.TimePoints ();
		} else {
			ScoreChanged ();
		}
	}

	public static void ScoreChanged() {
	}

	IEnumerator WaitBeforArrowsDown () {
		yield return new WaitForSeconds (0.41F);
		arrowsDownEffect.SetActive (true);
	}

	void ArrowsDownEffect () {
		arrowsDownEffect.SetActive (true);
	}
}
