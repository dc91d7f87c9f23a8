/*
 * Reads the pointer from the mouse or from the first touch, depending on platform, converts it to
 * world space through GameManager's camera, and classifies the pointer state for this frame. The
 * world position is cached in a static field until SetDirty is called. GameManager calls it at the
 * end of LateUpdate, so all reads within a frame share one value. Each instance keeps its own
 * press position and last position for one gesture.
 */
using UnityEngine;

public class TouchWrapper
{
    Vector2 _downPosition;
    Vector2 _lastPosition;

    public Vector2 downPosition
    {
        get
        {
            return _downPosition;
        }
        set
        {
            _downPosition = value;
        }
    }

    public Vector2 lastPosition
    {
        get
        {
            return _lastPosition;
        }
        set
        {
            _lastPosition = value;
        }
    }

    /// <summary>
    /// The current world position minus the last stored one. GameManager updates lastPosition after
    /// the move handlers run.
    /// </summary>
    public Vector2 deltaPosition
    {
        get
        {
            return position - _lastPosition;
        }
    }

    /// <summary>
    /// Static, so the cached position is shared by every instance.
    /// </summary>
    static Vector2 _position;
    /// <summary>
    /// Starts dirty so the first read computes a value.
    /// </summary>
    static bool _isDirty = true;

    public static Vector2 position
    {
        get
        {
            if (_isDirty)
            {
                Vector3 inputPosition = new Vector3(0, 0, 0);
                switch (Application.platform)
                {
                    case RuntimePlatform.OSXEditor:
                    case RuntimePlatform.WindowsEditor:
                        inputPosition = Input.mousePosition;
                        break;
                    case RuntimePlatform.Android:
                        // With no touches the screen point stays at the origin, which maps to the
                        // camera's bottom-left corner.
                        if (Input.touchCount > 0)
                        {
                            inputPosition = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0);
                        }
                        break;
                    default:
                        inputPosition = Input.mousePosition;
                        break;
                }

                // Needs GameManager.instance to have its camera assigned. Reading instance may
                // create a GameManager.
                var pos = GameManager.instance.camera.ScreenToWorldPoint(inputPosition);
                _position = new Vector2(pos.x, pos.y);
                _isDirty = false;
            }
            return _position;
        }

        // Setting this does not clear the dirty flag, so the next read while dirty replaces the
        // value.
        set
        {
            _position = value;
        }
    }

    public static void SetDirty() 
    {
        _isDirty = true;
    }

    /// <summary>
    /// On every platform a press wins over a release, and a release wins over a held or moving
    /// pointer.
    /// </summary>
    public static TouchType touchType
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WindowsEditor:
                    // In the editor, only the left button counts.
                    if (Input.GetMouseButtonDown(0)) {
                        return TouchType.TouchDown;
                    }
                    if (Input.GetMouseButtonUp(0)) {
                        return TouchType.TouchUp;
                    }
                    if (Input.GetMouseButton(0)) {
                        return TouchType.TouchMove;
                    }
                    break;
                case RuntimePlatform.Android:
                    // Only the first touch is read; further fingers are ignored.
                    if (Input.touchCount > 0)
                    {
                        Touch t = Input.touches[0];
                        if (t.phase == TouchPhase.Began)
                        {
                            return TouchType.TouchDown;
                        }
                        // A touch the system canceled ends like a release, so its up event still runs.
                        if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                        {
                            return TouchType.TouchUp;
                        }
                        // Stationary falls through to NULL.
                        if (t.phase == TouchPhase.Moved)
                        {
                            return TouchType.TouchMove;
                        }

                    }
                    break;

                default:
                    if (Input.GetMouseButtonDown(0))
                    {
                        return TouchType.TouchDown;
                    }
                    // A release of any of the three buttons counts as up, while down and move
                    // follow only the left button.
                    if (Input.GetMouseButtonUp(0) ||
                        Input.GetMouseButtonUp(1) ||
                        Input.GetMouseButtonUp(2))
                    {
                        return TouchType.TouchUp;
                    }
                    if (Input.GetMouseButton(0))
                    {
                        return TouchType.TouchMove;
                    }

                    break;
            }
            // Returned when nothing matched, including Android with no touch at all.
            return TouchType.NULL;
        }
    }
}
