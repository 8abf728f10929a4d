using UnityEngine;

/// <summary>
/// Sits on the cat and reports each object it runs into; an object retagged "Untagged" was already
/// taken and is not reported again.
/// </summary>
public class CatCollisionScript : MonoBehaviour {

	public static event System.Action<GameObject> GoatCollisionWithObjectType_;

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag != "Untagged" && GoatCollisionWithObjectType_ != null)
		{
			GoatCollisionWithObjectType_(collision.gameObject);
		}
	}
}
