using UnityEngine;
public class Utils
{
	public static float percX(float valX) {
		
		// Maps a coordinate from an 800x480 layout to the screen; 400 on a 1920-wide screen gives
		// 960.
		float k = (valX / 800f) * 100;  // mobile's horizontal size is 800.
		return (k / 100)	 * Screen.width;
	}
	
	public static float percY(float valY){
		
		float k = (valY / 480f) * 100;  // mobile's vertical size is 480.
		return	 (k / 100) * Screen.height;
	}
	
	/// <summary>
	/// Same result as percY.
	/// </summary>
	public static float getY(float valY){
		
		float k = (valY / 480f) * 100;  // mobile's vertical size is 480.
		return	 (k / 100) * Screen.height;
	}
	
	public static float getX(float valX) {
		
		float k = (valX / 800f) * 100;  // mobile's horizontal size is 800.
		return (k / 100)	 * Screen.width;
	}
	
	public bool isBackKeyPressed(){
		return Input.GetKeyDown (KeyCode.Escape);
	}
}
