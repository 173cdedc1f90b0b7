using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test plays in a scene of its own, built by the example's code, with its profiles in a folder of its own.
public abstract class GameTest : IDisposable
{
    protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "dragoncave-" + Guid.NewGuid());
    protected Session session;

    protected GameTest()
    {
        Application.persistentDataPath = dataFolder;
    }

    protected void Open(string scene)
    {
        session = new Session(scene);
    }

    protected static GameObject Find(string path)
    {
        return Session.Find(path);
    }

    protected static string TextOf(string path)
    {
        return Find(path).GetComponent<SpriteText>().Text;
    }

    public void Dispose()
    {
        if (Directory.Exists(dataFolder))
            Directory.Delete(dataFolder, true);
    }
}
