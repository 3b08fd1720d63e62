namespace Utils
{
	public static class NGUIUtils
	{
		/// <summary>
		/// Makes the panel's clip area as wide as the screen, so a scrolling list shows across the
		/// whole width on any aspect ratio. The NGUI stand-in's panels have no clip area (nothing
		/// is drawn or clipped here), so there is nothing to set.
		/// </summary>
		public static void SetUIPanelClippingWidthToScreenWidth(UIPanel panel)
		{
		}
	}
}
