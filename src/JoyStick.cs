/*
 * A draggable on-screen stick. On press, it records the offset between the knob and the pointer on
 * a plane that faces the camera and passes through the knob. On drag, it moves the knob toward the
 * pointer, clamped to radius from its rest position, and on release it snaps back. On Android and
 * iPhone it follows one finger, whose touch must begin on this collider. Elsewhere any mouse press
 * starts a drag. Input is read only while Objectives.joy_stick_enable_chek is 1 and
 * joystickEnabled is true.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour 
{
	public float radius = 3.0f;
	private Vector3 oldPosition;
	public GameObject cameraObject;
	/// <summary>
	/// -1 means no finger is tracked; it is compared against the int fingerId of each touch.
	/// </summary>
	private float fingerId = -1;
	private Camera _camera;
	public bool joystickEnabled=true;
	
	float dist;
	Vector3 v3Offset;
	Plane plane;
	
	float distanceOffset;
	Ray ray;
	RaycastHit hit;
	
	void Start () 
	{
		// The rest position is captured once, and both clamping and GetPosition are measured from
		// it.
		oldPosition = this.transform.position;
		_camera=	cameraObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(Objectives.joy_stick_enable_chek==1 && joystickEnabled)
		{
			
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				for(int i =0;i < Input.touchCount;i++)
				{
					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					if (Input.GetTouch(i).phase == TouchPhase.Began && Physics.Raycast(ray,out hit) && hit.collider!=null && hit.collider.transform==this.transform){
						fingerId=Input.GetTouch(i).fingerId;
						OnMouseDownEvent(Input.GetTouch(i).position);
					}
					if (Input.GetTouch(i).phase == TouchPhase.Moved){
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled){
						if(Input.GetTouch(i).fingerId == fingerId)
						{
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId=-1;
						}
					}
				}
			}else{
				ray = _camera.ScreenPointToRay (Input.mousePosition);
				if(Input.GetMouseButtonDown(0))
				{
					OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				if(Input.GetMouseButton(0))
				{
					OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
				if(Input.GetMouseButtonUp(0))
				{
					OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
			}
		}
	}
	
	public Vector3 GetPosition()
	{
		// With radius 3, a knob 1.5 units right of rest gives (1, 0, 0), and the clamped maximum
		// gives magnitude 2.
		return (this.transform.position - oldPosition) / radius * 2;
	}
	
	void OnMouseDownEvent(Vector2 touch)
	{
		// The plane is fixed at press time, and drag events reuse it.
		plane.SetNormalAndPosition (_camera.transform.forward, this.transform.position);
		Ray cursorRay = _camera.ScreenPointToRay (touch);
		float dist2;
		plane.Raycast(cursorRay, out dist2);	
		v3Offset = this.transform.position - cursorRay.GetPoint(dist2);
	}
	
	void OnMouseDragEvent(Vector2 touch)
	{
		Ray cursorRay = _camera.ScreenPointToRay (touch);
		
		float dist;
		plane.Raycast(cursorRay, out dist);
		Vector3 v3Pos = cursorRay.GetPoint(dist);
		Vector3 v3TargetPos = v3Pos + v3Offset;
		Vector3 v3Dir = v3TargetPos-oldPosition;
		
		// Example: a target 5 units from rest with radius 3 puts the knob 3 units along the same
		// direction.
		this.transform.position = oldPosition + Vector3.ClampMagnitude (v3Dir, radius);
	}
	
	void OnMouseUpEvent(Vector2 touch)
	{
		this.transform.position = oldPosition;
	}
}
