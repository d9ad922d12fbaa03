/*
 * Scrolls the texture of one material on this renderer every physics step, using elapsed time. It
 * moves the texture vertically when front is set and horizontally otherwise, and backward or
 * ToLeft reverses the direction.
 */
using UnityEngine;

public class DallelixTextureMovement : MonoBehaviour
{
	
	public bool ToLeft;
	public bool backward;
	public bool front;
	public float offset;
	public int indexValue;
	public bool StartAnimation = true;
	public float AnimationSpeed = 1f;
	void FixedUpdate() {
		
		if(!StartAnimation)
			return;
		// Offset follows elapsed time, wrapped at 10, so scroll position depends only on Time.time
		// and AnimationSpeed.
		offset = Time.time*AnimationSpeed % 10;
		
		if(front)
		{
		if(backward)
			offset = offset*-1;
		 // Only the Y offset is replaced; X is read back from the material, so the other axis
		 // stays where it was.
		 renderer.materials[indexValue].mainTextureOffset = new Vector2(renderer.materials[indexValue].mainTextureOffset.x,offset);
			
			if(offset>=10 ||offset<=-10)
				offset = 0;
		}
		else
		{
			if(ToLeft)
		        offset = offset*-1;
			renderer.materials[indexValue].mainTextureOffset = new Vector2(offset,renderer.materials[indexValue].mainTextureOffset.y);
			
			if(offset>=10 ||offset<=-10)
				offset = 0;
		}
	}
}
