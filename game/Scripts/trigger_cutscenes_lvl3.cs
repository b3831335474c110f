/*
 * Runs a one-time level 3 cutscene. A Player-tagged entry shows Arthur and hides the on-screen
 * GUI, then shows his info two seconds later. It also stores a PlayerPrefs key, and that key makes
 * Start destroy this trigger on later loads.
 */
using UnityEngine;
using System.Collections;

public class trigger_cutscenes_lvl3 : MonoBehaviour
{

	public GameObject onscrGUI;		
	public GameObject arthurObj;	
	public arthurRun _arthurRun;	
	public GameObject arthurInfo;	
	
	
	
	
	void Start ()
	{
	if (PlayerPrefs.HasKey("Start_Cutscene_lvl3"))
{
Destroy(gameObject);
}
	}

	IEnumerator OnTriggerEnter(Collider collision)
	{
if (!PlayerPrefs.HasKey("Start_Cutscene_lvl3") && collision.gameObject.tag == "Player")
{
					arthurObj.SetActive(true);
					onscrGUI.SetActive(false);
					yield return new WaitForSeconds(2);
					arthurInfo.SetActive(true);
					PlayerPrefs.SetString("Start_Cutscene_lvl3", "sclvl3");
}
		
		
		
		
		
	}

public IEnumerator ContinueArthurLvl3()
{
	onscrGUI.SetActive(true);
	_arthurRun.SendMessage("Run_Arthur");
	_arthurRun.SendMessage("Run_Sound_Arthur");
	yield return new WaitForSeconds(8.6f);
	arthurObj.SetActive(false);
	Destroy(arthurObj.gameObject);
}

/// <summary>
/// Starts the coroutine on this component, which restores the GUI, makes Arthur run with sound and
/// destroys him after 8.6 seconds.
/// </summary>
public void ContArthur()
{
StartCoroutine(ContinueArthurLvl3());
}



}
