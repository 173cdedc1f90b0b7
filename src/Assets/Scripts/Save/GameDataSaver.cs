using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;

/// Loads the saved data of the script beside it, a SaveDataContainer or an AchievementManager. The data of a profile
/// is in its folder, in "<script's class><tier><name>.xml": one element whose attributes are the script's fields by
/// name, an array's values separated by commas. The script is put back to its defaults (its Clear) first, so that
/// what is not saved is as for a new player.
public class GameDataSaver : MonoBehaviour
{
    public void Load(string profile, int tier, string name)
    {
        // The script is a SaveDataContainer if there is one, else an AchievementManager.
        MonoBehaviour data = GetComponent<SaveDataContainer>();
        if (data == null)
            data = GetComponent<AchievementManager>();

        // Clear runs before the file check, so a profile without this file still gets the defaults
        // rather than what the script held before.
        SendMessage("Clear");

        // For example, a SaveDataContainer with tier 2 and name "Night" is read from
        // "SaveDataContainer2Night.xml".
        string file = Path.Combine(SaveGameMaster.GetProfileFolder(profile), data.GetType().Name + tier + name + ".xml");
        if (!File.Exists(file))
            return;

        XmlDocument document = new XmlDocument();
        document.Load(file);
        foreach (XmlAttribute attribute in document.DocumentElement.Attributes)
        {
            // Private fields are loaded too, so a saved field need not be public.
            FieldInfo field = data.GetType().GetField(attribute.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field == null)
            {
                // An attribute with no field is skipped, and the other attributes still load.
                Debug.LogWarning("No " + attribute.Name + " to load in " + file);
                continue;
            }
            field.SetValue(data, Parse(attribute.Value, field.FieldType));
        }
    }

    private static object Parse(string text, Type type)
    {
        if (!type.IsArray)
            return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);

        // an empty array is saved as empty text
        string[] values = text.Length == 0 ? new string[0] : text.Split(',');
        Array array = Array.CreateInstance(type.GetElementType(), values.Length);
        for (int i = 0; i < values.Length; i++)
            array.SetValue(Parse(values[i], type.GetElementType()), i);
        return array;
    }
}
