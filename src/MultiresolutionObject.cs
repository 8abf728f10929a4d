/*
 * Adapts a sprite to the screen: Start forces landscape-left, then multiplies the object's local x
 * scale and local x position by 480/800 × width/height, which is 1 on an 800×480 screen.
 * MultiScaleX applies the same position factor to any object.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

	public float x;
	public float y;
	private SpriteRenderer render;

	// Use this for initialization
	void Start () {

		this.x=800;
		this.y=480; 
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		render = gameObject.GetComponent<SpriteRenderer>();
		Vector3 scal = Camera.main.WorldToScreenPoint(render.transform.localScale);
		float h = Screen.width;
		float v = Screen.height;
		float x = transform.localScale.x;
		float y = transform.localScale.y;
		float scaleX = x * 480f / 800f * v / h;
		float scaleY = x * 480f / 800f * h / v;
		float scaleXX = x * 800f / 480f * h / v;
		float scaleYY = x * 800f / 480f * v / h;
		
		float yscaleX = y * 480f / 800f * v / h;
		float yscaleY = y * 480f / 800f * h / v;
		float yscaleXX = y * 800f / 480f * h / v;
		float yscaleYY = y * 800f / 480f * v / h;
		
		// For example, on a 1280×720 screen: 0.6 × 1280/720 ≈ 1.067, so an x scale of 1 becomes
		// about 1.067 while y and z stay as they were.
		transform.localScale = new Vector3(scaleY, transform.localScale.y, transform.localScale.z);

		float lpx = transform.localPosition.x * 480f / 800f * h / v;
		transform.localPosition = new Vector3(lpx, transform.localPosition.y, transform.localPosition.z);
	}//Start

	public static void MultiScaleX(GameObject obj){
		// Reads the current Screen size on each call; calling it twice on one object applies the
		// factor twice.
		float lpx = obj.transform.localPosition.x * 480f / 800f * Screen.width / Screen.height;
		obj.transform.localPosition = new Vector3(lpx, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}//class
