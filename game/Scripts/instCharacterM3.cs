/*
 * Picks one playable character from saved preference keys, shows it after a short teleport effect,
 * removes the other character objects, and then plays that character's idle sounds at random
 * intervals. Start launches two coroutines side by side: WaitOneSec turns on the particle at 0.25
 * seconds and calls Insta_Char at 0.75 seconds, which activates the chosen object and sets its
 * matching private flag. Char_Sounds waits 1 second before reading those flags, so it depends on
 * Insta_Char having run first. The owl and ghost choices also remove the jump button.
 */
using UnityEngine;
using System.Collections;

public class instCharacterM3 : MonoBehaviour
{
    /// <summary>
    /// Particle object that WaitOneSec switches on before the character appears; this script only
    /// ever activates it.
    /// </summary>
    public GameObject teleportParticle;

    /// <summary>
    /// Scene objects for each selectable character; Insta_Char activates the chosen one and
    /// destroys the others, so after 0.75 seconds only one of these references still points at a
    /// live object.
    /// </summary>
    public GameObject character_mazer;
    public GameObject character_mazey;
    public GameObject character_owl;
    public GameObject character_fox;
    public GameObject character_dog;
    public GameObject character_monster1;
    public GameObject character_monster2;
    public GameObject character_monster3;
    public GameObject character_monster4;
    public GameObject character_monster5;
    public GameObject character_monster6;
    public GameObject character_monster7;
    public GameObject character_monster8;
    public GameObject character_monster9;
    public GameObject character_ghost;

    /// <summary>
    /// Selection flags, all false until Insta_Char sets exactly one of them; Char_Sounds reads them
    /// once to choose which clip array to loop over.
    /// </summary>
    private bool _character_mazer;
    private bool _character_mazey;
    private bool _character_owl;
    private bool _character_fox;
    private bool _character_dog;
    private bool _character_monster1;
    private bool _character_monster2;
    private bool _character_monster3;
    private bool _character_monster4;
    private bool _character_monster5;
    private bool _character_monster6;
    private bool _character_monster7;
    private bool _character_monster8;
    private bool _character_monster9;
    private bool _character_ghost;

    /// <summary>
    /// Destroyed only when the owl or ghost is chosen; with any other character it stays in the
    /// scene.
    /// </summary>
    public GameObject jump_button;

    /// <summary>
    /// Clip pools, one per character, paired with the flags inside Char_Sounds; the chosen
    /// character's array needs at least one clip, because an empty array gives index 0 and the
    /// lookup fails.
    /// </summary>
    public AudioClip[] clipsMaze;
    public AudioClip[] clipsMazey;
    public AudioClip[] clipsOwl;
    public AudioClip[] clipsFox;
    public AudioClip[] clipsDog;
    public AudioClip[] clipsMonster1;
    public AudioClip[] clipsMonster2;
    /// <summary>
    /// Monster3 draws from this chicken array and monster4 from the goat array below, not from
    /// arrays named after their numbers.
    /// </summary>
    public AudioClip[] clipsChicken;
    public AudioClip[] clipsGoat;
    public AudioClip[] clipsMonster5;
    public AudioClip[] clipsMonster6;
    public AudioClip[] clipsMonster7;
    public AudioClip[] clipsMonster8;
    public AudioClip[] clipsMonster9;
    public AudioClip[] clipsGhost;

    /// <summary>
    /// Public, but Start overwrites it with the AudioSource on this same GameObject, so an
    /// inspector assignment does not survive Start.
    /// </summary>
    public AudioSource charAudioSource;

    /// <summary>
    /// Random clip index shared by every branch of Char_Sounds and reassigned right before each
    /// use.
    /// </summary>
    private int clipIndex;
    private bool playAudio;

    void Start()
    {
        // Must be set before Char_Sounds first touches the source, which happens no earlier than 9
        // seconds in: 1 second of delay plus the shortest random wait of 8.
        charAudioSource = GetComponent<AudioSource>();
        // Runs alongside Char_Sounds rather than before it; the only ordering between the two
        // comes from their delays.
        StartCoroutine(WaitOneSec());

        playAudio = true;
        // Started in the same frame as WaitOneSec; its 1 second delay is what lets it see the
        // selection made at 0.75 seconds.
        StartCoroutine(Char_Sounds());
    }

