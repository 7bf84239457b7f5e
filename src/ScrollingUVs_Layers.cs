/*
 * Scrolls a named texture's offset on the shared material by uvAnimationRate per second.
 */
using UnityEngine;

public class ScrollingUVs_Layers : MonoBehaviour {
	public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		// The offset keeps accumulating while the renderer is off, so re-enabling shows the
		// current position instead of resuming.
		uvOffset += (uvAnimationRate * Time.deltaTime);
		if(GetComponent<Renderer>().enabled)
		{
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset(textureName, uvOffset);
		}
	}
}
