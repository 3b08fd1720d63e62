// Stand-in for NGUI 2.x's UISprite (NGUI is not available here): only what src/ uses.
using UnityEngine;

public class UISprite : UIWidget
{
    public string spriteName;
    float fill = 1f;

    // The filled part, kept within 0..1 as NGUI keeps it.
    public float fillAmount
    {
        get { return fill; }
        set { fill = Mathf.Clamp(value, 0f, 1f); }
    }

    // The atlases are not here: every sprite is a blank one of size zero.
    public UIAtlas.Sprite GetAtlasSprite()
    {
        return new UIAtlas.Sprite();
    }
}
