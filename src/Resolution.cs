/*
 * The screen shape ResolutionChange reports. Being global, it hides UnityEngine.Resolution.
 * ORIGINAL is the portrait 9:16 shape the game was laid out for, iPhoneX a taller portrait
 * screen, PORTRAIT any other portrait screen, _1920x1080 a 16:9 landscape screen and LANDSCAPE
 * any other landscape screen.
 */
public enum Resolution
{
    ORIGINAL,
    PORTRAIT,
    LANDSCAPE,
    _1920x1080,
    iPhoneX
}
