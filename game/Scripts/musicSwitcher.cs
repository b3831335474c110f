/*
 * Holds the game's two sound outputs, a voices AudioSource for effects and a GameObject carrying
 * the music, and lets other scripts such as the ad handler switch them on or off. Each named
 * effect method plays its clip once on the voices source through PlayVoice. Instance is set in
 * Awake, so calls through it work only after this object has woken.
 */
using UnityEngine;
using UnityEngine.UI;

public class musicSwitcher : MonoBehaviour {

    public AudioSource audioSourceVoices;
    public GameObject audioSourceMusic;

    // Sound effects played once on the voices AudioSource by the messages of the same name.
    public AudioClip clipAudioGunShot;
    public AudioClip clipAudioRifleShot;
    public AudioClip clipAudioShotgunShot;
    public AudioClip clipAudioMinigunShot;
    public AudioClip clipAudioHowitzerStart;
    public AudioClip clipAudioHowitzerBoom;
    public AudioClip clipAudioShotgunShot_Tulsgorn;
    public AudioClip clipAudioShotgunShot_PirateBoss;
    public AudioClip clipAudioShotgunShot_Pirate;
    public AudioClip clipAudioMelee_Tulsgorn;
    public AudioClip clipAudioHitScream_Enemy;
    public AudioClip clipAudioHitScream_EnemyTulsgorn;
    public AudioClip clipAudioHitScream_EnemyPirate;
    public AudioClip clipAudioHitScream_EnemyPirateBoss;
    public AudioClip clipDynamiteSound;

    public static musicSwitcher Instance = null;
    void Awake()
    {
        Instance = this;
    }

    public void StopVoices()
    {
        // Disables the component instead of stopping a clip, so PlayVoice makes no sound until
        // PlayVoices enables it again.
        audioSourceVoices.enabled = false;
    }

    public void StopMusic()
    {
        // Deactivates the whole music object, so every component on it stops together.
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

    void PlayVoice(AudioClip clip)
    {
        // PlayOneShot layers the clip over whatever the source is already playing, so rapid shots
        // overlap instead of cutting each other off.
        audioSourceVoices.PlayOneShot(clip);
    }

    public void AudioGunShot() { PlayVoice(clipAudioGunShot); }
    public void AudioRifleShot() { PlayVoice(clipAudioRifleShot); }
    public void AudioShotgunShot() { PlayVoice(clipAudioShotgunShot); }
    public void AudioMinigunShot() { PlayVoice(clipAudioMinigunShot); }
    public void AudioHowitzerStart() { PlayVoice(clipAudioHowitzerStart); }
    public void AudioHowitzerBoom() { PlayVoice(clipAudioHowitzerBoom); }
    public void AudioShotgunShot_Tulsgorn() { PlayVoice(clipAudioShotgunShot_Tulsgorn); }
    public void AudioShotgunShot_PirateBoss() { PlayVoice(clipAudioShotgunShot_PirateBoss); }
    public void AudioShotgunShot_Pirate() { PlayVoice(clipAudioShotgunShot_Pirate); }
    public void AudioMelee_Tulsgorn() { PlayVoice(clipAudioMelee_Tulsgorn); }
    public void AudioHitScream_Enemy() { PlayVoice(clipAudioHitScream_Enemy); }
    public void AudioHitScream_EnemyTulsgorn() { PlayVoice(clipAudioHitScream_EnemyTulsgorn); }
    public void AudioHitScream_EnemyPirate() { PlayVoice(clipAudioHitScream_EnemyPirate); }
    public void AudioHitScream_EnemyPirateBoss() { PlayVoice(clipAudioHitScream_EnemyPirateBoss); }
    public void DynamiteSound() { PlayVoice(clipDynamiteSound); }

}
