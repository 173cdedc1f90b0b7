// The scenes that the game's code names, built from its own scripts as Unity's scene files would hold them: inspector
// fields set, prefabs as blank placeholders that hold just what the scripts look for. The example and the tests use it.
using UnityEngine;

/// <summary>
/// Each scene is a method that builds the scene's objects from scratch and sets the fields their
/// scripts read. Engine keeps the methods by name and runs one when that scene opens.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Session's constructor calls this after Engine.Reset and before opening its first scene, so
    /// the three names can be opened from then on. Calling Engine.OpenScene with any other name
    /// finds no builder here.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Map", Map);
        Engine.AddScene("Cave", Cave);
    }

    #region main menu

    /// <summary>
    /// The player chooser's buttons name their handlers as plain strings. A method of
    /// PlayerChooserManager must keep the exact name used here, or its button stops reaching it,
    /// and the compiler gives no warning.
    /// </summary>
    private static void MainMenu()
    {
        Add<Languages>(Make("Languages", null));
        AudioMMManager audio = Add<AudioMMManager>(Make("AudioMM", null));
        audio.showBoard = Sound(audio.gameObject, "showBoard", 1f);
        Add<GameDataSaver>(Add<SaveDataContainer>(Make("SaveData", null)).gameObject);
        Add<GameDataSaver>(Add<AchievementManager>(Make("Achievements", null)).gameObject);

        LocalizedString title = Add<LocalizedString>(Make("Title", null));
        title.key = "cave";
        // The title's visible text is a child named Text under the object holding the
        // LocalizedString, not a component on that object itself.
        Text("Text", title.transform);

        PlayerChooserManager chooser = Add<PlayerChooserManager>(Make("PlayerChooserManager", null));
        chooser.nameLabel = Text("NameLabel", null);
        chooser.nameSetter = Make("NameSetter", null);
        // The name field is a child of NameSetter, so it belongs to that object's subtree together
        // with the setter.
        chooser.nameTextField = Add<UITextField>(Make("NameField", chooser.nameSetter.transform));

        chooser.playerChooser = Make("PlayerChooser", null);
        chooser.playerList = Add<UIScrollList>(Make("PlayerList", chooser.playerChooser.transform));
        Button("Play", chooser.playerChooser.transform, chooser, "PlayerChosenClicked");
        Button("Delete", chooser.playerChooser.transform, chooser, "DeletePlayerClicked");
        Button("Close", chooser.playerChooser.transform, chooser, "HidePlayerChooser");
        // The list item component is added to the object that Prefab returns, and that object is
        // what profileItemPrefab holds.
        chooser.profileItemPrefab = Prefab(Make("ProfileItem", null));
        Add<UIListItem>(chooser.profileItemPrefab);

        chooser.deleteDialog = Make("DeleteDialog", null);
        chooser.deleteDialogText = Text("Text", chooser.deleteDialog.transform);
        chooser.deleteDialogTextReversed = Text("TextReversed", chooser.deleteDialog.transform);
        Button("Yes", chooser.deleteDialog.transform, chooser, "DeletePlayerConfirmed");
        chooser.infoTextPrefab = InfoTextPrefab();

        // These two buttons and Start sit at the scene's root. Start is wired through Scripted, so
        // its click calls StartButton.OnClick.
        Button("ChangePlayer", null, chooser, "ShowPlayerChooser");
        Button("NewPlayer", null, chooser, "ShowNameSetter");
        Scripted<StartButton>("Start", null);
    }

    #endregion

    #region map

    /// <summary>
    /// The map has one save manager and one map manager, music that can pick from two clips, and a
    /// GUI manager. The GUI manager is linked to play and back buttons and to four chapters, each
    /// with its own replay button, cave button and progress displays.
    /// </summary>
    private static void Map()
    {
        Add<SaveGameManager>(Make("SaveGameManager", null));
        Add<GameDataSaver>(Add<SaveDataContainer>(Make("SaveData", null)).gameObject);
        Add<MapManager>(Make("MapManager", null));

        AudioMapManager audio = Add<AudioMapManager>(Make("AudioMap", null));
        audio.Music = Sound(audio.gameObject, "Music", 0f);
        audio.musics = new AudioClip[] { new AudioClip("Map theme 1", 30f), new AudioClip("Map theme 2", 40f) };

        GUIMapManager gui = Add<GUIMapManager>(Make("GUIMapManager", null));
        // These buttons get no script and an empty method name. GUIMapManager reaches them only
        // through its fields.
        gui.playButton = Button("PlayButton", null, null, "");
        gui.backButton = Button("BackButton", null, null, "");
        gui.caveButtons = Add<CaveButtons>(Make("CaveButtons", null));
        ReplayChapterButton[] replays = new ReplayChapterButton[4];
        GameObject[] caveButtons = new GameObject[4];
        // The loop runs i from 1 to 4, while the arrays are indexed from 0. So for i = 1 the
        // replay button goes to replays[0], but both progress scripts get chapterIndex 1.
        for (int i = 1; i <= 4; i++)
        {
            replays[i - 1] = Add<ReplayChapterButton>(Button("ReplayChapter" + i, null, null, "").gameObject);
            // The cave buttons are children of the CaveButtons object, and each one gets both a
            // click trigger and a hover trigger.
            caveButtons[i - 1] = Make("CaveButton" + i, gui.caveButtons.transform);
            Add<OnClickTrigger>(caveButtons[i - 1]);
            Add<OnHoverTrigger>(caveButtons[i - 1]);

            CaveProgress progress = Add<CaveProgress>(Make("CaveProgress" + i, null));
            progress.chapterIndex = i;
            progress.caveProgress = Bar("Progress", progress.transform);
            progress.expertProgress = Bar("ExpertProgress", progress.transform);

            CaveProgressNew progressNew = Add<CaveProgressNew>(Make("CaveProgressNew" + i, null));
            progressNew.chapterIndex = i;
            progressNew.medail = Make("Medal", progressNew.transform);
            progressNew.title = Make("Title", progressNew.transform);
            progressNew.numericProgress = Text("DaysLeft", progressNew.transform);
            progressNew.progressBar = Bar("Bar", progressNew.transform);
        }
        gui.replayChapter1 = replays[0];
        gui.replayChapter2 = replays[1];
        gui.replayChapter3 = replays[2];
        gui.replayChapter4 = replays[3];
        // The chained assignment gives GUIMapManager and CaveButtons the same object for each cave
        // button.
        gui.caveButton1 = gui.caveButtons.caveButton1 = caveButtons[0];
        gui.caveButton2 = gui.caveButtons.caveButton2 = caveButtons[1];
        gui.caveButton3 = gui.caveButtons.caveButton3 = caveButtons[2];
        gui.caveButton4 = gui.caveButtons.caveButton4 = caveButtons[3];
    }

    #endregion

    #region cave

    private static void Cave()
    {
        // made first, so that its script hears Escape before the BuyingManager: Escape while buying only cancels it
        GameObject escapeMenu = Make("EscapeMenu", null);
        // All the cave's managers share this one Managers object. These are the player, food,
        // edit, buying, day-night, object, prefab and chest managers.
        GameObject managers = Make("Managers", null);
        PlayerManager player = Add<PlayerManager>(managers);
        // The starting state is 300 money, the food rack and chest unlocked, and a population of 2
        // out of a maximum of 10.
        player.Money = 300;
        player.FoodRackEnabled = true;
        player.ChestEnabled = true;
        player.CavePopulation = 2;
        player.MaxCavePopulation = 10;
        Add<FoodManager>(managers);
        Add<EditManager>(managers);
        Add<BuyingManager>(managers);
        CaveGameManager cycle = Add<CaveGameManager>(managers);
        // These inspector values replace the field defaults of 60 and 30. One day and night cycle
        // therefore lasts 30 seconds of game time: a 20 second day followed by a 10 second night.
        cycle.dayLength = 20f;
        cycle.nightLength = 10f;

        AudioManager audio = Add<AudioManager>(Make("Audio", null));
        audio.deny = Sound(audio.gameObject, "deny", 1f);
        audio.cash = Sound(audio.gameObject, "cash", 1f);
        audio.music = Sound(audio.gameObject, "music", 0f);
        audio.musics = new AudioClip[] { new AudioClip("Cave theme 1", 60f), new AudioClip("Cave theme 2", 50f) };

        ObjectManager objects = Add<ObjectManager>(managers);
        objects.cave = Make("Cave", null);
        objects.moneyTopPanel = Make("MoneyTopPanel", null);
        objects.chestProgresses = Make("ChestProgresses", null);
        // Three chest progresses are children of ChestProgresses. ChestManager.RegisterChest gives
        // each newly registered chest the first one among them that has no chest yet.
        for (int i = 1; i <= 3; i++)
        {
            GameObject chestProgress = Make("ChestProgress" + i, objects.chestProgresses.transform);
            Bar("Bar", chestProgress.transform);
            Text("Count", chestProgress.transform);
            Add<ChestProgressScript>(chestProgress);
        }
        // Each bar's script sits on the same object as its UIProgressBar, beside it rather than in
        // a child.
        Add<FoodProgressBarScript>(Add<UIProgressBar>(Make("FoodProgressBar", null)).gameObject);
        Add<GemProgressBarScript>(Add<UIProgressBar>(Make("GemProgressBar", null)).gameObject);

        PrefabManager prefabs = Add<PrefabManager>(managers);
        prefabs.infoTextBig = InfoTextPrefab();
        prefabs.GUIMarker = Prefab(Make("GUIMarker", null));
        prefabs.foodPrefab = Prefab(Make("Food", null));
        Add<FoodScript>(prefabs.foodPrefab);
        Add<MeshRenderer>(prefabs.foodPrefab);
        // Buyable also adds BuyableItem. When the item is placed, BuyableItem sends ItemBought,
        // and Chest answers that message by registering itself with ChestManager. Area gives the
        // chest a box in which positions can be picked at random.
        prefabs.chefPrefab = Buyable("Chef");
        prefabs.chestPrefab = Buyable("Chest");
        Add<Chest>(prefabs.chestPrefab);
        Add<Area>(prefabs.chestPrefab);
        prefabs.foodRackPrefab = Buyable("FoodRack");
        FoodRack rack = Add<FoodRack>(prefabs.foodRackPrefab);
        Add<BoxCollider>(prefabs.foodRackPrefab);
        Make("FoodPoint", rack.transform);
        // The fill bubble is a button inside the rack prefab, so it is built and removed together
        // with its rack. Its rackToFill points back at that same rack.
        FillRackButton bubble = Scripted<FillRackButton>("FillBubble", rack.transform);
        Add<Animation>(bubble.gameObject);
        bubble.rackToFill = rack;

        ChestManager chests = Add<ChestManager>(managers);
        chests.chestJewelery = Make("ChestJewelery", null);
        // ChestManager.Update reads the Chest on chestJewelery every frame, so this component has
        // to be present from the scene's first frame.
        Add<Chest>(chests.chestJewelery);
        objects.jeweleryGems = Make("JeweleryGems", null);
        // The three jewels cost 50 × (i + 1). That makes GEM_1A cost 50, GEM_2A cost 100 and
        // GEM_3A cost 150.
        GEM_TYPE[] jewels = { GEM_TYPE.GEM_1A, GEM_TYPE.GEM_2A, GEM_TYPE.GEM_3A };
        for (int i = 0; i < jewels.Length; i++)
        {
            // The jewels are children of JeweleryGems. Each one has a price label, a count and a
            // SellArrow. SellGemScript on the arrow removes one gem of its type from the jewelery
            // chest.
            JeweleryGemScript jewel = Add<JeweleryGemScript>(Make("Jewel" + (i + 1), objects.jeweleryGems.transform));
            jewel.gemType = jewels[i];
            jewel.price = 50 * (i + 1);
            Add<MeshRenderer>(jewel.gameObject);
            Add<OnHoverTrigger>(jewel.gameObject);
            Text("@price", Make("@priceLabel", jewel.transform).transform);
            Text("@count", jewel.transform);
            Add<SellGemScript>(Make("SellArrow", jewel.transform));
        }
        // The jewelery chest starts with three gems: two of GEM_1A and one of GEM_2A.
        // ChestManager's jewelCount starts at -1, so its first Update always sees a change and
        // calls UpdateJeweleryGems.
        Jewel(chests.chestJewelery, GEM_TYPE.GEM_1A);
        Jewel(chests.chestJewelery, GEM_TYPE.GEM_1A);
        Jewel(chests.chestJewelery, GEM_TYPE.GEM_2A);

        BuyButtons(player);
        // The escape menu object was made at the very start of Cave. Here it only gets its
        // components and its children.
        EscapeMenu(objects, escapeMenu);

        LocalizedString foodLabel = Add<LocalizedString>(Make("FoodLabel", null));
        foodLabel.key = "food";
        Text("Text", foodLabel.transform);

        AchievementManager achievements = Add<AchievementManager>(Make("Achievements", null));
        // The displayer shares the achievement manager's object. It has one AudioSource playing
        // "achievement" and a separate clip in achievementEarnedSound, plus twelve blank prefabs,
        // one for each kind of achievement.
        AchievementDisplayer displayer = Add<AchievementDisplayer>(achievements.gameObject);
        Sound(displayer.gameObject, "achievement", 2f);
        displayer.achievementEarnedSound = new AudioClip("achievementEarned", 2f);
        displayer.achievementGemsInNightPrefab = Prefab(Make("GemsInNightAchievement", null));
        displayer.achievementHeroesChainedPrefab = Prefab(Make("HeroesChainedAchievement", null));
        displayer.achievementMoneyInNightPrefab = Prefab(Make("MoneyInNightAchievement", null));
        displayer.achievementGemsCollectedPrefab = Prefab(Make("GemsCollectedAchievement", null));
        displayer.achievementMoneyEarnedPrefab = Prefab(Make("MoneyEarnedAchievement", null));
        displayer.achievementNoDragonDeathPrefab = Prefab(Make("NoDragonDeathAchievement", null));
        displayer.achievementWormPrefab = Prefab(Make("WormAchievement", null));
        displayer.achievementGameCompletedPrefab = Prefab(Make("GameCompletedAchievement", null));
        displayer.achievementDebrisPrefab = Prefab(Make("DebrisAchievement", null));
        displayer.achievementPopulationPrefab = Prefab(Make("PopulationAchievement", null));
        displayer.achievementTrollKillsPrefab = Prefab(Make("TrollKillsAchievement", null));
        displayer.achievementJewelsForgedPrefab = Prefab(Make("JewelsForgedAchievement", null));

        GameObject cheats = Make("Cheats", null);
        Add<EnableAllCheat>(cheats);
        Add<AddMoneyCheat>(cheats);
        Add<AddEssencesCheat>(cheats);
        Add<UpdateLocalizationCheat>(cheats);
        AddGemsCheat gems = Add<AddGemsCheat>(cheats);
        // GetFields returns only public fields. Each GameObject field gets a gem prefab whose type
        // comes from the field's name: for a field named gem1A, Substring(3) gives "1A", which
        // becomes GEM_1A. Enum.Parse throws if the remainder names no GEM_TYPE, so any new
        // GameObject field on AddGemsCheat has to follow this pattern.
        foreach (System.Reflection.FieldInfo field in typeof(AddGemsCheat).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(gems, Gem(field.Name, (GEM_TYPE)System.Enum.Parse(typeof(GEM_TYPE), "GEM_" + field.Name.Substring(3))));
        }

        Add<SaveLoadXML>(Make("SaveLoadXML", null));
    }

    /// <summary>
    /// Every buy button is a Scripted button on the toolbar, so clicking it calls the button
    /// script's OnClick, and each one has a Price text child. The chef costs 250, the dragon 200,
    /// the troll 150, the gremlin 120 and the gnome 80. No price is set here for the food rack or
    /// the chest.
    /// </summary>
    private static void BuyButtons(PlayerManager player)
    {
        GameObject toolbar = Make("Toolbar", null);
        Buy<BuyFoodRackButton>("BuyFoodRack", toolbar);
        Buy<BuyChestButton>("BuyChest", toolbar);
        BuyChefButton chef = Buy<BuyChefButton>("BuyChef", toolbar);
        chef.price = 250;
        chef.soldOutText = Text("SoldOut", chef.transform).gameObject;
        BuyDragonButton dragon = Buy<BuyDragonButton>("BuyDragon", toolbar);
        dragon.price = 200;
        dragon.dragonOrder = CHAPTER_DRAGON_ORDER.FIRST;
        // Each creature's nest is a buyable prefab. Buying one means placing it, and leaving
        // buying mode without placing it destroys the nest.
        dragon.nestPrefab = Buyable("DragonNest");
        BuyTrollButton troll = Buy<BuyTrollButton>("BuyTroll", toolbar);
        troll.price = 150;
        troll.nestPrefab = Buyable("TrollNest");
        BuyGremlinButton gremlin = Buy<BuyGremlinButton>("BuyGremlin", toolbar);
        gremlin.price = 120;
        gremlin.nestPrefab = Buyable("GremlinNest");
        BuyGnomeButton gnome = Buy<BuyGnomeButton>("BuyGnome", toolbar);
        gnome.price = 80;
        gnome.nestPrefab = Buyable("GnomeNest");
        Scripted<EditButton>("Edit", toolbar.transform);
    }

    /// <summary>
    /// TransitionScript plays its show and hide clips through the object's Animation, so that
    /// component must sit on the same object as the script.
    /// </summary>
    private static void EscapeMenu(ObjectManager objects, GameObject escapeMenu)
    {
        objects.escapeMenu = escapeMenu;
        Add<TransitionScript>(escapeMenu);
        Add<Animation>(escapeMenu);
        Add<ManualTrigger>(escapeMenu);
        Add<ChangeTimeScaleAction>(escapeMenu);
        Add<EscapeMenuScript>(escapeMenu);
        GameObject panel = Make("Panel", escapeMenu.transform);
        Scripted<backScript>("Back", panel.transform);
        Scripted<mmScript>("MainMenu", panel.transform);

        // BackButton sits at the scene's root, outside the escape menu. Its Animation is on the
        // same object as its script.
        Add<Animation>(Scripted<backButton>("BackButton", null).gameObject);
    }

    #endregion

    #region parts

    private static GameObject Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        // A null parent makes a root object. Root objects are the ones that Session.Find can reach
        // by their own name.
        go.transform.parent = parent;
        return go;
    }

    private static T Add<T>(GameObject go) where T : Component
    {
        // AddComponent takes the type and its result is cast back to T, so callers can set fields
        // on the new component directly.
        return (T)go.AddComponent(typeof(T));
    }

    private static GameObject Prefab(GameObject go)
    {
        return Engine.Prefab(go);
    }

    /// <summary>
    /// SpriteText carries the text that Session shows in quotes. The MeshRenderer beside it lets
    /// Session report "not drawn" when the renderer is disabled.
    /// </summary>
    private static SpriteText Text(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        Add<MeshRenderer>(go);
        return Add<SpriteText>(go);
    }

    // A clickable button of its own, child of parent, that calls method on script.
    private static UIButton Button(string name, Transform parent, MonoBehaviour script, string method)
    {
        UIButton button = Add<UIButton>(Make(name, parent));
        // A null script or an empty method name leaves the button with nothing of its own to call.
        button.scriptWithMethodToInvoke = script;
        button.methodToInvoke = method;
        return button;
    }

    // A button whose script, beside it, is called on OnClick.
    private static T Scripted<T>(string name, Transform parent) where T : MonoBehaviour
    {
        // The script is added only after the button exists, and it goes on the button's own
        // object. The button then calls the script's OnClick.
        UIButton button = Button(name, parent, null, "OnClick");
        button.scriptWithMethodToInvoke = Add<T>(button.gameObject);
        return (T)button.scriptWithMethodToInvoke;
    }

    private static AudioSource Sound(GameObject go, string clip, float length)
    {
        // Each call adds another AudioSource to the object. An object can therefore hold several
        // sources, and Session lists every one of them that is playing.
        AudioSource source = Add<AudioSource>(go);
        source.clip = new AudioClip(clip, length);
        return source;
    }

    private static ProgressBarFiller Bar(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        // ProgressBarFiller looks up UIProgressBar on its own object whenever it sets a value, so
        // the bar must be added first and on the same object.
        Add<UIProgressBar>(go);
        return Add<ProgressBarFiller>(go);
    }

    private static GameObject InfoTextPrefab()
    {
        // Each call builds a new prefab, so the main menu and the cave each get their own info
        // text.
        GameObject prefab = Prefab(Make("InfoText", null));
        Text("Text", prefab.transform);
        return prefab;
    }

    private static GameObject Buyable(string name)
    {
        GameObject prefab = Prefab(Make(name, null));
        // No price is set here. A buy button or its script has to supply it before
        // BuyableItem.Place subtracts it from the player's money.
        Add<BuyableItem>(prefab);
        Add<PositionEditableScript>(prefab);
        return prefab;
    }

    private static T Buy<T>(string name, GameObject toolbar) where T : BuyButton
    {
        T buy = Scripted<T>(name, toolbar.transform);
        Text("Price", buy.transform);
        return buy;
    }

    private static GameObject Gem(string name, GEM_TYPE type)
    {
        GameObject gem = Prefab(Make(name, null));
        // GemScript turns off the gem's Animation and Renderer after a delay, so the prefab has to
        // carry both.
        Add<GemScript>(gem).gemType = type;
        Add<GemPickUp>(gem);
        Add<Animation>(gem);
        Add<MeshRenderer>(gem);
        return gem;
    }

    private static void Jewel(GameObject chest, GEM_TYPE type)
    {
        // Jewels of the same type get the same name. Session tells them apart by adding "'", as in
        // "ChestJewelery/Jewel GEM_1A" and "ChestJewelery/Jewel GEM_1A'".
        GameObject jewel = Make("Jewel " + type, chest.transform);
        Add<GemScript>(jewel).gemType = type;
    }

    #endregion
}
