/*
 * Scrolls a texture on one of the renderer's materials by adding uvAnimationRate times scrolSpeed
 * per second to an accumulated UV offset.
 */
using UnityEngine;

public class MaterialMover : MonoBehaviour
{
    public int materialIndex;
    public float scrolSpeed = 0.5f;
    public Vector2 uvAnimationRate = new Vector2( 0.0f, 1.0f );
    public string textureName = "_MainTex";
    Vector2 uvOffset = Vector2.zero;
	
    void LateUpdate()
    {
        // The offset grows even while the renderer is disabled, so scrolling resumes where it
        // would have been; with the defaults it rises by 0.5 per second on V.
        uvOffset += ( uvAnimationRate * Time.deltaTime * scrolSpeed );
        if( renderer.enabled )
        {
            renderer.materials[materialIndex].SetTextureOffset( textureName, uvOffset );
        }
    }
}
