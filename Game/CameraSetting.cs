/*
 * Sets up the camera on its own object for orthographic rendering at a fixed design resolution,
 * and renames that object to a shared name. This also runs in the editor. The values are applied
 * only in Awake, so later changes to height or width do not reach the camera.
 */
using UnityEngine;
[AddComponentMenu("Lantevan2D/Camera/Setting")]
[ExecuteInEditMode]
public class CameraSetting : MonoBehaviour
{
    [SerializeField]
    float _height = 480;

    [SerializeField]
    float _width = 854;

    bool _isOrtho = true;

    public static string CameraName = "Lantevan2DCamera";

    public float height
    {
        set
        {
            _height = value;
        }
        get
        {
            return _height;
        }
    }
    public float width
    {
        set
        {
            _width = value;
        }
        get
        {
            return _width;
        }
    }

    public float aspect
    {
        get
        {
            return _width / _height;
        }
    }

    void Awake()
    {
        // orthographicSize is half the visible height, so a height of 480 shows 480 world units
        // vertically. With the aspect at 854/480, about 1.78, 854 units are visible across.
        camera.orthographicSize = _height / 2;
        camera.aspect = aspect;
        camera.isOrthoGraphic = _isOrtho;

        // This renames the GameObject, not the camera component.
        name = CameraName;
    }
}
