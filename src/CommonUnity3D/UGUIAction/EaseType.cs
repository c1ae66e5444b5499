/*
 * Names the curves that EaseManager.Ease picks by switch; none and linear have no case there, so
 * both ease linearly.
 */
namespace CommonUnity3D.UGUIAction
{
    public enum EaseType
    {
        none,
        easeInQuad, easeOutQuad, easeInOutQuad,
        easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine,
        easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc,
        linear,
        spring,
        easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack,
        easeInElastic, easeOutElastic, easeInOutElastic,
        punch,
        // Older names some callers still use.
        Linear = linear,
        /// <summary>
        /// Linear and Linear_InOut share linear's value, so they act as linear everywhere.
        /// </summary>
        Linear_InOut = linear,
    }
}
