/*
 * Option sets for interface extensions: navigation setup, gradient scope and gradient direction.
 */
namespace UnityEngine.UI.Extensions
{
	public enum NavigationMode
	{
		Auto,
		Manual
	}

	public enum GradientMode
	{
		Global,
        Local
	}

    public enum GradientDir
    {
        Vertical,
        Horizontal,
        DiagonalLeftToRight,
        DiagonalRightToLeft
    }
}
