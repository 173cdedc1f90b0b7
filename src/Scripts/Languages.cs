/*
 * Keeps one scene-surviving component that loads the localization XML from the Localization folder
 * under Application.dataPath and answers lookups by key. Load builds an XMLSerializer for that
 * file and replaces the stored LanguageDataPool; it runs in Awake and whenever called again.
 * Callers fetch an Item and apply it, or use SimpleLocalization, which applies layout properties
 * first and then the text. A missing file leaves the pool null, so lookups return a null item,
 * which the other methods answer with a placeholder text or no change.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Languages : MonoBehaviour
{

    private XMLSerializer serializer = null;
    private static Languages instance = null;
    private LanguageDataPool dataPool = null;
    private string filePath = null;
    private string fileName = null;

    /// <summary>
    /// Finds an existing Languages on first use or creates a GameObject holding one; since
    /// AddComponent runs Awake at once, a new instance has already loaded the file when returned.
    /// </summary>
    public static Languages Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(Languages)) as Languages;
                if (instance == null)
                {
                    // The error is logged only in the editor outside play mode; at runtime a
                    // missing object is created quietly.
                    if (Application.isEditor && !Application.isPlaying)
                    {
                        Debug.LogError("Could not locate a Languages object. You have to have exactly one Languages in the scene.");
                    }
                    GameObject obj = new GameObject();
                    obj.name = "Languages";
                    instance = (Languages)obj.AddComponent(typeof(Languages));
                }

                /* Ensure it won't be destroyed when loading a new scene. */
                DontDestroyOnLoad(instance.gameObject);
            }

            return instance;
        }
    }

    private void Awake()
    {
        Load();
    }

    // Reads the language file again.
    public void Load()
    {
        filePath = Application.dataPath + "/Localization/";
        fileName = "Languages.xml";

        serializer = new XMLSerializer(filePath, fileName);
        dataPool = serializer.LoadXML();

        if (dataPool == null)
        {
            Debug.Log("Language file could not be found at " + filePath + fileName + "!");
        }
    }

    public LanguageDataPool.Item GetLocalizedItem(string key)
    {
        // After a failed or missing Load the pool is null, and a null item is returned instead of
        // throwing.
        if (dataPool == null)
            return null;

        return dataPool.GetLocalizedItem(key);
    }

    public string GetLocalizedValue(LanguageDataPool.Item item)
    {
        if (item != null)
            return item.value;

        return "Localization not found.";
    }

    public void ApplyProperties(SpriteText text, LanguageDataPool.Item item)
    {
        if (item != null)
        {
            // A hidden item only turns off the mesh renderer; size, spacing, width and offsets are
            // skipped, though ApplyText still sets the text afterwards.
            if (item.hidden)
            {
                text.GetComponent<MeshRenderer>().enabled = false;
                return;
            }

            // An item field equal to DEFAULT_ITEM_VALUE leaves that property of the text
            // unchanged.
            if (item.fontSize != LanguageDataPool.Item.DEFAULT_ITEM_VALUE)
            {
                text.SetCharacterSize(item.fontSize);
            }

            if (item.characterSpacing != LanguageDataPool.Item.DEFAULT_ITEM_VALUE)
            {
                text.CharacterSpacing = item.characterSpacing;
            }

            if (item.lineSpacing != LanguageDataPool.Item.DEFAULT_ITEM_VALUE)
            {
                text.SetLineSpacing(item.lineSpacing);
            }

            if (item.maxWidth != LanguageDataPool.Item.DEFAULT_ITEM_VALUE)
            {
                text.maxWidth = item.maxWidth;
            }

            // Offsets are relative: they are added to the current local position, not assigned, so
            // x 2 with xOffset 0.5 becomes 2.5.
            Vector3 newPosition = text.transform.localPosition;
            newPosition.x += item.xOffset;
            newPosition.y += item.yOffset;
            newPosition.z += item.zOffset;
            text.transform.localPosition = newPosition;
        }
    }

    public void ApplyText(SpriteText text, LanguageDataPool.Item item)
    {
        if (item != null)
        {
            text.Text = item.value;
        }
        else
        {
            text.Text = "Localization not found.";
        }
    }

    public void SimpleLocalization(SpriteText text, string key)
    {
        LanguageDataPool.Item curItem = GetLocalizedItem(key);

        ApplyProperties(text, curItem);
        ApplyText(text, curItem);
    }
}
