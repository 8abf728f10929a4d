/*
 * Clicking this object's collider shows the loading object and loads "GamePlay".
 */
using UnityEngine;

public class Skip_Text : MonoBehaviour {
public GameObject loading;
	void  OnMouseDown ()  {
		loading.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	
}
