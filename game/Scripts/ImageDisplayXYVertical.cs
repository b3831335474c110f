using UnityEngine;

/// <summary>
/// The menu's character display. TryToUnlock makes the shown character the one played:
/// instCharacterM3 takes the first "Play_" key it finds, so only that character's key is kept.
/// </summary>
public class ImageDisplayXYVertical : MonoBehaviour
{
	public string characterName;	// one of characterNames, e.g. "Monster1"
	string[] characterNames = { "Mazer", "Mazey", "Owl", "Fox", "Dog", "Monster1", "Monster2", "Monster3",
		"Monster4", "Monster5", "Monster6", "Monster7", "Monster8", "Monster9", "Ghost" };

	public void TryToUnlock ()
	{
		if (System.Array.IndexOf (characterNames, characterName) < 0) {
			Debug.LogWarning ("ImageDisplayXYVertical: no character named '" + characterName + "'");
			return;
		}
		foreach (string otherName in characterNames) {
			if (otherName != characterName) {
				PlayerPrefs.DeleteKey ("Play_" + otherName);
			}
		}
		// instCharacterM3 only checks that the key exists.
		PlayerPrefs.SetString ("Play_" + characterName, characterName.ToLower ());
	}
}
