// Plays the host's part for the player: takes a line of input, runs the frames, and tells what the player would see
// change. The example reads the lines from standard input; the tests give them one by one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Session
{
    public const string Help = "key F1..F6|Escape, click OBJECT, hover OBJECT, leave OBJECT, gui TEXT, type TEXT, select ITEM, "
        + "place X Y Z, wait SECONDS, open SCENE, send OBJECT METHOD, set OBJECT COMPONENT.MEMBER VALUE";

    /// <summary>
    /// seen holds the last snapshot, mapping each line's key to its description. It is empty until
    /// the first Changes call, so that first call reports every line.
    /// </summary>
    private Dictionary<string, string> seen = new Dictionary<string, string>();

    // Opens the scene; its scripts start with the first frame.
    public Session(string firstScene)
    {
        // The reset comes first, then the scenes are registered, then the first scene is opened.
        // Opening a scene needs its builder to be registered already.
        Engine.Reset();
        Scenes.Register();
        Engine.OpenScene(firstScene);
    }

    // An object by its name, or by a path from a named object: "Jewel1/SellArrow"; a name with "'" as its line shows it.
    public static GameObject Find(string path)
    {
        // keys is filled only when the path has a "'". Those marks exist only in Session's own
        // keys and never in object names. The path matches either a whole key or a key's ending
        // after a "/".
        Dictionary<Transform, string> keys = new Dictionary<Transform, string>();
        if (path.Contains("'"))
            Snapshot(keys);
        foreach (KeyValuePair<Transform, string> pair in keys)
            if (pair.Value == path || pair.Value.EndsWith("/" + path))
                return pair.Key.gameObject;
        // The path is split only at its first "/". For "Jewel1/SellArrow", Engine.Find gets
        // "Jewel1", and the rest goes to FindChild.
        string[] names = path.Split(new char[] { '/' }, 2);
        GameObject go = Engine.Find(names[0]);
        if (go == null || names.Length == 1)
            return go;
        Transform child = go.transform.FindChild(names[1]);
        return child == null ? null : child.gameObject;
    }

    public string Do(string line)
    {
        // The first word chooses the command, and rest keeps everything after it, spaces included,
        // for commands like gui and type. args splits rest on spaces for commands that take
        // several values.
        string[] words = line.Trim().Split(new char[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ');
        float seconds = 0.15f;
        GameObject target = null;
        // Commands that need an object look it up first. An unknown name returns a message without
        // running any frames.
        if (words[0] == "click" || words[0] == "hover" || words[0] == "leave" || words[0] == "send" || words[0] == "set")
        {
            target = Find(args[0]);
            if (target == null)
                return "nothing is named " + args[0] + "\n";
        }
        switch (words[0])
        {
            // Enum.Parse ignores case here, so "key escape" works. A name that is no KeyCode makes
            // it throw an ArgumentException.
            case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); break;
            case "click": Engine.Click(target); break;
            case "hover": Engine.Hover(target, true); break;
            case "leave": Engine.Hover(target, false); break;
            case "gui": Engine.PressGUIButton(rest); break;
            case "type":
                if (UIManager.instance.FocusObject == null)
                    return "no text field has the focus\n";
                UIManager.instance.FocusObject.Content = rest;
                UIManager.instance.FocusObject.Commit();
                break;
            case "select":
                // Every list item whose text equals rest is clicked. If none match, nothing is
                // clicked, but the frames still run.
                foreach (UIListItem item in (UIListItem[])UnityEngine.Object.FindObjectsOfType(typeof(UIListItem)))
                    if (item.Text == rest)
                        Engine.Click(item.gameObject);
                break;
            case "place": Engine.ClickAt(new Vector3(Number(args[0]), Number(args[1]), Number(args[2]))); break;
            // wait replaces the default 0.15 seconds. Every other command runs frames for 0.15
            // seconds, the same as Program's first run.
            case "wait": seconds = Number(rest); break;
            case "open": Engine.OpenScene(rest); break;
            case "send": target.SendMessage(args[1]); break;
            case "set": Set(target, args[1], args[2]); break;
            // Unknown input returns before any frames run, so nothing in the game changes.
            default: return "unknown input; say one of: " + Help + "\n";
        }
        Engine.Run(seconds);
        return Changes();
    }

    private static float Number(string text)
    {
        // With the invariant culture, "0.5" means a half whatever the machine's locale is.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // As the editor's inspector does: a field or property of one of the object's scripts.
    private static void Set(GameObject go, string member, string value)
    {
        // A member such as "PlayerManager.Money" is split into the component's short type name and
        // the name of its field or property.
        string[] names = member.Split('.');
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c.GetType().Name != names[0])
                continue;
            FieldInfo field = c.GetType().GetField(names[1]);
            PropertyInfo property = c.GetType().GetProperty(names[1]);
            Type type = field != null ? field.FieldType : property.PropertyType;
            // The text is converted to the member's type. "500" becomes an int for an int field,
            // and numbers use the invariant culture.
            object parsed = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (field != null)
                field.SetValue(c, parsed);
            else
                property.SetValue(c, parsed, null);
        }
    }

    // What changed on screen since the last call, a line each.
    public string Changes()
    {
        Dictionary<string, string> now = Snapshot(new Dictionary<Transform, string>());
        StringBuilder changes = new StringBuilder();
        foreach (KeyValuePair<string, string> pair in now)
        {
            string before;
            // Keys that are new, and keys whose value changed, are reported as "  key: value".
            // Keys that vanished are reported as "gone" afterwards.
            if (!seen.TryGetValue(pair.Key, out before) || before != pair.Value)
                changes.Append("  " + pair.Key + ": " + pair.Value + "\n");
        }
        foreach (string key in seen.Keys)
            if (!now.ContainsKey(key))
                changes.Append("  " + key + ": gone\n");
        // The new snapshot replaces the old one, so each change is reported once.
        seen = now;
        return changes.ToString();
    }

    private static Dictionary<string, string> Snapshot(Dictionary<Transform, string> keys)
    {
        Dictionary<string, string> now = new Dictionary<string, string>();
        // These fixed lines are added before any object's line. An object whose key matches one of
        // them, such as a root object named money, gets a "'" added.
        now["level"] = Application.loadedLevelName;
        if (Engine.labels.Count > 0)
            now["gui"] = string.Join(" ", Engine.labels.ToArray());
        // The "0.##" format shows 1 as "1" and 0.5 as "0.5".
        now["time scale"] = Time.timeScale.ToString("0.##", CultureInfo.InvariantCulture);
        PlayerManager player = UnityEngine.Object.FindObjectOfType(typeof(PlayerManager)) as PlayerManager;
        // The money, food, gems and edit mode lines exist only while a PlayerManager is found,
        // which means in the cave scene.
        if (player != null)
        {
            now["money"] = "" + player.Money;
            now["essences"] = "" + player.Essences;
            now["food"] = Managers.Food.GetOverallFoodCount() + "/" + Managers.Food.GetOverallFoodRacksCapacity();
            now["gems"] = Managers.Objects.ChestManager.GetOverallCollectedGemCount() + "/" + Managers.Objects.ChestManager.GetOverallChestsCapacity();
            now["edit mode"] = Managers.Objects.EditManager.InEditMode ? "on" : "off";
        }
        foreach (GameObject go in Engine.SceneObjects())
            Key(go.transform, keys, now);
        return now;
    }

    // An object's line is named from its parent's own line; a second object of the same path gets a "'".
    private static string Key(Transform t, Dictionary<Transform, string> keys, Dictionary<string, string> now)
    {
        string key;
        // Keys are kept per Transform, so a parent reached through several of its children is
        // named only once. All its children then share that parent's key, including any "'" it was
        // given.
        if (keys.TryGetValue(t, out key))
            return key;
        key = t.parent == null ? t.name : Key(t.parent, keys, now) + "/" + t.name;
        // The second object with a path gets one "'", the third gets two, and so on.
        while (now.ContainsKey(key))
            key += "'";
        now[key] = Describe(t.gameObject);
        keys[t] = key;
        return key;
    }

    private static string Describe(GameObject go)
    {
        // An inactive object is described only as "hidden", whatever components it has.
        if (!go.active)
            return "hidden";
        List<string> parts = new List<string>();
        SpriteText text = go.GetComponent<SpriteText>();
        if (text != null)
            parts.Add("\"" + text.Text.Replace("\n", "\\n") + "\"");
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer != null && !renderer.enabled)
            parts.Add("not drawn");
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.controlIsEnabled)
            parts.Add("disabled");
        AbstractTrigger trigger = go.GetComponent<AbstractTrigger>();
        if (trigger != null && trigger.deactivated)
            parts.Add("deactivated");
        UIProgressBar bar = go.GetComponent<UIProgressBar>();
        if (bar != null)
            parts.Add("bar " + bar.Value.ToString("0.00", CultureInfo.InvariantCulture));
        UIListItem item = go.GetComponent<UIListItem>();
        if (item != null)
            parts.Add("item \"" + item.Text + "\"" + (item.list.SelectedItem == item ? " selected" : ""));
        Animation animation = go.GetComponent<Animation>();
        // Each enabled state of an enabled Animation is listed as playing.
        if (animation != null && animation.enabled)
            foreach (AnimationState state in animation)
                if (state.enabled)
                    parts.Add("playing " + state.name);
        foreach (AudioSource audio in go.GetComponents<AudioSource>())
            if (audio.isPlaying)
                parts.Add("sound " + audio.clip.name);
        // An object with nothing to report is described as "shown".
        return parts.Count == 0 ? "shown" : string.Join(", ", parts.ToArray());
    }
}
