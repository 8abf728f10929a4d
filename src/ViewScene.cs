using UnityEngine;
using System.Collections;

public class ViewScene : MonoBehaviour {
	public GameObject lion;
	
	// Use this for initialization
	void  Start () 
	{

		StartCoroutine(Delay());
	}
	
	// Update is called once per frame
	void  Update () {
		// Leaves for "GamePlay" on the first frame with no clip playing, which can come before the
		// 6 s roar.
		if(!animation.isPlaying)
		{
			
		Application.LoadLevel("GamePlay");
		}
	
	}
	IEnumerator Delay() // screen view time
	{

		// Roar starts 6 s after the scene starts.
		yield return new WaitForSeconds(6);
		
		lion.animation.Play("roar");
		
	}
}
