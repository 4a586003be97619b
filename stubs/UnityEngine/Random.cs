// Stand-in for UnityEngine.Random: one generator the host may seed.
namespace UnityEngine {
	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		// 0 to 1, both ends included
		public static float value => generator.Next(0x1000001) / (float)0x1000000;

		public static float Range(float min, float max) => min + (max - min) * value;

		// max excluded; min when the range is empty (max below min gives max+1 to min)
		public static int Range(int min, int max) => min < max ? generator.Next(min, max) : min - generator.Next(min - max);
	}
}
