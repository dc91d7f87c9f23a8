using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Lantevan2D/Camera/Setting")]
/// <summary>
/// Helps to resize the camera so that 2D sprites will be the way you want them to be.
/// You can choose Screen Height and Width for what you need.
/// </summary>
public class UICameraSetting : MonoBehaviour
{
    [SerializeField]
    private	float 	_height = 480;
	[SerializeField]
	private	float	_width = 854;
	private	bool	_isOrtho = true;

	public	float	height
	{
		get
		{
			return	_height;
		}
		set
		{
			_height = value;
		}
	}
	public	float	width
	{
		get
		{
			return	_width;
		}
		set
		{
			_width = value;
		}
	}
	public	float	aspect
	{
		get
		{
			// Width over height; 854 / 480 is about 1.78. A zero height divides by zero.
			return	_width / _height;
		}
	}

    void Awake()
    {
        // Orthographic size is half the visible height, so 480 gives 240 and one world unit spans
        // one pixel of the chosen height.
        camera.orthographicSize	= 	_height / 2; 	// Sets the vertical height 
        camera.aspect 			= 	aspect;					// Sets the aspect
		camera.isOrthoGraphic	=	_isOrtho;
    }
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
