/*
 * Shows the game's score, rounded down, in this object's label each time it is enabled.
 */
using UnityEngine;

public class GameOverScoreLabel : MonoBehaviour
{
    private UILabel label;
	
	public GameOverScoreLabel() {}
	
    void Awake()
    {
        label = GetComponent<UILabel>();
    }

    void OnEnable()
    {
        label.text = Mathf.FloorToInt(MainGame.instance.score).ToString();
    }
}
