/*
 * Makes a soldier shoot the wolf once it is within radius_player and not playing "Run": Update
 * starts the Delay coroutine by name and stops it when out of range. After two seconds Delay fires
 * only while chek is 0, spawning a bullet at cube that iTween moves to bulet_move_to, playing the
 * wolf's death, slowing time and setting chek to 1. Delay2 then stores "GameOver" and loads the
 * "Game Over" scene. A "Goat"-tagged collision switches from cam1 to cam2.
 */
using UnityEngine;
using System.Collections;

public class Soldier_Fire : MonoBehaviour {
	public GameObject actual_Bulet;
	public GameObject cube;
	public Transform Wolf_Player;
	public GameObject Wolf_;
	public float chek;
	
	private float distance_player;
	public float radius_player=5f;
	public Transform wolf_mesh;
	public GameObject player;
	public Camera cam1;
	public Camera cam2;
	public int Colision_Chek;
	
	public int death_chek;
	
	public GameObject blood;
	
	public Transform bulet_move_to;
    
    // Use this for initialization
    void Start()
	{
		
	}
    
    // Update is called once per frame
    void Update()
	{
		distance_player = Vector3.Distance(this.gameObject.transform.position, Wolf_.gameObject.transform.position);/// calculate distance 
		if(distance_player < radius_player && !Wolf_.animation.IsPlaying("Run")) // play animation at specific radius
		{
			// This runs every frame in range, so several Delay coroutines can be waiting at once;
			// chek lets only the first one fire.
			StartCoroutine("Delay");
			
		}
		else
		{
			
			 StopCoroutine("Delay");
		}
		
	}
	
	void OnCollisionEnter(Collision collision) //chacking colision
	{
		if(collision.collider.tag == "Goat")
		{	Debug.Log("okkkkkkkkkkkk");
			cam2.enabled = true;
			cam1.enabled = false;
		}
	}
	
	void  OnCollisionExit ( Collision colision)
	{
		
	}
	
	IEnumerator Delay(){ // checking for distance

		yield return new WaitForSeconds(2);
		if(chek == 0)
		{
			audio.Play();
			this.gameObject.animation.Play("FireReady_squat");
			player.GetComponent<Lion>().enabled=false;
			
			this.gameObject.transform.LookAt(wolf_mesh);
			GameObject bulet = Instantiate (actual_Bulet, cube.transform.position, cube.transform.rotation) as GameObject;  // creating bullet
			bulet.renderer.enabled=true;
			iTween.MoveTo(bulet, iTween.Hash("position",bulet_move_to.position,"EaseType", "linear",  "time", 0.5f)); ///nove bullet using itween 
			
			chek=1;
			Wolf_.animation.Play("death");
			// At 0.2 scale the bullet's 0.9 s lifetime and Delay2's 2 s wait run in scaled time,
			// about 4.5 s and 10 s of real time.
			Time.timeScale=0.2f;  ///bullet slowmotion
			 Destroy(bulet,0.9f);
			StartCoroutine(Delay2());
		}
		
	}
	
	IEnumerator Delay2(){ // time after bullet is till live

		yield return new WaitForSeconds(2);
		PlayerPrefs.SetString("GameOver","over");
		PlayerPrefs.Save();
		Application.LoadLevel("Game Over");
		
	}
}
