// Stand-in for NGUI's popup list, event delegates and localization (the parts LanguageSelection
// and UIButtonActivate use): plain, they keep what is set on them and call back as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del.mCallback != null) del.mCallback();
        }
    }
}

public class UIPopupList : MonoBehaviour
{
    /// <summary>The list whose onChange callbacks are running.</summary>
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            UIPopupList old = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = old;
        }
    }

    public void Clear()
    {
        items.Clear();
    }
}

/// <summary>The languages are the columns of the text asset "Localization" (KEY,English,...).</summary>
public static class Localization
{
    private static string[] mLanguages;

    public static string[] knownLanguages
    {
        get
        {
            if (mLanguages == null)
            {
                TextAsset asset = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
                if (asset == null) return null;
                string header = asset.text.Split('\n')[0].Trim();
                List<string> names = new List<string>(header.Split(','));
                names.RemoveAt(0);
                mLanguages = names.ToArray();
            }
            return mLanguages;
        }
    }

    public static string language
    {
        get
        {
            string[] known = knownLanguages;
            return PlayerPrefs.GetString("Language", known != null && known.Length > 0 ? known[0] : "English");
        }
        set
        {
            // Only stores the choice in PlayerPrefs; NGUI's setter also loads that language's
            // strings and tells localized labels to refresh, and nothing here does either.
            PlayerPrefs.SetString("Language", value);
        }
    }
}

public static partial class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }
}
