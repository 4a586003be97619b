// Stand-in for UnityEngine.Mathf.
namespace UnityEngine {
	public static class Mathf {
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}
}
