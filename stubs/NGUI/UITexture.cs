// Stand-in for NGUI 2.x's UITexture (NGUI is not available here): src/ only names the type.
public class UITexture : UIWidget
{
}
