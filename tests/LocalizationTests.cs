using System.IO;
using UnityEngine;
using Xunit;

public class LocalizationTests : GameTest
{
    // A LocalizedString put into the open scene, on an object with a text of its own.
    private static T Localized<T>(string key) where T : Component
    {
        // The text component sits on a child object with a MeshRenderer, and one Engine.Frame lets
        // the LocalizedString act before the text is read.
        GameObject go = new GameObject("Localized");
        T text = (T)new GameObject("Text").AddComponent(typeof(T));
        text.transform.parent = go.transform;
        text.gameObject.AddComponent(typeof(MeshRenderer));
        ((LocalizedString)go.AddComponent(typeof(LocalizedString))).key = key;
        Engine.Frame();
        return text;
    }

    [Fact]
    public void LocalizedStringShowsTheValueOfItsKeyFromLanguagesXml()
    {
        Open("MainMenu");

        Assert.Equal("Cave of", TextOf("Title/Text"));
        Assert.Equal("Food", Localized<TextMesh>("food").text);
    }

    [Fact]
    public void AnUnknownKeyOrAMissingFileGivesLocalizationNotFound()
    {
        Open("MainMenu");
        Assert.Equal("Localization not found.", Localized<SpriteText>("nope").Text);

        // Pointing dataPath at the test folder, which holds no Localization folder, leaves no
        // Languages.xml to find.
        Application.dataPath = dataFolder;
        Open("MainMenu");

        Assert.Equal("Localization not found.", TextOf("Title/Text"));
        Assert.Contains(Engine.log, line => line.StartsWith("Language file could not be found"));
    }

    [Fact]
    public void APoolWrittenByCreateXMLIsReadBackWithTheLookOfItsTexts()
    {
        LanguageDataPool pool = new LanguageDataPool();
        LanguageDataPool.Item item = new LanguageDataPool.Item();
        item.key = "title";
        item.value = "Dragon cave";
        item.fontSize = "2.5";
        item.maxWidth = "10";
        item.xOffset = 1f;
        pool.items.Add(item);
        LanguageDataPool.Item hidden = new LanguageDataPool.Item();
        hidden.key = "hidden";
        hidden.hidden = true;
        pool.items.Add(hidden);
        Directory.CreateDirectory(Path.Combine(dataFolder, "Localization"));
        new XMLSerializer(Path.Combine(dataFolder, "Localization"), "Languages.xml").CreateXML(pool);
        // dataPath points at the test folder, so the scene reads this pool instead of the shipped
        // file.
        Application.dataPath = dataFolder;
        Open("MainMenu");

        SpriteText text = Localized<SpriteText>("title");
        Assert.Equal("Dragon cave", text.Text);
        Assert.Equal("2.5", text.characterSize);
        Assert.Equal("10", text.maxWidth);
        // The item leaves character spacing unset, so the text's spacing stays null.
        Assert.Null(text.CharacterSpacing);
        Assert.Equal(1f, text.transform.localPosition.x);
        // An item marked hidden turns off its text's renderer.
        Assert.False(Localized<SpriteText>("hidden").GetComponent<MeshRenderer>().enabled);
    }
}
