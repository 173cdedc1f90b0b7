using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the scene's Save and Load GUI buttons in the Cave scene, with dataPath pointed at the
/// test's folder, where SaveData.xml is written and read back.
/// </summary>
public class SaveLoadXMLTests : GameTest
{
    [Fact]
    public void SaveWritesEveryObjectAndLoadReadsThemBack()
    {
        Application.dataPath = dataFolder;
        Directory.CreateDirectory(dataFolder);
        Open("Cave");
        // The scene's object count, taken before saving, must match the item count that the load
        // writes to the log.
        int objects = ((GameObject[])Object.FindObjectsOfType(typeof(GameObject))).Length;

        session.Do("gui Save");
        string saved = File.ReadAllText(Path.Combine(dataFolder, "SaveData.xml"));
        Assert.Contains("<Name>Managers</Name>", saved);
        Assert.Contains("<Name>MoneyTopPanel</Name>", saved);

        session.Do("gui Load");
        Assert.Contains("File Read with item count: " + objects, Engine.log);
    }

    [Fact]
    public void LoadWithoutASaveSaysSo()
    {
        Application.dataPath = dataFolder;
        Open("Cave");

        session.Do("gui Load");

        // With no SaveData.xml in the empty folder, Load only logs that the file does not exist.
        Assert.Contains(Engine.log, line => line.StartsWith("Files does not exist: "));
    }
}
