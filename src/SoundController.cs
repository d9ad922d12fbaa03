/*
 * A mute toggle button: a click inside the GUITexture flips the shared isSoundPause flag and sets
 * the global listener volume to 0 or 1. The icon is refreshed every frame from that static flag.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static bool isSoundPause;
	public Texture2D soundOff;
	public Texture2D soundON;

	
	void Update()
	{				
		if(isSoundPause)
			guiTexture.texture = soundOff;
		else
			guiTexture.texture = soundON;
		
		if(Input.GetMouseButtonDown(0))
		{
			
			// Clicks are ignored while the icon is fully transparent or disabled, and only clicks
			// inside its screen rectangle count.
			if(guiTexture.color.a != 0)
			{
				if (guiTexture.GetScreenRect().Contains(Input.mousePosition) && guiTexture.enabled)
				{					
					if(!isSoundPause)
					{
						isSoundPause = true;
						AudioListener.volume = 0;
					}
					else
					{
						isSoundPause = false;
						AudioListener.volume = 1;
					}
				}
			}
			
		}		
		
	}
}
