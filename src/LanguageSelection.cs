using UnityEngine;

/// <summary>
/// Attaching this script to a popup list will automatically populate it with a list of available languages.
/// On selection change it will notify the Localization class of the language change.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	static EventDelegate.Callback et;

	private UIPopupList mList;

	void Awake ()
	{ 
		mList = GetComponent<UIPopupList>();
		// Runs before Start adds the onChange handler, so setting the initial value does not write
		// back to Localization.
		Refresh();
	}

	void Start ()
	{
		EventDelegate.Add(mList.onChange, () =>
		                  {
			Localization.language = UIPopupList.current.value;
		} );
	}

	public void Refresh ()
	{
		// With no known languages the list is left as it was.
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
	}
}
