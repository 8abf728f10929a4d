using UnityEngine;

/// <summary>
/// Plays a random clip from the list each time an animation-complete event arrives.
/// </summary>
public class GoatAnimationSwitcher : MonoBehaviour {
	
	public AnimationClip[] RandomAnimationNames;
	//Private
	private Lion goatScript;
	
	void Start () {
		goatScript=this.transform.GetComponent<Lion>();
	}
	
	//Called from Goat side this time because it's self obligating

	public void onAnimationCompleteEvent(){
	
		// Throws if the list is empty.
		int randomIndex=Random.Range(0,RandomAnimationNames.Length);
		Debug.Log("OnAnimationCompleteEvent " + RandomAnimationNames[randomIndex].name);
		animation.Play(RandomAnimationNames[randomIndex].name);
	}
}
