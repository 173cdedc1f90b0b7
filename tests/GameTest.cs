using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test plays in a scene of its own, built by the example's code, with its profiles in a folder of its own.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a folder of its own.
    /// </summary>
    protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "dragoncave-" + Guid.NewGuid());
    protected Session session;
    private static readonly string shippedDataPath = Application.dataPath;

    // Without it the field could be set first in a Dispose, after a test moved Application.dataPath.
    static GameTest() { }

    protected GameTest()
    {
        // This is set before any scene opens, so profiles are written under the test's folder.
        Application.persistentDataPath = dataFolder;
    }

    // setUp runs on the built scene before its scripts start.
    protected void Open(string scene, Action setUp = null)
    {
        session = new Session(scene);
        if (setUp != null)
            setUp();
        // The short run lets the scripts start and play their first frames before the test acts.
        Engine.Run(0.15f);
    }

    // A save written by hand, as the README tells: <script><tier>.xml in the profile's folder.
    protected static void WriteSave(string profile, string script, string attributes)
    {
        SaveGameMaster.CreateProfile(profile);
        // For example, the script "SaveDataContainer" gives "SaveDataContainer0.xml", holding one
        // element that carries the given attributes.
        File.WriteAllText(Path.Combine(SaveGameMaster.GetProfileFolder(profile), script + "0.xml"), "<" + script + " " + attributes + " />");
    }

    protected static GameObject Find(string path)
    {
        return Session.Find(path);
    }

    protected static string TextOf(string path)
    {
        return Find(path).GetComponent<SpriteText>().Text;
    }

    // The info texts shown, oldest first.
    protected static List<string> InfoTexts()
    {
        List<string> texts = new List<string>();
        foreach (GameObject go in Engine.SceneObjects())
            if (go.name == "InfoText(Clone)")
                texts.Add(go.GetComponentInChildren<SpriteText>().Text);
        return texts;
    }

    public void Dispose()
    {
        // The scene and these statics last for the whole process, so each test puts back what it
        // may have changed.
        Application.dataPath = shippedDataPath;
        Settings.Instance.MasterVolume = 1f;
        if (Directory.Exists(dataFolder))
            Directory.Delete(dataFolder, true);
    }
}
