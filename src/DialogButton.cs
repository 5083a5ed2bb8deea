/*
 * Turns a sprite with a collider into a tappable button. Start rescales and repositions it for the
 * current screen against DefaultScreenWidth by DefaultScreenHeight, then records the adjusted
 * transform so Reset can restore it. Each frame, while the button is active, Update casts a ray
 * from the HUD camera through the mouse or, on Android, through each touch. A press that lands on
 * this collider swaps in the pressed sprite, and TouchDown_Click_Event is raised with this game
 * object only when the release also lands on it.
 */
using UnityEngine;


public class DialogButton : MonoBehaviour {
	/// <summary>
	/// Raised only when both the press and its release hit this collider, so releasing elsewhere
	/// cancels the click; being disabled does not stop it.
	/// </summary>
	public event System.Action<GameObject> TouchDown_Click_Event;
	
	public Sprite texture1;
	public Sprite texture2;
	bool isTouchDown;


	/// <summary>
	/// Gates all input handling in Update; when false, presses are ignored entirely.
	/// </summary>
	bool isActive = true;

	public bool hasTexture;

	bool disabled;

	SpriteRenderer render;
	public  Camera cam;

	/// <summary>
	/// Set only to this transform when a press hits it; a release counts only while it is set, and
	/// every release clears it.
	/// </summary>
	Transform selected;
	Vector3 oldPosition;
	Vector3 oldScale;

	public float offsetX=0.5f;
	public float offsetY=0.5f;

	public float px,py;
	public int Tagging;
	public bool maintainAspectRation;
	
	/// <summary>
	/// Multires
	/// </summary>
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	public int DefaultScreenHeight=640;
	public int DefaultScreenWidth=960;
	
	void Start(){
		
		// Without an assigned camera an object tagged HUDCamera must exist, otherwise GetComponent
		// is called on null and throws.
		if (cam == null) 
			cam =   GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		
		if(MultiresScale && MultiresPosition)
		{
			makeMultiresolution(true, true);
		}
		else if(MultiresPosition)
		{
			makeMultiresolution(false, true);
		}
		else if(MultiresScale)
		{
			makeMultiresolution (true, false);
		}		


		px = transform.localScale.x;

		py = transform.localScale.y;
		
		// Captured after makeMultiresolution, so Reset returns to the screen-adjusted position and
		// scale, not the authored ones.
		oldPosition = transform.position;
		oldScale=transform.localScale;
		
		render=gameObject.GetComponent <SpriteRenderer>();
		
	}
	
	public void Reset()
	{
		transform.position=oldPosition;
		transform.localScale=oldScale;
	}
	
	public void SetActive(bool s)
	{
		isActive=s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}
	
	public void SetDisable(bool s)
	{
		disabled=s;
	}
	public bool isDisabled()
	{
		return disabled;
	}
	
	public void Normal()
	{
		if(hasTexture)
		{
			render.sprite=texture1;
			
		}
	}
	
	public void Selected()
	{
		
		if(hasTexture)
		{
			render.sprite=texture2;
			
		}
	}
	
