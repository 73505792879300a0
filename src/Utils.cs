using UnityEngine;

// Screen helpers for a 960 x 640 design size.
public static class Utils
{
	public static float getX(float x)
	{
		return x * Screen.width / 960f;
	}

	public static float getY(float y)
	{
		return y * Screen.height / 640f;
	}

	// Does to a transform what DialogButton.makeMultiresolution(true, true) does:
	// stretches its x scale and x position by the screen's aspect against 960 x 640.
	public static void makeMultiresObject(Transform t)
	{
		float factor = 640f / 960f * Screen.width / Screen.height;
		t.localScale = new Vector3(t.localScale.x * factor, t.localScale.y, t.localScale.z);
		t.localPosition = new Vector3(t.localPosition.x * factor, t.localPosition.y, t.localPosition.z);
	}
}
