using UnityEngine;

/// <summary>
/// Effect of a menu panel: DismissObjects takes the panel off the screen.
/// </summary>
public class GUIEffects : MonoBehaviour
{
	public void DismissObjects ()
	{
		gameObject.SetActive (false);
	}
}
