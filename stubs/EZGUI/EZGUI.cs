// A small replacement for the EZ GUI controls that the game calls (not EZ GUI's code): what they hold and do,
// written from their callers; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    private string text = "";
    private string characterSpacing;
    public string maxWidth;
    public string characterSize;
    public string lineSpacing;

    public string Text { get { return text; } set { text = value; } }

    // The sizes come as the localization file gives them.
    public string CharacterSpacing { get { return characterSpacing; } set { characterSpacing = value; } }

    public void SetCharacterSize(string size) { characterSize = size; }

    public void SetLineSpacing(string spacing) { lineSpacing = spacing; }

    public void Delete() { text = ""; }
}

public interface IKeyFocusable
{
    string Content { get; set; }
    void Commit();
}

public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);

public class UITextField : MonoBehaviour, IKeyFocusable
{
    private string content = "";
    private EZKeyboardCommitDelegate commitDelegate;

    public string Content { get { return content; } set { content = value; } }

    public void SetCommitDelegate(EZKeyboardCommitDelegate del) { commitDelegate = del; }

    public void Commit()
    {
        if (commitDelegate != null)
            commitDelegate(this);
    }
}

// A click on an enabled button calls its method on its script.
public class UIButton : MonoBehaviour
{
    public bool controlIsEnabled = true;
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";

    private void OnMouseDown()
    {
        if (controlIsEnabled && scriptWithMethodToInvoke != null)
            scriptWithMethodToInvoke.Invoke(methodToInvoke, 0f);
    }
}

public class UIProgressBar : MonoBehaviour
{
    private float value;

    // A bar shows from empty to full.
    public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

// An item of a UIScrollList: a click selects it.
public class UIListItem : MonoBehaviour
{
    public UIScrollList list;
    private string text = "";

    public string Text { get { return text; } set { text = value; } }

    private void OnMouseDown()
    {
        list.SetSelectedItem(list.IndexOf(this));
    }
}

public class UIScrollList : MonoBehaviour
{
    private readonly List<UIListItem> items = new List<UIListItem>();
    private UIListItem selected;

    public int Count { get { return items.Count; } }
    public UIListItem SelectedItem { get { return selected; } }

    public UIListItem CreateItem(GameObject prefab, string text)
    {
        GameObject go = (GameObject)Instantiate(prefab);
        go.transform.parent = transform;
        UIListItem item = go.GetComponent<UIListItem>();
        item.list = this;
        item.Text = text;
        items.Add(item);
        return item;
    }

    public void ClearList(bool destroy)
    {
        if (destroy)
            foreach (UIListItem item in items)
                Destroy(item.gameObject);
        items.Clear();
        selected = null;
    }

    public void SetSelectedItem(int index) { selected = items[index]; }

    public int IndexOf(UIListItem item) { return items.IndexOf(item); }
}

public class UIManager : MonoBehaviour
{
    private static UIManager manager;
    public IKeyFocusable FocusObject;

    public static UIManager instance
    {
        get
        {
            if (manager == null)
            {
                manager = FindObjectOfType(typeof(UIManager)) as UIManager;
                if (manager == null)
                    manager = (UIManager)new GameObject("UIManager").AddComponent(typeof(UIManager));
            }
            return manager;
        }
    }
}
