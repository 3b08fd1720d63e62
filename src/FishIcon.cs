/*
 * Keeps this icon just left of the score label every frame, in edit mode as well. The label's
 * width is estimated from a single '0' measured in Awake.
 */
using UnityEngine;
using Utils;

/// <summary>
/// 渔图标类
/// </summary>
[ExecuteInEditMode]
public class FishIcon : MonoBehaviour {
	
	public UILabel coinsLabel; // in-game score label
	
	private UISprite iconSprite;
	
	private Transform thisTransform;
	
	private float maxCharWidth; // 最大的字符的宽度
	
	public void Awake() {
		thisTransform = transform;
		
		iconSprite = GetComponent<UISprite>();
		
		coinsLabel.text = "0";
		maxCharWidth = coinsLabel.relativeSize.x;
	}
	
	private void Update() {
		if (coinsLabel != null) {
			Vector3 position = thisTransform.position;
			// E.g. text '120' puts the icon 3w + 0.5 label units left of the label, where w is
			// that width; the next line subtracts the sprite's own offset and width.
			position.x = coinsLabel.cachedTransform.position.x - (coinsLabel.text.Length * maxCharWidth + 0.5f) * coinsLabel.cachedTransform.lossyScale.x;
			position.x -= (iconSprite.pivotOffset.x + iconSprite.relativeSize.x) * iconSprite.cachedTransform.lossyScale.x;
			thisTransform.position = position;
		}
	}
}
