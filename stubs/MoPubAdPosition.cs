// Stand-in of the MoPub ad service: where a banner would go.
public enum MoPubAdPosition
{
	TopLeft,
	TopCenter,
	TopRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}
