/*
 * Sets up the tutorial scene in Start from PlayerPrefs flags. If Tutorial_Done exists, the
 * tutorial is skipped: the typing screen, first infographic, tutorial triggers, helicopter object
 * and cutscene camera are hidden. The normal arrows, timer, gold, health bar, player, camera and
 * shadow are shown instead. Separate keys then hide the gold movie trigger, the hidden-gold
 * congratulations trigger and the enemy zoom camera once each key has been stored.
 */
using UnityEngine;

public class tutorial_switcher : MonoBehaviour
{

	public GameObject OnScreenGUI2;
	
	public GameObject tutorial_gold_campath;
	public GameObject button_arrows_tutorial;
	public GameObject button_arrows_good;
	public GameObject first_infographic;
	
	public GameObject trigger_tutorial;
	public GameObject trigger_tutorial2;
	public GameObject trigger_gold_movie;
	public GameObject trigger_tutorial_ATTACK;
	public GameObject trigger_tutorial_ATTACK2;
	
	public GameObject GUI_timer;	
	public GameObject GUI_gold;	
	public GameObject GUI_healthbar;	
	
	public GameObject tutorial_AH;	
	public GameObject tutorial_player;	
	public GameObject tutorial_playercamera;	
	public GameObject tutorial_player_blob;
	
	public GameObject trigger_congrats_info;	
	public GameObject enemy_zoom_cam;	
	
	public GameObject heliCutSceneCam;	
	public GameObject typingScreen;	

	void Start ()
	{
	
	if (PlayerPrefs.HasKey("Tutorial_Done"))
			{
					if (!PlayerPrefs.HasKey("adRem"))
				{
				}
		// These states match what trigger_player_heli and tutorial_trigger switch on during a
		// first run, so a returning player starts in the post-tutorial layout.
		typingScreen.SetActive(false);
		OnScreenGUI2.SetActive(true);
		tutorial_gold_campath.SetActive(false);
		button_arrows_tutorial.SetActive(false);
		button_arrows_good.SetActive(true);
		first_infographic.SetActive(false);
		trigger_tutorial.SetActive(false);
		trigger_tutorial2.SetActive(false);
		trigger_tutorial_ATTACK.SetActive(false);
		trigger_tutorial_ATTACK2.SetActive(false);
		
		GUI_timer.SetActive(true);
		GUI_gold.SetActive(true);
		GUI_healthbar.SetActive(true);
		tutorial_player_blob.SetActive(true);

		tutorial_AH.SetActive(false);
		tutorial_player.SetActive(true);
		tutorial_playercamera.SetActive(true);
		heliCutSceneCam.SetActive(false);
			}	
			
			if (PlayerPrefs.HasKey("Gold_Movie"))
			{
			trigger_gold_movie.SetActive(false);
			}	
			
			
			if (PlayerPrefs.HasKey("Congrats_HiddenGold"))
			{
			trigger_congrats_info.SetActive(false);
			}	
			
			if (PlayerPrefs.HasKey("Enemy_Zoom"))
			{
			enemy_zoom_cam.SetActive(false);
			}
			
	}

}
