/*
 * Shows the name sprite and its background for the penguin targeted in the player selection scene,
 * and hides both when there is no scene. Each physics step compares the scene's target index with
 * the last one shown and updates only on a change. The starting value of 100 makes the first step
 * update for any index other than 100.
 */
using UnityEngine;

public class ShowName : MonoBehaviour
{
    public GameObject NameSprite;
    public GameObject BG;
    public int index = 100;
	public ShowName() {}
		
    void FixedUpdate()
    {
        // Without a selection scene both objects are hidden and index is kept as it was.
        if (PlayerSelectionScene.instance == null)
        {
            NameSprite.SetActive(false);
            BG.SetActive(false);
            return;
        }

        // Nothing is touched while the target stays the same.
        if (index == PlayerSelectionScene.instance.GetTargetPenguinIndex())
        {
            return;
        }
        // Both objects are shown before the switch, so an index outside 0 to 8 shows them with the
        // previous sprite and width.
        NameSprite.SetActive(true);
        BG.SetActive(true);
        index = PlayerSelectionScene.instance.GetTargetPenguinIndex();
        // Each known index sets a sprite name and an x scale; y and z keep their current values.
        switch (index)
        {
            case 0:
                NameSprite.GetComponent<UISprite>().spriteName = "SupperBradevio";
                // This name gets the widest sprite, 253.
                NameSprite.transform.localScale = new Vector3(253, NameSprite.transform.localScale.y,
                                                              NameSprite.transform.localScale.z);
                break;
            case 1:
                NameSprite.GetComponent<UISprite>().spriteName = "Tongtong";
                NameSprite.transform.localScale = new Vector3(104, NameSprite.transform.localScale.y,
                                                              NameSprite.transform.localScale.z);

                break;
            case 2:
                NameSprite.GetComponent<UISprite>().spriteName = "Poby";
                NameSprite.transform.localScale = new Vector3(104, NameSprite.transform.localScale.y,
                                                              NameSprite.transform.localScale.z);

                break;
            case 3:
                NameSprite.GetComponent<UISprite>().spriteName = "Crong";
                NameSprite.transform.localScale = new Vector3(104, NameSprite.transform.localScale.y,
                                                              NameSprite.transform.localScale.z);

                break;
            case 4:
                NameSprite.GetComponent<UISprite>().spriteName = "Bradevio";
                // This name is 155 wide; every other case uses 104.
                NameSprite.transform.localScale = new Vector3(155, NameSprite.transform.localScale.y,
                                                              NameSprite.transform.localScale.z);

                break;
            case 5:
                NameSprite.GetComponent<UISprite>().spriteName = "Petty";
                NameSprite.transform.localScale = new Vector3(104, NameSprite.transform.localScale.y,
                                                               NameSprite.transform.localScale.z);

                break;
            case 6:
                NameSprite.GetComponent<UISprite>().spriteName = "Loopy";
                 NameSprite.transform.localScale = new Vector3(104, NameSprite.transform.localScale.y,
                                                               NameSprite.transform.localScale.z);

                break;
            case 7:
                NameSprite.GetComponent<UISprite>().spriteName = "Rody";
                NameSprite.transform.localScale = new Vector3(104, NameSprite.transform.localScale.y,
                                                               NameSprite.transform.localScale.z);

                break;
            case 8:
                NameSprite.GetComponent<UISprite>().spriteName = "Eddy";
                 NameSprite.transform.localScale = new Vector3(104, NameSprite.transform.localScale.y,
                                                               NameSprite.transform.localScale.z);

                break;
        }
    }
}
