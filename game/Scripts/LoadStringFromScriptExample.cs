/*
 * Fills the assigned Text at start with the string LocalizationSupport returns for the key
 * "Procedural".
 */
using UnityEngine.UI;
public class LoadStringFromScriptExample : UnityEngine.MonoBehaviour {
	public Text text;
	// Use this for initialization
	void Start () {
		text.text = LocalizationSupport.GetString("Procedural");
	}
	
}
