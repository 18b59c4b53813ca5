/*
 * Swaps the material's main texture to HoverTexture while the pointer is over the required
 * BoxCollider, and back to NormalTexxture on exit; either swap is skipped if its texture is unset.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

[DisallowMultipleComponent]
public class HoverEffect : MonoBehaviour 
{
	public Texture NormalTexxture;
	public Texture HoverTexture;
	void OnMouseOver()
	{
		if(HoverTexture)
		{
			renderer.material.mainTexture = HoverTexture;
		}
	}
	void OnMouseExit()
	{
		if(NormalTexxture)
		{
			renderer.material.mainTexture = NormalTexxture;
		}
	}

}
