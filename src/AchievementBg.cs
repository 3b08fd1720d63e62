/*
 * Scales this object on enable to 640 units wide, with its height set by the screen's aspect
 * ratio, but only if a UIRoot exists. The math is integer, so a 1920×1080 screen gives 640 × 1080
 * / 1920 = 360.
 */
using UnityEngine;

public class AchievementBg : MonoBehaviour
{

    void OnEnable()
    {
        UIRoot root = FindObjectOfType<UIRoot>();
        if (root != null)
        {
            transform.localScale = new Vector2(640, 640 * Screen.height / Screen.width);
        }
    }
}
