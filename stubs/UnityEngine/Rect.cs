// Stand-in for UnityEngine.Rect.
namespace UnityEngine {
	public struct Rect {
		public float width, height;

		// Where on the screen does not matter: the screen reads blank
		public Rect(float x, float y, float width, float height) { this.width = width; this.height = height; }
	}
}
