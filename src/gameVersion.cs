using UnityEngine;
/// <summary>
/// Displays the game version in a label.
/// </summary>
public class gameVersion : MonoBehaviour {
	
	public UILabel version;
	
	// Use this for initialization
	void Start () {
		// Sets the text once at start, so the label does not follow later changes.
		version.text = AlvaraHelper.VersionName;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
