/* Where GridScroller.ScrollToEntry puts the entry in the view. */
public enum Anchor {
	CENTER,
}
