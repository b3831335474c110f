/*
 * Later stages of the closing sequence, run through trigger entries. The vault stage works only
 * after finalScene sends startFinalSecond: it stops the player, aims the camera at the dynamite
 * and plays a timed chain of explosions, then shows the third spot, the alarm and an achievement.
 * An object named TARGET_3_collect starts the truck scene, which swaps cameras and listeners and
 * puts the Maze object in the truck. StartTruckMove, called from outside, starts the truck.
 */
using UnityEngine;
using System.Collections;

public class finalScene2 : MonoBehaviour
{
	public GameObject lightSpotSecond2;
	public GameObject lightSpotThird;
	public GameObject dynamitesToBlow;
	public Transform dynamitesToBlowTransform;
	public GameObject fireDynamite;
	public GameObject explosive1;
	public GameObject explosive2;
	public GameObject explosive3;
	public GameObject explosive4;
	public GameObject explosive5;
	public GameObject explosive6;
	public GameObject objAlarm;
	public GameObject objAlarmLight;
	public CameraRelativeControl _CRCfinal2;
	public GameObject onScreenGUIfinal;
	public animDoorVault animationVault;

    public GameObject cameraPlayer;
    public GameObject cameraFinal;
    public GameObject goldInTruck;
    public GameObject goldInVault;
    public GameObject arthurInTruck;
    public Transform mazeTransform;
    public Transform truckTransform;
	public moveTruck _moveTruck;
	public CharacterController mazeController;
    public AudioListener audioListenerPlayer;
	public AudioListener audioListenerCamera;
	public arthurRun _arthurRun;
	public AudioSource truckSound;
	public PointerListener PointerL1;
	public PointerListener PointerL2;
	public GameObject infograf3;
    public GameObject roadColliderToOff;
    public musicSwitcher _musSwitch;
    public GPautentication _GPautentication_final;

	private bool startFinal2;

	void Start()
	{

	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "Player" && startFinal2 == true) 
		{
			lightSpotSecond2.SetActive(false);
			_CRCfinal2.SendMessage("MoveStop"); 
			// The dynamite transform is passed as the SendMessage argument, so the camera turns
			// toward it.
			_CRCfinal2.SendMessage("LookAtEnemyMaze", dynamitesToBlowTransform); 
			onScreenGUIfinal.SetActive(false);
			PointerL1.StopUnexpectedPressed();
			PointerL2.StopUnexpectedPressed();
			StartCoroutine(BlowVault());
			// Clearing the latch makes the vault blow only once.
			startFinal2 = false;
		}

		// This branch has no latch, so each entry by the player starts another TruckScene
		// coroutine.
		if (collision.gameObject.tag == "Player" && this.gameObject.name == "TARGET_3_collect") 
		{
			lightSpotThird.SetActive(false);
			_CRCfinal2.SendMessage("MoveStop");  
			onScreenGUIfinal.SetActive(false);
			PointerL1.StopUnexpectedPressed();
			PointerL2.StopUnexpectedPressed();
		    StartCoroutine(TruckScene());
		}
	}

	void startFinalSecond()
	{startFinal2 = true;}

	IEnumerator BlowVault()
	{
		// Timeline from the trigger: explosions at 2.0, 2.1, 2.25, 2.4, 2.55 and 2.8 s, with the
		// vault animation at 2.25 s. The GUI, third spot and alarm return at 3.8 s.
		yield return new WaitForSeconds(2.0f);
		fireDynamite.SetActive(false);
		explosive1.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		explosive2.SetActive(true);
		dynamitesToBlow.SetActive(false);
		yield return new WaitForSeconds(0.15f);
		explosive3.SetActive(true);
		animationVault.enabled = true;
		yield return new WaitForSeconds(0.15f);
		explosive4.SetActive(true);
		yield return new WaitForSeconds(0.15f);
		explosive5.SetActive(true);
		yield return new WaitForSeconds(0.25f);
		explosive6.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		onScreenGUIfinal.SetActive(true);
		lightSpotThird.SetActive(true);
		objAlarm.SetActive(true);
		objAlarmLight.SetActive(true);
		infograf3.SetActive(true);

		// Only the key's existence is checked, so the achievement message goes out once across
		// sessions.
		if(!PlayerPrefs.HasKey("Ach_boom"))
		{
			_GPautentication_final.SendMessage("Achievement_boom");
			PlayerPrefs.SetString("Ach_boom", "abo");		
		}
	}

	IEnumerator TruckScene()
    {
        yield return new WaitForSeconds(3.0f);
        roadColliderToOff.SetActive(false);
        cameraFinal.SetActive(true);
        goldInTruck.SetActive(true);
        goldInVault.SetActive(false);
        arthurInTruck.SetActive(true);
        // The player listener is turned off as the camera listener comes on, so one listener stays
        // active.
        audioListenerPlayer.enabled = false;
        audioListenerCamera.enabled = true;
        truckSound.enabled = true;
        _arthurRun.SendMessage("HoldBeforeAnimOff");
        mazeTransform.transform.parent = truckTransform.transform;
        // The controller is disabled before the Maze object is set to a fixed local position and
        // yaw in the truck's frame, so that pose is not moved by the controller.
        mazeController.enabled = false;
        mazeTransform.localPosition = new Vector3(-3.479004f, -0.008543074f, 0.3311916f);
        mazeTransform.localRotation = Quaternion.Euler(0, 283.3251f, 0);
    }

    public void StartTruckMove()
    {
        _moveTruck.enabled = true;
		if(!PlayerPrefs.HasKey("Ach_gold"))
		{
			_GPautentication_final.SendMessage("Achievement_gold");
			PlayerPrefs.SetString("Ach_gold", "aggo");		
		}

		// Logging is skipped when no GoogleAnalytics instance exists.
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Final scene");
		}
    }
}
