/*
 * Logs whether depth render textures are supported, then draws each rendered frame through mat.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{

	public Material mat;
	
	void Awake()
	{
		
		Debug.Log("support:" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth));
	}
	void OnRenderImage(RenderTexture src, RenderTexture dst)
	{
		Graphics.Blit(src, dst,mat);
	}
}
