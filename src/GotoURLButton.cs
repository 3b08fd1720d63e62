using UnityEngine;

/// <summary>
/// A button that opens a web page; subclasses set the url.
/// </summary>
public class GotoURLButton : MonoBehaviour {
	public string url;

	public void OnClick() {
		MainController.instance.platform.ShowWebPage(url);
	}
}
