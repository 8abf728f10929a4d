/*
 * Maps positions and sizes laid out for a 960 by 640 reference screen onto the current screen,
 * either scaling straight to Screen.width and Screen.height or correcting x values by the ratio of
 * the current aspect to the 3:2 reference aspect. It also reports the back key and whether a local
 * or carrier network is reachable.
 */
using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		
		
		// The percentage steps cancel, so the result is valX / 960 * Screen.width; 480 on a
		// 1920-wide screen gives 960.
		var percentage = valX / 960 * 100; 		//get that percentage out of 100
        return (percentage / 100) * Screen.width; //convert percentage into pixels
		
	}
	public static float getY(float valY)
	{
		var percentage = valY / 640 * 100;       //get that percentage out of 100
        return (percentage / 100) * Screen.height; //conver percentage into pixels
	}
	
	public bool isBackKeyPressed(){
		if(Input.GetKeyDown(KeyCode.Escape))
		{return true;}
		else
		return false;
	}
	
	public static float percX(float valX)
	{
		
		
		var percentage = valX / 960 * 100; 		//get that percentage out of 100
        return (percentage / 100) * Screen.width; //convert percentage into pixels
		
	}
	public static float percY(float valY)
	{
		var percentage = valY / 640 * 100;       //get that percentage out of 100
        return (percentage / 100) * Screen.height; //conver percentage into pixels
	}
	
	
	public static Vector3 getVector3(Vector3 vect)
	{
		// The factor is 640/960 times width/height: on 1920x1080 about 0.667 times 1.778, roughly
		// 1.19, and exactly 1 on a 960x640 screen.
		vect.x=vect.x*640/960*Screen.width/Screen.height;
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj)
	{
		var oldX=obj.localScale.x;
		var oldY=obj.localScale.y;
		var newX=oldX*640/960*Screen.width/Screen.height;
		var newY=oldY*960/640*Screen.width/Screen.height;
		
		
		
		// Only x scale and x position are corrected; y and z keep their values.
		obj.localScale=new Vector3(newX, obj.localScale.y, obj.localScale.z);
		
		var xpos=obj.localPosition.x*640/960*Screen.width/Screen.height;
		
		obj.localPosition=new Vector3(xpos, obj.localPosition.y, obj.localPosition.z);
	}
	
	
	public static float getMultiObjectX(Transform obj)
	{
		
		var oldX=obj.localScale.x;
		var newX=oldX*640/960*Screen.width/Screen.height;
		
		return newX;
	}

	
	
	public static float getMultiObjectY(Transform obj)
	{
		
		var oldY=obj.localScale.y;
		var newY=oldY*960/640*Screen.width/Screen.height;
		return newY;
	}
	
	
	
	public static float getMultiObjPosX(float x)
	{
		var xpos=x*640/960*Screen.width/Screen.height;
		return xpos;
	}
	
	///MISCELLANEOUS METHODS ARE HERE
	public static bool isInternetConnected()
	{
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
