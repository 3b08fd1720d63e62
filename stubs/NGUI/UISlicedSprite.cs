// Stand-in for NGUI 2.x's UISlicedSprite (NGUI is not available here): a UISprite, nothing more is used.
public class UISlicedSprite : UISprite
{
}
