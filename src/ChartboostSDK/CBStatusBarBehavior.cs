namespace ChartboostSDK
{
	/*
	 	How the SDK deals with the status bar on Android.
	 */
	public enum CBStatusBarBehavior
	{
		/*
			Ignores the status bar completely.
		*/
		Ignore,

		/*
			Automatically hides the status bar when a back button is present. If no back button
			is present, this behaves as CBStatusBarBehavior.Respect.
		 */
		RespectButtons,

		/*
			Automatically hides the status bar at all times.
		*/
		Respect
	}
}
