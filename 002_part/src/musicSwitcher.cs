using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Voices are muted by disabling the AudioSource component, music by deactivating its whole
/// GameObject.
/// </summary>
public class musicSwitcher : MonoBehaviour {

    public AudioSource audioSourceVoices;
    public GameObject audioSourceMusic;

    public static musicSwitcher Instance = null;
    void Awake()
    {
        Instance = this;
    }

    public void StopVoices()
    {
        audioSourceVoices.enabled = false;
    }

    public void StopMusic()
    {
        audioSourceMusic.SetActive(false);
    }

    public void PlayVoices()
    {
        audioSourceVoices.enabled = true;
    }

    public void PlayMusic()
    {
        audioSourceMusic.SetActive(true);
    }

}
