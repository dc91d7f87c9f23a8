/*
 * Sets the attached camera's aspect ratio to a fixed value once at Start, in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Camera3DFix : MonoBehaviour 
{
	public Camera3DFix()
	{

	}

	void Start () 
	{
		camera.aspect = 1.7791667f;
	}
}
