/*
 * Sprite button that raises TouchDown_Click_Event when the primary mouse button or touch is
 * released inside its on-screen rectangle. A press inside swaps to texture2 when hasTexture is set
 * and pops the scale up slightly with iTween. Dragging outside while held eases the scale back.
 * Releasing restores texture1 and the scale. SetActive only gates input handling; the GameObject
 * stays enabled.
 */
using System;
using UnityEngine;

public class Button : MonoBehaviour
{
	public Sprite texture1;
	public Sprite texture2;
	public bool hasTexture;
	
	private SpriteRenderer render;
	private bool isActive = true;
	private bool isTouchDown;
	float px;
	float py;

	public event Action TouchDown_Click_Event;
	
	void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Utils.makeMultiresObject (transform);
		// The base scale is captured after makeMultiresObject, so the press pop is relative to it;
		// for example, 1.0 grows to 1.05.
		px = transform.localScale.x;
		py = transform.localScale.y;
		
		render = gameObject.GetComponent<SpriteRenderer> ();
	}
	
	public void SetActive (bool s)
	{
		isActive = s;
	}
	
	public bool GetActive ()
	{
		return isActive;
	}

	void Update ()
	{
		if (isActive) {
			// The y value is flipped to a top-left origin to match the rectangle built in
			// createRect.
			Vector2 mouseInput = new Vector2 (Input.mousePosition.x, UnityEngine.Screen.height - Input.mousePosition.y);
			///update texture
			if (Input.GetMouseButtonDown (0)) {
				if (createRect ().Contains (mouseInput)) {
					isTouchDown = true;
					if(hasTexture){
						render.sprite=texture2;
					}
					iTween.ScaleTo(gameObject,iTween.Hash("x",px+.05f,"y",py+.05f,"time",.4f,"easetype",iTween.EaseType.easeOutElastic));
				}
			}
			if (Input.GetMouseButton (0)) {
				if (createRect ().Contains (mouseInput) && isTouchDown) {
					if(hasTexture){
						render.sprite=texture2;
					}
					iTween.ScaleTo(gameObject,iTween.Hash("x",px+.05f,"y",py+.05f,"time",.4f,"easetype",iTween.EaseType.easeOutElastic));
					
				} else {
					iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",.4f,"easetype",iTween.EaseType.easeOutElastic));
				}
			}
			else if (Input.GetMouseButtonUp (0)) {
				///update texture back
						if(hasTexture){
							render.sprite=texture1;
						}
						if(isTouchDown){
							isTouchDown=false;
							iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
						// Fires on any release inside the rectangle; isTouchDown is not checked
						// here.
						if (createRect ().Contains (mouseInput) && TouchDown_Click_Event != null)
								TouchDown_Click_Event ();
			}
		}
	}

	/// <summary>
	/// Centres a rectangle on the sprite's screen position. Its size comes from Utils.getX/getY of
	/// the sprite's pixel width and height, and y is flipped with Screen.height.
	/// </summary>
	private Rect createRect ()
	{
		return new Rect (Camera.main.WorldToScreenPoint (transform.position).x - Utils.getX (render.sprite.rect.width) / 2, Screen.height - Camera.main.WorldToScreenPoint (transform.position).y - Utils.getY (render.sprite.rect.height) / 2, Utils.getX (render.sprite.rect.width),
	                   Utils.getY (render.sprite.rect.height));
	}
}
