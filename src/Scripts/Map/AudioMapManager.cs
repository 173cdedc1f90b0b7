/*
 * Plays the map's background music and exposes the map's click, hover and deny sound sources.
 * Start applies the master volume from Settings and, if playAtStart is set, starts a coroutine
 * that plays a clip, waits its length and picks the next, in order with wrap-around or at random.
 * StopMusic clears the flag and stops the source; the loop notices only after its current wait
 * ends.
 */
using UnityEngine;
using System.Collections;

public class AudioMapManager : MonoBehaviour
{
    private static AudioMapManager instance = null;

    public static AudioMapManager GetInstance()
    {
        // Nothing is created when the scene lacks one: an error is logged and null is returned.
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(AudioMapManager)) as AudioMapManager;
            if (instance == null)
            {
                Debug.LogError("No AudioMapManager found!");
            }
        }

        return instance;
    }

    #region atributes

    public AudioSource click;
    public AudioSource hover;
    public AudioSource deny;
    public AudioSource dairyChange;

    public AudioSource Music;
    public AudioClip[] musics;
	public bool randomMusicOrder;
	public  bool playAtStart = true;
	
    private bool playing;

    private int actualMusicIndex = -1;

    #endregion

	void Start(){
		AudioListener.volume = Settings.Instance.MasterVolume;
		if(playAtStart){
			StartPlayingMusic();
		}
	}

    #region music methods

    public void StartPlayingMusic()
    {
        playing = true;

        StartCoroutine(StartPlayingMusicCoroutine());
    }

    IEnumerator StartPlayingMusicCoroutine()
    {
        while (playing)
        {
            actualMusicIndex = GetNextMusicIndex();
            Music.clip = musics[actualMusicIndex];
            Music.Play();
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
            // The int upper bound is exclusive, so any clip can be picked, including the one that
            // just played.
            return Random.Range(0, musics.Length);
        }

        // actualMusicIndex starts at -1, so the first track is index 0; with three clips, index 2
        // wraps to 0.
        int retorno = actualMusicIndex + 1;
        if (retorno >= musics.Length)
            retorno = 0;
        return retorno;
    }
    #endregion

}
