/*
 * Localizes its text in Start and again whenever Localize is called, looking up key in Languages.
 * A SpriteText on itself or a child gets both properties and text; failing that, a TextMesh gets
 * only the text.
 */
using UnityEngine;

public class LocalizedString : MonoBehaviour
{
    public string key = null;

    // Use this for initialization
    void Start()
    {
        Localize();
    }

    public void Localize()
    {
        SpriteText text = GetComponentInChildren<SpriteText>();
        if (text != null)
        {
            Languages.Instance.SimpleLocalization(text, key);
            return;
        }

        TextMesh textMesh = GetComponentInChildren<TextMesh>();
        if (textMesh != null)
        {
            textMesh.text = Languages.Instance.GetLocalizedValue(Languages.Instance.GetLocalizedItem(key));
            return;
        }

        Debug.LogWarning("No text component to assign localized Text!");

    }

}
