// Stand-in for NGUI 2.x's UILabel (NGUI is not available here): only what src/ uses.
public class UILabel : UIWidget
{
    public string text = "";
}
