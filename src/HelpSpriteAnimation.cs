using UnityEngine;

public class HelpSpriteAnimation : MonoBehaviour {
	private UISprite sprite;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<UISprite>();
		sprite.color = new Color32(16, 16, 16, 200);
	}
	
	void FixedUpdate () {

		
		// Drains 1/2000 per physics step; at the default 50 steps per second that is 40 seconds.
		sprite.fillAmount -= 1.0f / 2000;
		
		// fillAmount stops at 0, so the drained sprite resets and hides.
		if (sprite.fillAmount == 0)
		{
			sprite.fillAmount = 1;
			gameObject.SetActive(false);
		}
	}
}
