using UnityEngine;

/// <summary>
/// A \c MonoBehaviour that handles the game's soundtrack and all the sound effects that might be played by other
/// \c MonoBehaviours
/// </summary>
public class AudioManager : MonoBehaviour
{
    //Commonly used audiosources
    public AudioSource buttonClick;
    public AudioSource buttonHover;
    public AudioSource cash;
    public AudioSource deny;
    public AudioSource showBoard;
    public AudioSource fire;
    public AudioSource heroWave;
    public AudioSource food;
    public AudioSource questDone;
    public AudioSource[] gemGathered;
    public AudioSource dayFinishes;
    public AudioSource nightFall;
    public AudioSource sunrise;
    public AudioSource lightning;
    public AudioSource productSold;
    public AudioSource gemInserted;
    public AudioSource gemBack;
    public AudioSource essenceTaken;
    public AudioSource dugh;

    //Music player and setting
    public AudioSource music;
    public AudioClip[] musics;

    /// <summary>
    /// A boolean that determines if the music play order must be random, or in the order they're written in the
    /// \c musics array.
    /// </summary>
    public bool randomMusicOrder;
    public bool playAtStart = true;

    private bool playing;


    /// <summary>
    /// Gets the \c AudioSource assigned to the \c buttonClick field.
    /// </summary>
    public AudioSource ButtonClick { get { return buttonClick; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c buttonHover field.
    /// </summary>
    public AudioSource ButtonHover { get { return buttonHover; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c cash field.
    /// </summary>
    public AudioSource Cash { get { return cash; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c deny field.
    /// </summary>
    public AudioSource Deny { get { return deny; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c showBoard field.
    /// </summary>
    public AudioSource ShowBoard { get { return showBoard; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c fire field.
    /// </summary>
    public AudioSource Fire { get { return fire; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c heroWave field.
    /// </summary>
    public AudioSource HeroWave { get { return heroWave; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c food field.
    /// </summary>
    public AudioSource Food { get { return food; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c questDone field.
    /// </summary>
    public AudioSource QuestDone { get { return questDone; } }
    /// <summary>
    /// Gets a randomly picked \c AudioSource from the ones assigned to the \c gemGathered array.
    /// </summary>
    public AudioSource GemGathered
    {
        get
        {
            // Random.Range with ints excludes the upper bound, so this picks 0 to Length-1. The
            // array needs at least one entry, or the indexing throws.
            int random = Random.Range(0, gemGathered.Length);
            return gemGathered[random];
        }
    }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c dayFinishes field.
    /// </summary>
    public AudioSource DayFinishes { get { return dayFinishes; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c nightFall field.
    /// </summary>
    public AudioSource NightFall { get { return nightFall; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c sunrise field.
    /// </summary>
    public AudioSource Sunrise { get { return sunrise; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c lightning field.
    /// </summary>
    public AudioSource Lightning { get { return lightning; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c productSold field.
    /// </summary>
    public AudioSource ProductSold { get { return productSold; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c gemInserted field.
    /// </summary>
    public AudioSource GemInserted { get { return gemInserted; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c gemBack field.
    /// </summary>
    public AudioSource GemBack { get { return gemBack; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c essenceTaken field.
    /// </summary>
    public AudioSource EssenceTaken { get { return essenceTaken; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c dugh field.
    /// </summary>
    public AudioSource Dugh { get { return dugh; } }
    /// <summary>
    /// Gets the \c AudioSource assigned to the \c music field.
    /// </summary>
    public AudioSource Music { get { return music; } }

    /// <summary>
    /// Starting at -1 makes the first sequential pick index 0.
    /// </summary>
    private int actualMusicIndex = -1;

    /// <summary>
    /// A \c MonoBehaviour's callback that sets the master volume and, if \c playAtStart is true, starts the
    /// soundtrack playing.
    /// </summary>
    private void Start()
    {
        // Master volume is applied globally through the listener, so it affects every AudioSource,
        // not just the music.
        AudioListener.volume = Settings.Instance.MasterVolume;
        if (playAtStart)
        {
            StartPlayingMusic();
        }
    }


    public void StartPlayingMusic()
    {
        playing = true;
        StartCoroutine(StartPlayingMusicCoroutine());
    }

    private System.Collections.IEnumerator StartPlayingMusicCoroutine()
    {
        while (playing)
        {
            // musics must have at least one clip, or the index lookup throws.
            actualMusicIndex = GetNextMusicIndex();
            Music.clip = musics[actualMusicIndex];
            Music.Play();
            // The loop waits a full clip length before checking playing again. After StopMusic,
            // the coroutine ends only when that wait finishes, and Music.Stop silences it in the
            // meantime.
            yield return new WaitForSeconds(Music.clip.length);
        }
    }

    public void StopMusic()
    {
        playing = false;
        Music.Stop();
    }

    private int GetNextMusicIndex()
    {
        if (randomMusicOrder)
        {
            // Random order can pick the same track twice in a row.
            return Random.Range(0, musics.Length);
        }
        else
        {
            // Sequential order wraps around. With 3 tracks it plays 0, 1, 2, 0, and so on.
            int next = actualMusicIndex + 1;
            if (next >= musics.Length)
            {
                next = 0;
            }
            return next;
        }
    }
}
