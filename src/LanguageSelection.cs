using UnityEngine;

/// <summary>
/// This script, when attached to a UIPopupList, will populate it with available languages.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

    static EventDelegate.Callback ie;
	/// <summary>
	/// Awake fills the list before Start adds the onChange handler, so setting the value in Refresh
	/// does not write back to Localization.language.
	/// </summary>
	void Awake ()
	{
		mList = GetComponent<UIPopupList>();
		Refresh();
	}

    void Start()
    {
        EventDelegate.Add(mList.onChange, delegate {
            Localization.language = UIPopupList.current.value;
        } );
    }
	/// <summary>
	/// Refresh the list of languages.
	/// </summary>

	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);

			mList.value = Localization.language;
        }
	}
}
