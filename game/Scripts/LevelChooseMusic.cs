/*
 * Records which season the level-choose screen has selected and cross-fades one AudioSource,
 * Sound1, to that season's clip or to the menu clip. The SeasonXbool methods only store the choice
 * as flags, a name in strChecker and a clip in savedClip. The Fade methods then start a coroutine
 * that fades Sound1 to silence, plays a clip and ramps it back to full volume. A selection call
 * has to come before FadeOutNextSeason or FadeOutPreviousSeason, since with no flag set they start
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelChooseMusic : MonoBehaviour {

    public AudioSource Sound1;
    public AudioClip _MenuMusic;
    public AudioClip _S01Music;
    public AudioClip _S02Music;
    public AudioClip _S03Music;
    public AudioClip _S04Music;

    /// <summary>
    /// At most one of these flags is true, because each selection method sets its own flag and
    /// clears the other four.
    /// </summary>
    private bool SeasonMenu;
    private bool Season1;
    private bool Season2;
    private bool Season3;
    private bool Season4;

    /// <summary>
    /// Name of the latest selection. Each fade compares it, after its fade-out, with the name it
    /// was started with.
    /// </summary>
    private string strChecker;
    public AudioClip clpChecker;
    /// <summary>
    /// Clip of the latest selection. It is played instead of the requested clip when the selection
    /// changed during a fade.
    /// </summary>
    public AudioClip savedClip;

    /// <summary>
    /// Frame counter shared by the fade-out and fade-in loops, so a whole fade runs at most 50
    /// frames before the volume is forced.
    /// </summary>
    private int checkTime;

    private string seasonChecker;

    public static LevelChooseMusic Instance = null;
    void Awake()
    {
        Instance = this;
    }

    public  void Season1bool()
    {
        Season1 = true;
        Season2 = false;
        Season3 = false;
        Season4 = false;
        SeasonMenu = false;
        strChecker = "Season1";
        stringChecker(strChecker);
        clipChecker(_S01Music);
    }

    public void Season2bool()
    {
        Season1 = false;
        Season2 = true;
        Season3 = false;
        Season4 = false;
        SeasonMenu = false;
        strChecker = "Season2";
        stringChecker(strChecker);
        clipChecker(_S02Music);
    }

    public void Season3bool()
    {
        Season1 = false;
        Season2 = false;
        Season3 = true;
        Season4 = false;
        SeasonMenu = false;
        strChecker = "Season3";
        stringChecker(strChecker);
        clipChecker(_S03Music);
    }

    public void Season4bool()
    {
        Season1 = false;
        Season2 = false;
        Season3 = false;
        Season4 = true;
        SeasonMenu = false;
        strChecker = "Season4";
        stringChecker(strChecker);
        clipChecker(_S04Music);
    }

    public void SeasonMenubool()
    {
        Season1 = false;
        Season2 = false;
        Season3 = false;
        Season4 = false;
        SeasonMenu = true;
        strChecker = "SeasonMenu";
        stringChecker(strChecker);
        clipChecker(_MenuMusic);
    }

    void stringChecker(string strChecker)
    {
    }

    public void clipChecker(AudioClip clpChecker)
    {
        savedClip = clpChecker;
    }

    public void debugcheck()
    {
    }

    public void FadeOutNextSeason()
    {
        // The menu flag is tested first, so it takes precedence over any season flag.
        if (SeasonMenu == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _MenuMusic, strChecker));
        }
        else if (Season1 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S01Music, strChecker));
        }
        else if (Season2 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S02Music, strChecker));
        }
        else if (Season3 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S03Music, strChecker));
        }
        else if (Season4 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S04Music, strChecker));
        }
    }

    public void FadeOutPreviousSeason()
    {
        // There is no menu case, so while the menu is selected this starts nothing.
        if (Season1 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S01Music, strChecker));
        }
        else if (Season2 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S02Music, strChecker));
        }
        else if (Season3 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S03Music, strChecker));
        }
        else if (Season4 == true)
        {
            StartCoroutine(FadeOut(Sound1, 0.5f, _S04Music, strChecker));
        }
    }

    public void FadeInExitLevelChoose()
    {
        // Always asks for the menu clip, whatever flag is set, though savedClip is still played if
        // the selection changes during the fade.
        StartCoroutine(FadeOut(Sound1, 0.5f, _MenuMusic, strChecker));
    }

    IEnumerator FadeOut(AudioSource audioSource, float FadeTime, AudioClip audioClipNext, string seasonChecker)
    {
        // With startVolume 1, FadeTime 0.5 and a 0.02 s frame, each frame lowers the volume by
        // 0.04, reaching 0 after 25 frames. A source already at 0 skips the loop.
        float startVolume = audioSource.volume;
        checkTime = 0;
       while (audioSource.volume > 0 && checkTime < 50)
        {
            audioSource.volume -= startVolume * Time.deltaTime / FadeTime;
            checkTime++;

            yield return null;
        }
        // Clears any overshoot below zero, or the rest of a fade that the 50-frame cap cut short.
        audioSource.volume = 0;
        audioSource.Stop();
        stringChecker(strChecker);
        // seasonChecker holds strChecker as it was when the coroutine started, so a selection made
        // during the fade-out makes the two differ.
        if (seasonChecker == strChecker)
        {
            startVolume = 0.1f;
            audioSource.clip = audioClipNext;
            audioSource.Play();
            // The ramp starts at 0 and adds 0.1 × deltaTime / 0.05 per frame, which is 0.04 at
            // 0.02 s, so it needs about 25 frames. If the shared cap stops the ramp first, the
            // volume is set to 1 anyway.
            while (audioSource.volume < 1 && checkTime < 50)
            {
                audioSource.volume += startVolume * Time.deltaTime / 0.05f;
                checkTime++;
                yield return null;
            }
            audioSource.volume = 1f;
        }
        else
        {
            // A newer selection won, so its clip from savedClip is played instead of
            // audioClipNext.
            clipChecker(savedClip);
            startVolume = 0.1f;
            audioSource.clip = savedClip;
            audioSource.Play();
            while (audioSource.volume < 1 && checkTime < 50)
            {
                audioSource.volume += startVolume * Time.deltaTime / 0.05f;
                checkTime++;
                yield return null;
            }
            audioSource.volume = 1f;
        }
    }

}
