/*
 * Orbits a camera behind a target at a set horizontal distance, easing its yaw and height toward
 * the target's with lerps scaled by frame time. Update reads one mouse drag in the editor, or a
 * single touch elsewhere, and ignores presses inside the screen rectangles built in Start. It
 * turns drag deltas into a yaw offset and a clamped height offset. LateUpdate then uses those
 * offsets after the target has moved this frame. Dragging raises both damping factors to 6 for
 * quicker tracking, and release sets them back to 2, while isPaused stops both input and movement.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowOld : MonoBehaviour
{
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 15.0f;
	// the height we want the camera to be above the target
	public float height = 15.0f;
	public float heightDamping = 5.0f;
	public float rotationDamping = 2.0f;
	[HideInInspector]
	public bool isPaused = false;
	private float wantedRotationAngle;
	private float wantedHeight;
	private Quaternion currentRotation;
	private float currentRotationAngle;
	private float currentHeight;
	private float angle_offsetX = 0.0f;
	private float height_offsetY = 0.0f;
	private Vector3 touch1;
	private Vector3 touch2;
	// for mobile apps
	public int platform = 0;
	
	public float w = Screen.width, h = Screen.height;
	public Rect rect1;
	public Rect rect2;
	public Rect rect3;
	public Rect rect4;
	
	public bool inCraneControl = false;	
	
	public virtual  void  Start ()
	{
		platform = (int) Application.platform;
		// Rectangles are laid out on an 800x480 reference screen and scaled to the real one, with
		// y measured from the top; on a 1600x960 screen, rect2 starts at y 560 and is 400 tall.
		rect1 = new Rect(getX(0), getY(0), getX(800), getY(150));
		rect2 = new Rect(getX(0), getY(280), getX(800), getY(200));
		rect3 = new Rect(getX(600), getY(0), getX(120), getY(480));
	}
	
	/// <summary>
	/// Resets the orbit to straight behind the new target and takes the current height setting as
	/// the starting height offset.
	/// </summary>
	public virtual  void  SetTarget ( Transform  obj  ){
		target = obj;
		angle_offsetX = 0;
		height_offsetY = height;
	}
	
	public virtual  void  Update (){
		if(isPaused) return;
		
		height+=0.01f;
		
		int fingerX1 = 0;
		int fingerX2 = 0;
		int fingerY1 = 0;
		int fingerY2 = 0;
		
		if(platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor){
			// Mouse y is flipped with Screen.height minus y so it matches the top-origin
			// rectangles.
			if(!rect1.Contains( new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			if(!rect2.Contains( new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			if(!rect3.Contains( new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			if(!rect4.Contains( new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))){
				if(!inCraneControl){
				if(Input.GetMouseButtonDown(0)){
					touch1 = Input.mousePosition;
					touch2 = Input.mousePosition;
				}
				
				if(Input.GetMouseButton(0)){
					fingerX1 = (int)touch1.x;
					fingerX2 = (int)Input.mousePosition.x;
					
					fingerY1 = (int) touch2.y;
					fingerY2 = (int) Input.mousePosition.y;
					
					// Integer division halves the horizontal pixel delta into degrees, so a
					// 7-pixel move adds 3 degrees; the vertical delta is scaled by 1/20 and then
					// clamped to -1..4.5.
					angle_offsetX += (fingerX2 - fingerX1)/2;
					height_offsetY -= (fingerY2 - fingerY1)/20f;
					
					if(height_offsetY < -1 ) height_offsetY = -1;
					if(height_offsetY > 4.5f ) height_offsetY = 4.5f;
						
					rotationDamping = 6;
					heightDamping = 6;
					
					// Resetting the anchors every frame makes each delta relative to the previous
					// frame, not to where the press began.
					touch1 = Input.mousePosition;
					touch2 = Input.mousePosition;
				}
			
			if(Input.GetMouseButtonUp(0)){
				rotationDamping = 2;
				heightDamping = 2;
			}
					
			}
			}
		}
		else{
			// The loop runs only when exactly one touch is present, so multi-touch leaves the
			// offsets unchanged.
			for( int i = 0 ; i < Input.touchCount && Input.touchCount==1; i++){
				Touch t = Input.GetTouch(i);
				
				if(!rect1.Contains( new Vector2(t.position.x, Screen.height-t.position.y)))
					if(!rect2.Contains( new Vector2(t.position.x, Screen.height - t.position.y)))
					if(!rect4.Contains( new Vector2(t.position.x, Screen.height - t.position.y)))
					if(!rect3.Contains( new Vector2(t.position.x, Screen.height - t.position.y))){
					if(!inCraneControl){
						if(t.phase == TouchPhase.Began){
							touch1 = t.position;
							touch2 = t.position;
						}
						
						if(t.phase == TouchPhase.Moved){
							fingerX1 = (int)touch1.x;
							fingerX2 = (int)Input.mousePosition.x;
							
							fingerY1 = (int) touch2.y;
							fingerY2 = (int) Input.mousePosition.y;
							
							angle_offsetX += (fingerX2 - fingerX1)/2;
							height_offsetY += (fingerY2 - fingerY1)/20f;
							
							if(height_offsetY < 0 ) height_offsetY = 0;
							if(height_offsetY > 4.5f ) height_offsetY = 4.5f;
							
							touch1 = t.position;
							touch2 = t.position;
							rotationDamping = 6;
							heightDamping = 6;
						}
						
						if(t.phase == TouchPhase.Ended){
							rotationDamping = 2;
							heightDamping = 2;
						}
					}
				}
			}
		}
	}
	
	public virtual  void  LateUpdate (){
		
		if(isPaused) return;
		
		if (!target)
			return;
		
		wantedRotationAngle = target.eulerAngles.y + angle_offsetX;
		wantedHeight = target.position.y + height_offsetY;
		
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		
		// The lerp factor is damping times deltaTime: at damping 2 and 60 fps, each frame closes
		// about 3.3% of the remaining gap.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// The camera is placed distance units back along the smoothed yaw, and then only y is
		// replaced by the smoothed height, so distance stays horizontal.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		// Always look at the target
		transform.LookAt (target);
	}
	
	
	public virtual  void  OnGUI (){
	}
	
	/// <summary>
	/// Maps an x on the 800-wide reference to pixels; the percent step cancels out, so getX(400) is
	/// half the screen width.
	/// </summary>
	public virtual  float  getX ( float  valX  ){
    		float posX = (valX / 800) * 100;
        	
        	return (posX / 100) * Screen.width;
    }
    
    public virtual  float  getY ( float  valY  ){
    		float posY = (valY / 480) * 100;
        	return (posY / 100) * Screen.height;
    }
	
	public virtual  void  Main () {}
}
