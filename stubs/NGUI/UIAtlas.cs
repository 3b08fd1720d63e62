// Stand-in for NGUI 2.x's UIAtlas (NGUI is not available here): only its Sprite entry, which
// UISprite.GetAtlasSprite returns.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public class Sprite
    {
        public Rect outer;
    }
}
