/// <summary>
/// Where GridScroller.ScrollToEntry puts the entry in the view.
/// </summary>
public enum Anchor {
	CENTER,
}
