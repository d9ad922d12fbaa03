/*
 * Resizes a named GUITexture's pixel inset so it keeps its size relative to a 1280x480 design
 * layout at the current screen width. The find helpers pass their results through private static
 * fields, and FindAndFit calls them in a fixed order.
 */
using UnityEngine;

public class GUIItils : MonoBehaviour 
{	
	private static float heightDivisor, aspectRatio, scaledWidth, widthDivisor;
	
	public static float buttonwidth, buttonheight, pageres, minscreen;
	private static void findAspectRatio(float buttonwidth,  float buttonheight)
	{
		aspectRatio = (buttonwidth/buttonheight);
	}
	
	private static void findScaledWidth(float buttonwidth,float pageres, float minscreen)
	{
		scaledWidth = ((buttonwidth * minscreen)/pageres);
	}
	
	private static void findWidthDivisor(float minscreen, float scaledWidth)
	{
		widthDivisor = minscreen/scaledWidth;
	}
	
	private static void findHeightDivisor()
	{
		heightDivisor = aspectRatio * widthDivisor;
	}
	
	public static GUITexture FindAndFit(string buttonName)
	{
		// Designed Screen resoltion Width and Height
		
		float width_des = 1280;
		float height_des = 480;
		
		GUITexture button = GameObject.Find(buttonName).guiTexture;
		
		float bWidth = button.pixelInset.width;
		
		float bHeight = button.pixelInset.height;
		
		// Order matters: each helper reads a field the previous one set, and findHeightDivisor
		// needs both aspectRatio and widthDivisor.
		findAspectRatio(bWidth,bHeight);
		findScaledWidth(bWidth, width_des, height_des);
		findWidthDivisor(height_des, scaledWidth);
		findHeightDivisor();
		// Both divisors reduce to 1280 over the inset size. For a 128x64 inset on a 1920-wide
		// screen, widthDivisor is 10 and heightDivisor is 20, which gives a 192x96 inset.
		button.pixelInset = new Rect(0,0,Screen.width/widthDivisor,Screen.width/heightDivisor);
		return button;
	}
	
}
