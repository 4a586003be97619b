// Stand-in for UnityEngine.Input, Touch and TouchPhase: keys and touches the host sets for one frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Touch[] frameTouches = new Touch[0];

		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		// with multi-touch off only the first finger is seen
		public static int touchCount => multiTouchEnabled ? frameTouches.Length : System.Math.Min(frameTouches.Length, 1);
		public static Touch GetTouch(int index) => frameTouches[index];

		//*** Host side

		public static void SimulateKeyDown(KeyCode key) { keysDown.Add(key); }
		public static void SimulateTouches(params Touch[] touches) { frameTouches = touches; }

		internal static void EndFrame() {
			keysDown.Clear();
			frameTouches = new Touch[0];
		}
	}
}