    /// <summary>
    /// Timeline from Start: particle on at 0.25 seconds, character chosen at 0.75 seconds.
    /// </summary>
    IEnumerator WaitOneSec()
    {
        yield return new WaitForSeconds(.25f);
        teleportParticle.SetActive(true);
        yield return new WaitForSeconds(.5f);
        // Insta_Char is private and called only here, so selection happens once per component.
        Insta_Char();
    }

    /// <summary>
    /// Plays an idle sound for the chosen character at random intervals. The ifs are not chained
    /// with else, but because Insta_Char sets only one flag, at most one loop runs; it makes 1000
    /// passes and then the coroutine ends.
    /// </summary>
    IEnumerator Char_Sounds()
    {
        // Waits past the 0.75 second selection point; with no flag set yet, every if would be
        // skipped and the coroutine would finish at once.
        yield return new WaitForSeconds(1f);

        if (_character_mazer)
        {
            // 1000 passes at 8 to 11 seconds each keep the sounds going for roughly 8000 to 11000
            // seconds, about 2.2 to 3.1 hours, before stopping.
            for (int i = 0; i < 1000; i++)
            {
                // Random.Range with int arguments excludes the upper bound, so the wait is a whole
                // number from 8 to 11 seconds, never 12.
                yield return new WaitForSeconds(Random.Range(8, 12));

                // A pass that lands while the source is still playing is skipped rather than
                // retried, so the gap between sounds can be longer than 11 seconds.
                if (!charAudioSource.isPlaying)
                {
                    // The int overload again excludes the maximum, so with three clips the index
                    // is 0, 1 or 2.
                    clipIndex = Random.Range(0, clipsMaze.Length);
                    // PlayOneShot at full volume plays the clip without replacing the source's
                    // assigned clip.
                    charAudioSource.PlayOneShot(clipsMaze[clipIndex], 1.0f);
                }
            }
        }
        
        // Same pattern as the block above with the chosen character's own clip array; every block
        // below repeats it.
        if (_character_mazey)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMazey.Length);
                    charAudioSource.PlayOneShot(clipsMazey[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_owl)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsOwl.Length);
                    charAudioSource.PlayOneShot(clipsOwl[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_fox)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsFox.Length);
                    charAudioSource.PlayOneShot(clipsFox[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_dog)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsDog.Length);
                    charAudioSource.PlayOneShot(clipsDog[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster1)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMonster1.Length);
                    charAudioSource.PlayOneShot(clipsMonster1[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster2)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMonster2.Length);
                    charAudioSource.PlayOneShot(clipsMonster2[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster3)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    // Monster3 plays the chicken clips.
                    clipIndex = Random.Range(0, clipsChicken.Length);
                    charAudioSource.PlayOneShot(clipsChicken[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster4)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    // Monster4 plays the goat clips.
                    clipIndex = Random.Range(0, clipsGoat.Length);
                    charAudioSource.PlayOneShot(clipsGoat[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster5)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMonster5.Length);
                    charAudioSource.PlayOneShot(clipsMonster5[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster6)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMonster6.Length);
                    charAudioSource.PlayOneShot(clipsMonster6[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster7)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMonster7.Length);
                    charAudioSource.PlayOneShot(clipsMonster7[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster8)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMonster8.Length);
                    charAudioSource.PlayOneShot(clipsMonster8[clipIndex], 1.0f);
                }
            }
        }
        
        if (_character_monster9)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsMonster9.Length);
                    charAudioSource.PlayOneShot(clipsMonster9[clipIndex], 1.0f);
                }
            }
        }
        
        // Every Insta_Char branch, the default included, sets one flag, so once selection has
        // happened exactly one of these blocks runs.
        if (_character_ghost)
        {
            for (int i = 0; i < 1000; i++)
            {
                yield return new WaitForSeconds(Random.Range(8, 12));

                if (!charAudioSource.isPlaying)
                {
                    clipIndex = Random.Range(0, clipsGhost.Length);
                    charAudioSource.PlayOneShot(clipsGhost[clipIndex], 1.0f);
                }
            }
        }
    }

    /// <summary>
    /// Selects the character by checking preference keys in a fixed priority order: mazer, mazey,
    /// owl, fox, dog, monsters 1 to 9, then ghost. Only whether a key exists is tested, not its
    /// value, and the first key found wins, so when several keys are saved the earlier one in this
    /// order takes effect. With no key at all, the final branch falls back to mazer.
    /// </summary>
    void Insta_Char()
    {
        // Example: if both Play_Mazer and Play_Ghost exist, this branch runs and the ghost object
        // is destroyed.
        if (PlayerPrefs.HasKey("Play_Mazer"))
        {
            // Each branch activates the object and sets its flag together, keeping the visible
            // character and the sound set in step.
            character_mazer.SetActive(true);
            _character_mazer = true;
            // Destroy takes effect at the end of the frame; the chosen character is the only one
            // left out of this list.
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Mazey"))
        {
            // Same shape as the mazer branch, with mazer destroyed and mazey kept.
            character_mazey.SetActive(true);
            _character_mazey = true;
            Destroy(character_owl);
            Destroy(character_mazer);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
        }
        else if (PlayerPrefs.HasKey("Play_Owl"))
        {
            // Owl branch: the owl stays and every other character is destroyed.
            character_owl.SetActive(true);
            _character_owl = true;
            // Owl is one of the two choices, with the ghost, that also destroy the jump button.
            Destroy(jump_button);
            Destroy(character_mazer);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Fox"))
        {
            // Fox branch: the jump button stays, as in every branch except owl and ghost.
            character_fox.SetActive(true);
            _character_fox = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Dog"))
        {
            character_dog.SetActive(true);
            _character_dog = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster1"))
        {
            character_monster1.SetActive(true);
            _character_monster1 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster2"))
        {
            character_monster2.SetActive(true);
            _character_monster2 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster3"))
        {
            // Choosing monster3 here is what later routes Char_Sounds to the chicken clips.
            character_monster3.SetActive(true);
            _character_monster3 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster4"))
        {
            // Choosing monster4 here is what later routes Char_Sounds to the goat clips.
            character_monster4.SetActive(true);
            _character_monster4 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster5"))
        {
            character_monster5.SetActive(true);
            _character_monster5 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster6"))
        {
            character_monster6.SetActive(true);
            _character_monster6 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster7"))
        {
            character_monster7.SetActive(true);
            _character_monster7 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster8"))
        {
            character_monster8.SetActive(true);
            _character_monster8 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Monster9"))
        {
            // Monster9 is the last monster checked; a saved key for any earlier character takes
            // priority over it.
            character_monster9.SetActive(true);
            _character_monster9 = true;
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
        else if (PlayerPrefs.HasKey("Play_Ghost"))
        {
            // Ghost is checked after every other key, so any other saved key takes priority over
            // it.
            character_ghost.SetActive(true);
            _character_ghost = true;
            // Like the owl branch, this removes the jump button.
            Destroy(jump_button);
            Destroy(character_mazer);
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_mazey);
        }
        else
        {
            // Fallback when no key has been saved: identical to the Play_Mazer branch, so the
            // mazer is shown and its sounds play.
            character_mazer.SetActive(true);
            _character_mazer = true;
            Destroy(character_owl);
            Destroy(character_fox);
            Destroy(character_dog);
            Destroy(character_monster1);
            Destroy(character_monster2);
            Destroy(character_monster3);
            Destroy(character_monster4);
            Destroy(character_monster5);
            Destroy(character_monster6);
            Destroy(character_monster7);
            Destroy(character_monster8);
            Destroy(character_monster9);
            Destroy(character_ghost);
            Destroy(character_mazey);
        }
    }
}
