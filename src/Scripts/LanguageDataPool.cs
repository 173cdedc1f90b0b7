/*
 * Filled by XmlSerializer from a Languages root, whose Item elements become items. Each Item takes
 * its key and layout settings from attributes and its text from the element content.
 * GetLocalizedItem scans the list in order, so the first of several items with the same key wins,
 * and an unknown key gives null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

/// The texts of Localization/Languages.xml: an Item for each key, with the look of the text that shows it.
[XmlRoot("Languages")]
public class LanguageDataPool
{
    public class Item
    {
        public const string DEFAULT_ITEM_VALUE = "leave as it is";

        [XmlAttribute] public string key;
        [XmlText] public string value;
        [XmlAttribute] public bool hidden = false;
        [XmlAttribute] public string fontSize = DEFAULT_ITEM_VALUE;
        [XmlAttribute] public string characterSpacing = DEFAULT_ITEM_VALUE;
        [XmlAttribute] public string lineSpacing = DEFAULT_ITEM_VALUE;
        [XmlAttribute] public string maxWidth = DEFAULT_ITEM_VALUE;
        [XmlAttribute] public float xOffset = 0f;
        [XmlAttribute] public float yOffset = 0f;
        [XmlAttribute] public float zOffset = 0f;
    }

    [XmlElement("Item")]
    public List<Item> items = new List<Item>();

    public Item GetLocalizedItem(string key)
    {
        foreach (Item item in items)
        {
            if (item.key == key)
                return item;
        }
        return null;
    }
}