	void Update(){


		
		if(isActive)
		{
			
			
			
			Ray ray =cam.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit touchedObject;
			
			
			// Android reads every touch; other platforms use mouse button 0. All rays reach at
			// most 100 units.
			if(Application.platform == RuntimePlatform.Android)
			{
				
				for(int xx = 0 ; xx < Input.touchCount ; xx++)
				{
					Touch touch = Input.GetTouch(xx);
					ray = cam.ScreenPointToRay(touch.position);
					if(touch.phase == TouchPhase.Began)
					{
						
						if(Physics.Raycast(ray,out touchedObject,100) &&  touchedObject.collider.transform == transform)
						{
							selected=transform;
							
							isTouchDown=true;
							if(!disabled && hasTexture)
								render.sprite=texture2;	
						}
						
					}	
					if(touch.phase == TouchPhase.Moved)
					{
						
						if(selected)
						{
							if(!disabled){
								if(Physics.Raycast(ray,out touchedObject,100) && selected == touchedObject.collider.transform && isTouchDown){
									
									if(hasTexture)
										render.sprite=texture2;
									
								}								
								
							}
							else
							{
								
							}
							
							
						}
						
						
					}
					
					
					// The normal sprite comes back on any release, wherever the finger ends; the
					// click event fires only if the release ray hits the same transform.
					if(touch.phase == TouchPhase.Ended)
					{
						if(selected)
						{
							if(isTouchDown)
							{
								isTouchDown=false;
								if(!disabled && hasTexture)
									render.sprite=texture1;	
							} 
							
							if(Physics.Raycast(ray,out touchedObject,100) && TouchDown_Click_Event !=null && selected == touchedObject.collider.transform)
								
								TouchDown_Click_Event(this.transform.gameObject);					
							selected =null;
							
						}
						
					}
					
				}
				
				
			}
					else {
						if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray,out touchedObject,100) && touchedObject.collider.transform == transform) {
							selected = transform;
							
							isTouchDown = true;
							if (!disabled && hasTexture)
								render.sprite = texture2;	
							
						}
						// Also true on the press frame, so the pressed sprite is re-applied while
						// held over the button; sliding off does not restore texture1 until
						// release.
						if (Input.GetMouseButton (0)) {
							if (selected) {
								if (!disabled) {
									if(Physics.Raycast (ray, out touchedObject, 100) && selected == touchedObject.collider.transform && isTouchDown) {
										if (hasTexture)
											render.sprite = texture2;
									}
								} else {
									
								}
								
								
							}
							
							
						} else if (Input.GetMouseButtonUp (0)) {
							if (selected) {
								if (isTouchDown) {
									isTouchDown = false;
									if (!disabled && hasTexture)
										render.sprite = texture1;	
								} 
								if (Physics.Raycast (ray, out touchedObject, 100) && TouchDown_Click_Event != null && selected == touchedObject.collider.transform)
									
									TouchDown_Click_Event (this.transform.gameObject);					
								
								selected = null;
								
							}
							
						}
					}
		}
		
		
	}
	
	Rect createRect()
	{
		
		
		return new Rect( cam.WorldToScreenPoint( transform.position).x -Utils.getX( render.sprite.rect.width)/2,
		                Screen.height- cam.WorldToScreenPoint( transform.position).y- Utils.getY(render.sprite.rect.height)/2
		                ,Utils.getX(render.sprite.textureRect.width)
		                ,Utils.getY(render.sprite.textureRect.height));
		
	}
	/// <summary>
	/// Multiplies x scale (and y when maintainAspectRation is set) and local x position by
	/// DefaultScreenHeight/DefaultScreenWidth times device width/height. A 960x640 screen gives
	/// factor 1; 1920x1080 gives 640/960 × 1920/1080 ≈ 1.185.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		float device_width = Screen.width;
		float device_height = Screen.height;
		
		
		float scale_x = transform.localScale.x;
		float scale_y = transform.localScale.y;

		// The float scale is multiplied first, so the two int fields never divide as integers
		// (640/960 alone would give 0).
		float scalex_for_withratio               = ((scale_x * DefaultScreenHeight)/DefaultScreenWidth) *device_width/device_height;
	
		float scaley_for_withratio              = ((scale_y * DefaultScreenHeight)/DefaultScreenWidth)*device_width/device_height;
		
		
		
		
		if(MultiresScale)
		{

					if(!maintainAspectRation)
					{
						transform.localScale=new Vector3(scalex_for_withratio, 
					                             transform.localScale.y,
					                             transform.localScale.z);
					}
					else
					{
						transform.localScale=new Vector3(scalex_for_withratio,
					                             scaley_for_withratio,
					                             transform.localScale.z);
					}
		}
		
		
		if(MultiresPosition)
		{
			float positionX = transform.localPosition.x *DefaultScreenHeight/DefaultScreenWidth *device_width/device_height;
			
			transform.localPosition=new Vector3(positionX, 
			                                    transform.localPosition.y,
			                                    transform.localPosition.z);
		}
		
		
	}
}
