using UnityEngine;

/// <summary>
/// A touchable button; disabling the component makes it inert.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;

	void OnMouseDown()
	{
		if(enabled && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}
