/*
 * Holds each chapter's progress in five parallel four-slot arrays. Clear resets them on Awake, and
 * the accessors read them with one-based chapter numbers. The singleton is found in the scene on
 * first access, and SaveGameManager fetches GameDataSaver from this same object.
 */
using UnityEngine;

/// The player's progress in the caves of the four chapters, as GameDataSaver loads it.
public class SaveDataContainer : MonoBehaviour
{
    private static SaveDataContainer instance = null;

    public static SaveDataContainer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(SaveDataContainer)) as SaveDataContainer;
                if (instance == null)
                {
                    Debug.LogError("No SaveDataContainer found!");
                }
            }

            return instance;
        }
    }

    // per chapter, from 1 to 4
    private bool[] isInCave;
    private float[] progressInCave;
    private int[] daysElapsedInCave;
    private bool[] caveFinished;
    private int[] daysToFinishCave;
    // the last chapter opened
    private int lastCave;

    private void Awake()
    {
        Clear();
    }

    public void Clear()
    {
        isInCave = new bool[4];
        progressInCave = new float[4];
        daysElapsedInCave = new int[4];
        caveFinished = new bool[4];
        daysToFinishCave = new int[4];
        lastCave = 0;
    }

    /// <summary>
    /// Chapter 1 reads slot 0 and chapter 4 reads slot 3; a chapter of 0 or 5 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public bool IsInCave(int chapterIndex) { return isInCave[chapterIndex - 1]; }
    public float ProgressInCave(int chapterIndex) { return progressInCave[chapterIndex - 1]; }
    public int DaysElapsedInCave(int chapterIndex) { return daysElapsedInCave[chapterIndex - 1]; }
    public bool CaveFinished(int chapterIndex) { return caveFinished[chapterIndex - 1]; }
    public int DaysToFinishCave(int chapterIndex) { return daysToFinishCave[chapterIndex - 1]; }

    public int LastCave { get { return lastCave; } }
    public bool InCave1 { get { return IsInCave(1); } }
}
