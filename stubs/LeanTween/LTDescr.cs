// Replacement for LeanTween's LTDescr: one running tween and the setters src/ chains on it.
using System;
using UnityEngine;

public class LTDescr {
	internal GameObject gameObject;
	internal float time;
	internal float passed;
	internal float delay;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal int loops;									//Legs still to run after this one: -1 forever
	internal bool pingPong;
	internal bool backwards;							//Ping pong on its way back
	internal bool ignoreTimeScale;
	internal bool removed;

	internal Func<Action<float>> start;					//Reads the from values, gives what sets the eased ratio
	internal Action<float> apply;
	internal Action<float> onUpdateFloat;
	internal Action<Color> onUpdateColor;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }

	public LTDescr setLoopPingPong() { pingPong = true; loops = -1; return this; }

	//There and back that many times
	public LTDescr setLoopPingPong(int loops) { pingPong = true; this.loops = loops * 2 - 1; return this; }

	public LTDescr setLoopClamp() { pingPong = false; loops = -1; return this; }

	public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { ignoreTimeScale = useUnScaledTime; return this; }

	public LTDescr setOnUpdate(Action<float> onUpdate) { onUpdateFloat = onUpdate; return this; }

	public LTDescr setOnUpdate(Action<Color> onUpdate) { onUpdateColor = onUpdate; return this; }

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}
