/*
 * Finds the scene's AudioMMManager on the first GetInstance call and caches it. While none is
 * found, each call logs an error and returns null. showBoard is assigned in the inspector.
 */
using UnityEngine;

/// The main menu's sounds.
public class AudioMMManager : MonoBehaviour
{
    private static AudioMMManager instance = null;

    public static AudioMMManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(AudioMMManager)) as AudioMMManager;
            if (instance == null)
            {
                Debug.LogError("No AudioMMManager found!");
            }
        }

        return instance;
    }

    public AudioSource showBoard;
}
