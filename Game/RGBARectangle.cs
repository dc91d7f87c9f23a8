/*
 * BaseRectangle whose size, colour and visible part live in the RectMesh on the same object, which
 * meshWrapper fetches once and caches; Awake assigns ResourcesManager's default primitive
 * material.
 */
using UnityEngine;

/// <summary>
/// 渲染组件,没挂在GameObject上面事情更少
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
[AddComponentMenu("2D/RGBA_Rectangle")]
[RequireComponent(typeof(RectMesh))]
public class RGBARectangle : BaseRectangle
{
    private RectMesh _meshWrapper;

    public bool colorAnimCheck;

    private void Awake()
    {

        renderer.material = ResourcesManager.instance.DefaultPrimitiveMaterial;
    }

    protected override void Start()
    {
        base.Start();
    }

    public RectMesh meshWrapper
    {
        get
        {
            if (_meshWrapper == null)
            {
                _meshWrapper = GetComponent<RectMesh>();
            }
            return _meshWrapper;
        }
    }

    public override Vector2 LocalSize
    {
        get
        {
            return meshWrapper.OrginalSize;
        }
    }

    public void SetSize(Vector2 size)
    {
        meshWrapper.SetSize(size.x, size.y);
    }

    public Color color
    {
        set
        {
            meshWrapper.Color = value;
        }
        get
        {
            return meshWrapper.Color;
        }
    }

    public override Rect Part
    {
        get 
        {
            return meshWrapper.Part;
        }
        set
        {
            // Equal values return early; a part with zero width or height hides the renderer, and
            // a later non-empty part shows it again.
            if (Part == value)
            {
                return;
            }
            meshWrapper.Part = value;
            if (Part.width == 0 || Part.height == 0)
            {
                renderer.enabled = false;
            }
            else if (!renderer.enabled)
            {
                renderer.enabled = true;
            }
        }
    }

    protected override void Update()
    {
        base.Update();
        // While colorAnimCheck is set and the animation component is playing, the current colour
        // is written back through RectMesh.Color's setter every frame.
        if(colorAnimCheck && animation!=null && animation.isPlaying)
        {
            color = this.color;
        }
    }

	[ContextMenu("InstantiateUniqueMesh")]
	public void InstantiateUniqueMesh()
	{
	}
}
