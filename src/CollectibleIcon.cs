/*
 * Sets the icon's sprite by name and resizes it to the sprite's pixel size.
 */
using UnityEngine;

public class CollectibleIcon : MonoBehaviour
{
    public UISprite sprite;

    public void SetSpriteName(string spriteName)
    {
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
    }
}
