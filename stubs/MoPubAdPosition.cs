// Stand-in of the MoPub ad service: where a banner would go.
public enum MoPubAdPosition
{
	TopLeft
}
