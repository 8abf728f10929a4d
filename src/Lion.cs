/*
 * Moves a character controller from an on-screen joystick and a jump button, and picks the
 * animal's texture from the "Cat" PlayerPref. Each Update scales speed by the joystick's larger
 * axis, moves forward or back along the facing, turns by the horizontal axis, applies jump and
 * gravity, then picks a walk, run or idle animation. Two raycasts share the hit field: a short
 * forward ray stops the run animation at hurdles or enemies, and a downward ray slows time over
 * water.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (CharacterController))]

public class Lion : MonoBehaviour {
	public float speed = 5f;
	public float jumpSpeed = 1f;
	bool canJump = true;
	
	public GameObject moveJoystickObject;
	JoyStick moveJoystick;
	
	public GameObject Animal_Object;
	public GameObject Animal_Mesh;
	float finalSpeed;
	CharacterController character;
	Vector3 moveDirection = Vector3.zero;
	Vector3 velocity;
	int hitCount;
	
	DialogButton jumpButton;
	// Use this for initialization

	
	
	void Start () {
		
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>();		
		
		character = GetComponent<CharacterController>();	
		
		// A scene object named JumpButton with a DialogButton must exist, and its touch-down event
		// triggers the same jump as the keyboard.
		jumpButton = GameObject.Find("JumpButton").GetComponent<DialogButton>();
		jumpButton.TouchDown_Click_Event += new System.Action<GameObject>(JumbButton_OnClick);
		// A "Cat" value that matches none of these names leaves the material's texture as it is.
		if(PlayerPrefs.GetString("Cat").Equals("first"))
		{
		Animal_Mesh.renderer.material.mainTexture = first_text;
		}
		else if(PlayerPrefs.GetString("Cat").Equals("black"))
		{
		Animal_Mesh.renderer.material.mainTexture = black_text;
		}
		else if(PlayerPrefs.GetString("Cat").Equals("offwhite"))
		{
		Animal_Mesh.renderer.material.mainTexture = offwhite_text;
		}
		else if(PlayerPrefs.GetString("Cat").Equals("yelowish"))
		{
		Animal_Mesh.renderer.material.mainTexture = yelowish_text;
		}
		else if(PlayerPrefs.GetString("Cat").Equals("white"))
		{
		Animal_Mesh.renderer.material.mainTexture = white_text;
		}
		else if(PlayerPrefs.GetString("Cat").Equals("grey"))
		{
		Animal_Mesh.renderer.material.mainTexture = grey_text;
		}
	}
	
	public void JumbButton_OnClick(GameObject sender)
	{		
		// Jumps only when the joystick is enabled and the character is grounded, and Update's
		// gravity then pulls moveDirection.y back down.
		if(moveJoystick.joystickEnabled == true && character.isGrounded)
		{
		moveDirection.y = jumpSpeed;
		
		Animal_Object.animation.CrossFade("A_jump_all"); 
		}
	}
	
	private float distance;
	
	private int enemyLayer;
	
	GameObject[] List_of_Animals;
	// Update is called once per frame
	
	void Update () {
				
		Vector2 tempJoyPos = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x),Mathf.Abs(moveJoystick.GetPosition().y));		
		// For example, speed 5 and joystick (0.2, -0.6) give 3, and the negative y makes the step
		// below move backward at that speed.
		finalSpeed = speed * (tempJoyPos.x > tempJoyPos.y ? tempJoyPos.x : tempJoyPos.y);
		
		// Raises timeScale by 0.03 a frame up to 1; over water, RayCastWater_Colision sets it to
		// 0.9 at the end of each frame, so it stays between 0.9 and 0.93.
		if(Time.timeScale < 1)
		{
			Time.timeScale += 0.03f;
			if(Time.timeScale > 1)
			{
				Time.timeScale = 1f;
			}
		}
				
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		 
		if(moveJoystick.GetPosition().y < 0)
		{
			character.SimpleMove(forward*-finalSpeed);
		}
		else
		{
			character.SimpleMove(forward*finalSpeed); 
		}
				
		// Turns by the joystick's x value in degrees each frame.
		transform.Rotate(0, moveJoystick.GetPosition().x,0);   
		
			
		
		if(Input.GetButtonDown("Jump") && character.isGrounded){
			moveDirection.y = jumpSpeed;
			Animal_Object.animation.CrossFade("A_jump_all"); 
		}
		 
		
		// Vertical velocity drops by 13 units per second each second, from 0 on the ground, and
		// Move applies it after SimpleMove has handled horizontal motion.
		if(character.isGrounded && moveDirection.y < 0)
		{
			moveDirection.y = 0;
		}
		moveDirection.y -= 13f * Time.deltaTime;
		
		 character.Move(moveDirection * Time.deltaTime);
		
		#region Animation Movements
        if(Mathf.Abs(moveJoystick.GetPosition().y) > 0)
		{		
			// Walk plays at -1.5 when the stick is pulled back, which reverses the clip, and fades
			// in only while not rising from a jump.
			if(Mathf.Abs(moveJoystick.GetPosition().y) < 0.5f)
			{
				Animal_Object.animation["A_walk"].speed =  moveJoystick.GetPosition().y < 0 ? -1.5f : 1.5f;	
				if(moveDirection.y <= 0)
				{
				 	Animal_Object.animation.CrossFade("A_walk");	
				}
				
			}
		}
		
		if(Mathf.Abs(moveJoystick.GetPosition().y) >= 0.5f)
		{
				Animal_Object.animation["A_run"].speed =  1f;
			// CheckRaycasting runs only here, after the moveDirection test, and a hit plays the
			// punch clip instead of run.
			if(moveDirection.y <= 0 && CheckRaycasting() == false)
			{
				Animal_Object.animation.CrossFade("A_run");
			}
			
		}
		else if(moveJoystick.GetPosition().y == 0 && moveDirection.y <= 0 )
		{
			 Animal_Object.animation.CrossFade("A_idle");
		}	
		
		RayCastWater_Colision();

		#endregion
		
	}
	
	public float radius = 5f;
	
	public Camera cam1;
	public Camera cam2;
	public int chek;
	RaycastHit hit;
	
	public Vector3 stuff;
	
	
	public Material Change_Cat;
	
	public Texture first_text;
	public Texture black_text;
	public Texture offwhite_text;
	public Texture yelowish_text;
	public Texture white_text;
	public Texture grey_text;
	
	public bool CheckRaycasting()
	{
		// Casts 0.5 units forward from 0.1 above the pivot and writes the result to the shared hit
		// field.
		Vector3 rayOrigin = new Vector3(transform.position.x,transform.position.y+0.1f,transform.position.z);
		Debug.DrawRay(rayOrigin,transform.forward* 0.5f, Color.red);
		
		if (Physics.Raycast (rayOrigin, transform.TransformDirection(Vector3.forward),out hit, 0.5f)) 
		{
			
			 Debug.Log("Corocdile_ray hit object:"+hit.transform.name);
			
			if(hit.transform.tag == "Hurdle" || hit.transform.tag == "Enemy")
			{					
				StartCoroutine(Came_Change());
				Animal_Object.animation.Play("A_punch_L");	
				Time.timeScale = 1;				
				return true;
			}
		}
		
		return false;
	}
	
	
	// this is for kill speed when in water;
	public bool RayCastWater_Colision()
	{
		Vector3 rayOrigin = new Vector3(transform.position.x,transform.position.y+0.45f,transform.position.z);
	
		
		if (Physics.Raycast (rayOrigin, transform.TransformDirection(Vector3.down),out hit, 2.5f)) 
		{
			
			 Debug.Log("ray hit object:"+hit.transform.name);
			
			if(hit.transform.tag == "water"  )
			{				
				Time.timeScale=0.9f;
					
				return true;
			}
		}
		return false;
	}
	
	IEnumerator Came_Change()
	{
		yield return new WaitForSeconds(1f);
	}
}
