// Replacement of the Spline asset's easing choice (not its code): only the curve the game asks for.
public enum EasingType
{
	Linear
}
