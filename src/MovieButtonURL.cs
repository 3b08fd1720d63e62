/*
 * On each enable, fills the label with the localized movie text, putting the stored movie count
 * into its format. A click made with more than one touch returns at once.
 */
using UnityEngine;

public class MovieButtonURL : MonoBehaviour
{
	public UILabel uilable;
	
	void OnEnable()
	{
		refreshLable();
	}

    void OnClick()
    {
		if ( Input.touchCount > 1 )
		{
			return;
		}

    }

	public void refreshLable()
	{
		uilable.text = string.Format(Utils.LocalizationUtils.Get("GoToMovie"),Prefs.GetInt(AlvaraConstants.MOVIE_COUNT,0).ToString());
	}
}
