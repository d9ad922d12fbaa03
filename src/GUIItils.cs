using UnityEngine;

public class GUIItils : MonoBehaviour 
{	
	private static float zval, xval, xdashval, ydashval;
	
	public static float buttonwidth, buttonheight, pageres, minscreen;
	private static void xfun(float buttonwidth,  float buttonheight)
	{
		xval = (buttonwidth/buttonheight);
	}
	
	private static void xdashfun(float buttonwidth,float pageres, float minscreen)
	{
		xdashval = ((buttonwidth * minscreen)/pageres);
	}
	
	private static void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	
	private static void zfun()
	{
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// Resizes a button so its designed 1280-wide size scales with screen width. Both sides use the
	/// same factor, so the aspect ratio holds.
	/// </summary>
	public static GUITexture FindAndFit(string buttonName)
	{
		// Designed Screen resoltion Width and Height
		
		float width_des = 1280;
		float height_des = 480;
		
		GUITexture aa = GameObject.Find(buttonName).guiTexture;
		
		float bWidth = aa.gameObject.guiTexture.pixelInset.width;
		
		float bHeight = aa.gameObject.guiTexture.pixelInset.height;
		
		// Order matters: each step reads the static result of the one before.
		xfun(bWidth,bHeight);
		xdashfun(bWidth, width_des, height_des);
		ydashfun(height_des, xdashval);
		zfun();
		// Reduces to width bWidth*Screen.width/1280 and height bHeight*Screen.width/1280; a 128x64
		// inset on a 640-wide screen becomes 64x32.
		aa.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		return aa;
	}
	
}
