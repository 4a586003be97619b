// Replacement for LeanTween: the tweens src/ starts, run every frame by a hidden updater object.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween {

	//***************************
	//			PRIVATE
	//***************************

	private static List<LTDescr> tweens = new List<LTDescr>();
	private static GameObject updater;						//Hidden object whose Update runs the tweens

	private const float Back = 1.70158f;					//Overshoot of the back eases (about 10%)
	private const float Elastic = 2f * MathF.PI / 3f;		//Wobble of the elastic eases


	//***************************
	//			MOVE
	//***************************

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		Transform trans = gameObject.transform;
		return Vector(gameObject, time, () => trans.position, v => trans.position = v, to);
	}

	//A UI element moves its anchored position
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) {
		return Vector(rectTrans.gameObject, time, () => rectTrans.anchoredPosition3D, v => rectTrans.anchoredPosition3D = v, to);
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time) {
		Transform trans = gameObject.transform;
		return Float(gameObject, time, () => trans.position.x, x => trans.position = new Vector3(x, trans.position.y, trans.position.z), to);
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time) {
		Transform trans = gameObject.transform;
		return Float(gameObject, time, () => trans.position.y, y => trans.position = new Vector3(trans.position.x, y, trans.position.z), to);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) {
		Transform trans = gameObject.transform;
		return Vector(gameObject, time, () => trans.localPosition, v => trans.localPosition = v, to);
	}


	//***************************
	//			ROTATE
	//***************************

	//Rotations take the short way round to the euler angles asked for
	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) {
		Transform trans = gameObject.transform;
		return Vector(gameObject, time, () => Near(trans.eulerAngles, to), v => trans.eulerAngles = v, to);
	}

	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) {
		Transform trans = gameObject.transform;
		return Vector(gameObject, time, () => Near(trans.localEulerAngles, to), v => trans.localEulerAngles = v, to);
	}

	public static LTDescr rotateX(GameObject gameObject, float to, float time) {
		Transform trans = gameObject.transform;
		return Float(gameObject, time, () => Near(trans.eulerAngles.x, to), x => trans.eulerAngles = new Vector3(x, trans.eulerAngles.y, trans.eulerAngles.z), to);
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time) {
		Transform trans = gameObject.transform;
		return Float(gameObject, time, () => Near(trans.eulerAngles.y, to), y => trans.eulerAngles = new Vector3(trans.eulerAngles.x, y, trans.eulerAngles.z), to);
	}

	public static LTDescr rotateZ(GameObject gameObject, float to, float time) {
		Transform trans = gameObject.transform;
		return Float(gameObject, time, () => Near(trans.eulerAngles.z, to), z => trans.eulerAngles = new Vector3(trans.eulerAngles.x, trans.eulerAngles.y, z), to);
	}

	//Turns add degrees about the local axis, from the rotation it had at the start
	public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time) {
		Transform trans = gameObject.transform;
		LTDescr descr = Add(gameObject, time);
		descr.start = () => {
			Quaternion from = trans.localRotation;
			return r => trans.localRotation = from * Quaternion.AngleAxis(add * r, axis);
		};
		return descr;
	}

	public static LTDescr rotateAroundLocal(RectTransform rectTrans, Vector3 axis, float add, float time) {
		return rotateAroundLocal(rectTrans.gameObject, axis, add, time);
	}


	//***************************
	//			SCALE
	//***************************

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		Transform trans = gameObject.transform;
		return Vector(gameObject, time, () => trans.localScale, v => trans.localScale = v, to);
	}

	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) {
		return scale(rectTrans.gameObject, to, time);
	}


	//***************************
	//			VALUE
	//***************************

	//The value goes to the onUpdate callback; the gameObject only owns the tween (cancel)
	public static LTDescr value(GameObject gameObject, float from, float to, float time) {
		LTDescr descr = Add(gameObject, time);
		descr.start = () => r => descr.onUpdateFloat(from + (to - from) * r);
		return descr;
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
	}

	public static LTDescr value(GameObject gameObject, Color from, Color to, float time) {
		LTDescr descr = Add(gameObject, time);
		descr.start = () => r => descr.onUpdateColor(from + (to - from) * r);
		return descr;
	}


	//***************************
	//			CANCEL
	//***************************

	//Drops every tween of the object, without its onComplete
	public static void cancel(GameObject gameObject) {
		for (int i = tweens.Count - 1; i >= 0; i--) {
			if (tweens[i].gameObject == gameObject) {
				Remove(tweens[i]);
			}
		}
	}

	//Drops every tween (the host's Engine.Reset)
	public static void Reset() {
		tweens.Clear();
	}


	//***************************
	//			UPDATE
	//***************************

	internal static void Update() {
		// Tweens started or cancelled by a callback change the list, so a copy is walked
		foreach (LTDescr descr in tweens.ToArray()) {
			if (descr.removed) {
				continue;
			}
			if (descr.gameObject == null) {
				Remove(descr);
				continue;
			}

			float dt = descr.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			if (descr.delay > 0f) {
				descr.delay -= dt;
				if (descr.delay > 0f) {
					continue;
				}
				dt = -descr.delay;
			}

			if (descr.apply == null) {
				descr.apply = descr.start();
			}

			descr.passed += dt;
			float ratio = descr.time > 0f ? Mathf.Min(descr.passed / descr.time, 1f) : 1f;
			descr.apply(Ease(descr.ease, descr.backwards ? 1f - ratio : ratio));

			if (ratio < 1f) {
				continue;
			}

			if (descr.loops != 0) {
				if (descr.loops > 0) {
					descr.loops--;
				}
				descr.passed -= descr.time;
				descr.backwards = descr.pingPong && !descr.backwards;
				continue;
			}

			Remove(descr);
			if (descr.onComplete != null) {
				descr.onComplete();
			}
		}
	}

	private static LTDescr Add(GameObject gameObject, float time) {
		// First use, or the updater went with everything else (Engine.Reset)
		if (updater == null) {
			updater = new GameObject("~LeanTween");
			updater.AddComponent<LeanTweenUpdater>();
			UnityEngine.Object.DontDestroyOnLoad(updater);
		}

		LTDescr descr = new LTDescr();
		descr.gameObject = gameObject;
		descr.time = time;
		tweens.Add(descr);
		return descr;
	}

	private static void Remove(LTDescr descr) {
		descr.removed = true;
		tweens.Remove(descr);
	}

	private static LTDescr Vector(GameObject gameObject, float time, Func<Vector3> get, Action<Vector3> set, Vector3 to) {
		LTDescr descr = Add(gameObject, time);
		descr.start = () => {
			Vector3 from = get();
			return r => set(from + (to - from) * r);
		};
		return descr;
	}

	private static LTDescr Float(GameObject gameObject, float time, Func<float> get, Action<float> set, float to) {
		LTDescr descr = Add(gameObject, time);
		descr.start = () => {
			float from = get();
			return r => set(from + (to - from) * r);
		};
		return descr;
	}

	//The from angle moved by whole turns to lie within half a turn of the target
	private static float Near(float from, float to) {
		return to - (((to - from) % 360f + 540f) % 360f - 180f);
	}

	private static Vector3 Near(Vector3 from, Vector3 to) {
		return new Vector3(Near(from.x, to.x), Near(from.y, to.y), Near(from.z, to.z));
	}


	//***************************
	//			EASES
	//***************************

	//Ratio of the way done (0 to 1) for the ratio of time passed
	private static float Ease(LeanTweenType ease, float t) {
		switch (ease) {
		case LeanTweenType.easeInQuad:
			return t * t;
		case LeanTweenType.easeOutQuad:
			return t * (2f - t);
		case LeanTweenType.easeInOutQuad:
			return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		case LeanTweenType.easeOutCubic:
			return 1f - (1f - t) * (1f - t) * (1f - t);
		case LeanTweenType.easeInSine:
			return 1f - MathF.Cos(t * MathF.PI / 2f);
		case LeanTweenType.easeOutSine:
			return MathF.Sin(t * MathF.PI / 2f);
		case LeanTweenType.easeInOutSine:
			return (1f - MathF.Cos(t * MathF.PI)) / 2f;
		case LeanTweenType.easeInBack:
			return t * t * ((Back + 1f) * t - Back);
		case LeanTweenType.easeOutBack:
			float u = t - 1f;
			return 1f + u * u * ((Back + 1f) * u + Back);
		case LeanTweenType.easeInBounce:
			return 1f - Bounce(1f - t);
		case LeanTweenType.easeOutBounce:
			return Bounce(t);
		case LeanTweenType.easeInOutBounce:
			return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
		case LeanTweenType.easeInElastic:
			return t <= 0f || t >= 1f ? t : -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((10f * t - 10.75f) * Elastic);
		case LeanTweenType.easeOutElastic:
			return t <= 0f || t >= 1f ? t : MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - 0.75f) * Elastic) + 1f;
		// Every ease type without a case here moves linearly in this stub, while LeanTween gives
		// each of its types its own curve.
		default:
			return t;
		}
	}

	//A ball dropped on the floor: four arcs, each lower than the last
	private static float Bounce(float t) {
		const float k = 7.5625f, d = 2.75f;
		if (t < 1f / d) {
			return k * t * t;
		}
		if (t < 2f / d) {
			t -= 1.5f / d;
			return k * t * t + 0.75f;
		}
		if (t < 2.5f / d) {
			t -= 2.25f / d;
			return k * t * t + 0.9375f;
		}
		t -= 2.625f / d;
		return k * t * t + 0.984375f;
	}
}

//Runs the tweens every frame, on the hidden object LeanTween makes
class LeanTweenUpdater : MonoBehaviour {
	void Update() {
		LeanTween.Update();
	}
}
