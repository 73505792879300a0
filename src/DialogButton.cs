/*
 * Turns a sprite into a pressable button, hit-tested by raycasts from a HUD camera: touches on
 * Android and the left mouse button on other platforms. A press that hits this object's collider
 * marks it as selected, swaps to the pressed sprite and tweens the scale down by the offsets.
 * Release restores the sprite and scale, then raises TouchDown_Click_Event only if the release ray
 * still hits the same object. Awake first adjusts scale and position for the screen aspect, then
 * records the adjusted values as the rest state that presses and Reset return to. isActive gates
 * all input handling, and listeners subscribe to the event.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour
{
	/// <summary>
	/// texture1 is the resting sprite and texture2 the pressed one; they are swapped only when
	/// hasTexture is true.
	/// </summary>
	public Sprite texture1, texture2;
	
	/// <summary>
	/// Set on press and cleared on release; while dragging it picks between the pressed tween and
	/// the resting tween.
	/// </summary>
	private bool isTouchDown = false;
	
	
	//use this to cover button...
	public bool hasTexture = false;
	
	//use to disable a button...if true it will never going to react...
	public bool disabled = false;
	
	private SpriteRenderer render;
	/// <summary>
	/// Camera used to cast the hit-test rays; if left unassigned, Awake looks up the object tagged
	/// HUDCamera, which must exist or the lookup throws.
	/// </summary>
	public Camera cam ;
	
	/// <summary>
	/// The transform hit at press time; a release fires the click only if the ray hits this same
	/// transform again, then it is cleared.
	/// </summary>
	private Transform selected;

	// track old transform
	private Vector3 oldPosition, oldScale;
	
	//perceptage of the sprite scale
	//old scale values
	public float px,py ;
	public int Tagging;
	
	//MultiResolution Stuff
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	
	/// <summary>
	/// Reference resolution the layout was authored for; makeMultiresolution scales by how far the
	/// real aspect ratio differs from DefaultScreenWidth/DefaultScreenHeight.
	/// </summary>
	public int DefaultScreenHeight = 640;
	
	public int DefaultScreenWidth = 960;
	
	//when onTouchDown this button going to decrease scale by offset...
	public float offsetX = 0.5f, offsetY = 0.5f;
	/// <summary>
	/// When true, the aspect correction is applied to the y scale as well as x, so both axes change
	/// by the same factor.
	/// </summary>
	public bool maintainAspectRation;

	//activ/deactive button...
	public bool isActive = true;
	
	//create event...
	public event System.Action<GameObject> TouchDown_Click_Event;
	
	//make button active...
	public void SetActive( bool s )
	{
		isActive = s;
	}
	
	public bool GetActive( )
	{
		return isActive;
	}
	
	//to disable
	public void SetDisable( bool s )
	{
		disabled = s;
	}
	
	public bool isDisabled( )
	{
		return disabled;
	}
	
	public void Normal()
	{
		// Fetches the SpriteRenderer again so this can be called before Start has cached it.
		render = (SpriteRenderer)renderer;
		if( hasTexture && render != null )
			render.sprite = texture1;
	}
	
	public void Selected()
	{

		if( hasTexture )
			render.sprite = texture2;
		
	}
	
	/// <summary>
	/// Order matters: the resolution adjustment runs first, so px, py, oldPosition and oldScale
	/// capture the adjusted values. When both Multires flags are false the transform is left as
	/// authored.
	/// </summary>
	void Awake( )
	{
		//get camera...
		if( cam == null )
			cam = GameObject.FindGameObjectWithTag( "HUDCamera" ).GetComponent<Camera>( ) ;
		
		//Setting the MultiResolution
		if ( MultiresScale && MultiresPosition)
			makeMultiresolution(true, true);
		else if(MultiresPosition)
			makeMultiresolution(false, true);
		else if(MultiresScale)
			makeMultiresolution(true, false);

		// The press tween shrinks from these values: with px 1 and offsetX 0.5, a press tweens the
		// x scale to 0.5.
		px = transform.localScale.x ;
		py = transform.localScale.y ;
		
		oldPosition = transform.position ;
		oldScale = transform.localScale ;
	}
	// Use this for initialization
	void Start ()
	{
		render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	/// <summary>
	/// Snaps straight back to the position and scale recorded in Awake, with no tween.
	/// </summary>
	public void Reset()
	{
		transform.position = oldPosition ;
		transform.localScale = oldScale ;
	}
	
	void Update( )
	{
		if ( isActive ) 
		{
			// This mouse ray is used on non-Android platforms; on Android it is replaced by a ray
			// for each touch.
			Ray ray =  cam.ScreenPointToRay( Input.mousePosition ) ;
			RaycastHit hit; 
	        Vector2 mousPos = new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y);
			
			if(Application.platform == RuntimePlatform.Android){
				
				// Every touch is checked, so any finger can press the button, and any touch that
				// ends can complete the release.
				for( int i = 0; i < Input.touchCount; i ++ )
				{
					
					Touch btouch = Input.GetTouch( i ) ;
					ray = cam.ScreenPointToRay( btouch.position ) ;
					
					if( btouch.phase == TouchPhase.Began )
					{
						// Rays reach 100 units. Only a hit on this object's own collider starts a
						// press.
						if ( Physics.Raycast( ray,out hit, 100.0f ) && hit.collider.transform == transform )
						{
							selected = this.transform ;
							
							isTouchDown = true ;
							
							// A disabled button still records the press but shows no sprite change
							// and no shrink.
							if ( !disabled )
							{
								if( hasTexture )
									render.sprite = texture2 ;
								
								// Shrinks from the rest scale by offsetX/offsetY over 0.4 s with
								// an elastic ease.
								iTween.ScaleTo(transform.gameObject , iTween.Hash( "x" , px - offsetX, "y" ,py - offsetY, "time" , 0.4f, "easetype" , iTween.EaseType.easeOutElastic ));                                
							} 
							
							
							
						}
					}

					// While the finger moves over the selected button, the pressed tween is
					// reissued each frame; moving off it leaves the scale unchanged until release.
					if( btouch.phase == TouchPhase.Moved )
					{
						
						if ( Physics.Raycast( ray,out hit, 100.0f ) && selected == hit.collider.transform) 
						{
							if (selected && !disabled) 
							{
								if (isTouchDown) 
								{
									if (hasTexture)
										render.sprite = texture2;
									
									iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								} else {
									iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								}
							}
						
						}
						
					} 
					else if( btouch.phase == TouchPhase.Ended && selected )
					{
						
						{
							// The release restores the resting look first, whether or not the
							// click fires.
							if ( isTouchDown )
							{
								isTouchDown = false ;
								
								if ( !disabled )
								{
									iTween.ScaleTo(transform.gameObject , iTween.Hash( "x" , px, "y" ,py, "time" , 0.4f, "easetype" , iTween.EaseType.easeOutElastic ));
									
									if ( hasTexture )
										render.sprite = texture1 ;
								}
							}
							
							// Fires only if the release point still hits the pressed object, so
							// sliding off before lifting cancels the click; with no subscribers
							// nothing is raised.
							if ( Physics.Raycast( ray,out hit, 100.0f ) && TouchDown_Click_Event != null && selected == hit.collider.transform)
							{
								
								TouchDown_Click_Event( this.gameObject );
							}
							
							// Cleared so that a later release without a new press is ignored.
							selected = null ;
						}
					}
					
				}
				
				
				
			}
			else {
				
				// Same press logic as the touch Began case, applied to the left mouse button.
				if ( Input.GetMouseButtonDown( 0 )  )
				{
					
					if (Physics.Raycast( ray,out hit, 100.0f ) &&  hit.collider.transform == transform)
					{
						
						selected = this.transform ;
						
						isTouchDown = true ;
						
						if ( !disabled )
						{
							if( hasTexture )
								render.sprite = texture2 ;
							
							iTween.ScaleTo(transform.gameObject , iTween.Hash( "x" , px - offsetX, "y" ,py - offsetY, "time" , 0.4f, "easetype" , iTween.EaseType.easeOutElastic ));                                
						} 
						
					}
				}
				
				// GetMouseButton stays true on every frame the button is held, so the drag tween
				// is reissued each frame. On the release frame it is false, which lets the
				// GetMouseButtonUp branch run.
				if( Input.GetMouseButton( 0 ) )
				{
					
					
					if ( Physics.Raycast( ray,out hit, 100.0f ) && selected == hit.collider.transform) 
					{
						if (selected && !disabled) 
						{
							if (isTouchDown) 
							{
								if (hasTexture)
									render.sprite = texture2;
								
								iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							} else {
								iTween.ScaleTo (transform.gameObject, iTween.Hash ("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							}
						}
						
					}
					
				} 
				else if( Input.GetMouseButtonUp( 0 ) )
				{
					
					if( Input.GetMouseButtonUp( 0 ) && selected )
					{
						if ( isTouchDown )
						{
							isTouchDown = false ;
							
							if ( !disabled )
							{
								iTween.ScaleTo(transform.gameObject , iTween.Hash( "x" , px, "y" ,py, "time" , 0.4f, "easetype" , iTween.EaseType.easeOutElastic ));
								
								if ( hasTexture )
									render.sprite = texture1 ;
							}
						}
						
						// As with touch, the click needs the release ray to hit the same object.
						if ( Physics.Raycast(ray,out hit, 100.0f) && TouchDown_Click_Event != null && selected ==hit.collider.transform)
						{
							
							TouchDown_Click_Event( this.gameObject );
						}
						
						selected = null ;
					}
					
				}//Event for MOuse done...
			
			
			
			}

			
		}
	}
	
	private Rect createRect( )
	{
		// Centres a rectangle on the button's screen position and flips y, because GUI coordinates
		// grow downward; sizes are passed through Utils.getX and Utils.getY.
		return new Rect( cam.WorldToScreenPoint(transform.position).x - ( Utils.getX(render.sprite.rect.width) / 2 ), Screen.height - cam.WorldToScreenPoint(transform.position).y - ( Utils.getY(render.sprite.rect.height) / 2 ), Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height) );
	}
	
	//Scaling the sprite button according to the multiresoplution
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{ 
		// The parameters hide the fields of the same name; Awake passes the field values in.
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float nScaleWidth=transform.localScale.x;
		float nScaleHeight=transform.localScale.y;
		
		// The factor is (DefaultScreenHeight/DefaultScreenWidth)·(screenWidth/screenHeight), and
		// the float scale comes first, so no integer division happens. Example: 960x640 defaults
		// on a 1280x720 screen give 0.667·1.778 ≈ 1.185, so an x scale of 1 becomes about 1.185;
		// on a 3:2 screen the factor is 1.
		float nwScaleWidth = nScaleWidth * DefaultScreenHeight/DefaultScreenWidth  * screenWidth/screenHeight;
		float whScaleWidth = nScaleHeight * DefaultScreenWidth/DefaultScreenHeight  * screenWidth/screenHeight;
		
		float nwScaleHeight = nScaleHeight * DefaultScreenHeight/DefaultScreenWidth  * screenWidth/screenHeight;
		
		float whScaleHeight = nScaleHeight * DefaultScreenWidth/DefaultScreenHeight  * screenHeight/screenWidth;
		float whScalePosition = nScaleHeight * DefaultScreenHeight/DefaultScreenWidth  * screenHeight/screenWidth;
		
		// Without maintainAspectRation only x is stretched, so the sprite gets wider on wider
		// screens.
		if(MultiresScale){
			if(!maintainAspectRation)
				transform.localScale = new Vector3(nwScaleWidth,transform.localScale.y,transform.localScale.z);
			else
				transform.localScale = new Vector3(nwScaleWidth,nwScaleHeight,transform.localScale.z);
		}
		
		if(MultiresPosition)
		{
			// Only the local x position is multiplied by the same factor, moving buttons away from
			// the parent's origin on wider screens; y and z are kept.
			float partx=transform.localPosition.x * DefaultScreenHeight/DefaultScreenWidth * screenWidth/screenHeight;
			
			transform.localPosition=new Vector3(partx,transform.localPosition.y,transform.localPosition.z);
		}
		
	}
	
}
