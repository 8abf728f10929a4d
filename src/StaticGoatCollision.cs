using UnityEngine; 

public class StaticGoatCollision : MonoBehaviour 
{
	public AnimationClip dieAnimation;
	// Use this for initialization
	void  Start () 
	{
	    
	}
	
	// Update is called once per frame
	void  Update () 
	{
	
	}
	
	void  OnCollisionEnter ( Collision collision ) 
	{
		// Only a "Goat" hit swaps in the die clip; other collisions leave the animation unchanged.
		if(collision.transform.tag == "Goat")
        {
			animation.clip=dieAnimation;
            animation.Play();
        }
	}
}
