// Stand-in for UnityEngine.Screen and SleepTimeout: a screen size the host sets.
namespace UnityEngine {
	public static class Screen {
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static float dpi { get; set; } = 400f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
