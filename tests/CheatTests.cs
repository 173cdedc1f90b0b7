using System.IO;
using UnityEngine;
using Xunit;

public class CheatTests : GameTest
{
    [Fact]
    public void CheatKeysAddMoneyAndEssencesAndUnlockEverything()
    {
        Open("Cave");

        session.Do("key F2");
        session.Do("key F4");
        session.Do("key F1");

        // After the three keys, money ends 100 above its starting 300.
        Assert.Equal(400, Managers.Player.Money);
        Assert.Equal(10, Managers.Player.Essences);
        Assert.True(Managers.Player.IsDragonEnabled(CHAPTER_DRAGON_ORDER.THIRD));
        Assert.True(Managers.Player.GnomeEnabled);
        Assert.True(Managers.Player.ShopEnabled);
    }

    [Fact]
    public void F6ShowsTheEditedLanguagesXml()
    {
        // The languages file is copied into the test's own folder and dataPath is pointed there,
        // so rewriting it leaves the shipped copy alone. Dispose sets dataPath back.
        string dataPath = Path.Combine(dataFolder, "Assets");
        Directory.CreateDirectory(Path.Combine(dataPath, "Localization"));
        string file = Path.Combine(dataPath, "Localization", "Languages.xml");
        File.Copy(Path.Combine(Application.dataPath, "Localization", "Languages.xml"), file);
        Application.dataPath = dataPath;
        Open("Cave");
        Assert.Equal("Food", TextOf("FoodLabel/Text"));

        File.WriteAllText(file, File.ReadAllText(file).Replace(">Food<", ">Meat<"));
        session.Do("key F6");

        Assert.Equal("Meat", TextOf("FoodLabel/Text"));
    }
}
