// Replacement for LeanTween's LeanTweenType: the eases src/ asks for.
public enum LeanTweenType {
	linear,
	easeInQuad, easeOutQuad, easeInOutQuad,
	easeOutCubic,
	easeInSine, easeOutSine, easeInOutSine,
	easeInBack, easeOutBack,
	easeInBounce, easeOutBounce, easeInOutBounce,
	easeInElastic, easeOutElastic
}
