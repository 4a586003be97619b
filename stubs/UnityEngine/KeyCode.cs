// Stand-in for UnityEngine.KeyCode (Unity's values).
namespace UnityEngine {
	public enum KeyCode {
		Escape = 27, Space = 32, RightArrow = 275, LeftArrow = 276
	}
}
