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
		uilable.text = string.Format(Utils.LocalizationUtils.Get("GoToMovie"),Prefs.GetInt("MOVIECOUNT",0).ToString());
	}
}
