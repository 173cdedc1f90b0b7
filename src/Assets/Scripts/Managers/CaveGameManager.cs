using System.Collections;
using UnityEngine;

/// The cave's day and night.
public class CaveGameManager : MonoBehaviour
{
    private static CaveGameManager instance = null;

    public static CaveGameManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(CaveGameManager)) as CaveGameManager;
            if (instance == null)
            {
                Debug.LogError("No CaveGameManager found!");
            }
        }

        return instance;
    }

    // the cave starts with a day of dayLength seconds, then a night of nightLength seconds, over and over
    public float dayLength = 60f;
    public float nightLength = 30f;

    public delegate void DayNightHandler();
    public event DayNightHandler DayStarted;
    public event DayNightHandler NightStarted;

    private IEnumerator Start()
    {
        yield return 0;	// to make sure that all start methods has been over called

        while (true)
        {
            if (DayStarted != null)
                DayStarted();
            yield return new WaitForSeconds(dayLength);

            if (NightStarted != null)
                NightStarted();
            yield return new WaitForSeconds(nightLength);
        }
    }
}
