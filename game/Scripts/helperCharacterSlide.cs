/*
 * Shows the finger hint for the character slide only when that preference key has never been
 * saved.
 */
using UnityEngine;

public class helperCharacterSlide : MonoBehaviour
{
    public GameObject helperFingerCharacterSlide;

    void Start()
    {
        if (PlayerPrefs.HasKey("Helper_Characters_Slide") == false)
        {
            helperFingerCharacterSlide.SetActive(true);
        }
    }
}
