/*
 * Builds and maintains a four-vertex quad on the object's MeshFilter from a stored size, UV
 * rectangle, color, scale factor and visible fraction (_part). All of these are serialized so the
 * mesh can be rebuilt. The mesh property lazily takes the filter's shared mesh, or a new one, and
 * reapplies every stored value. Each setter stores its value first and then rebuilds the affected
 * mesh data. _part crops the quad and its UVs by the same fractions, so the texture stays in place
 * while cropping.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
public class RectMesh : MonoBehaviour {

	Mesh _mesh;

    [SerializeField][HideInInspector]
    Rect _part = new Rect(0, 0, 1, 1);
    public bool hasUV = false;

    [SerializeField][HideInInspector]
    Vector2 _originalSize = new Vector2(0, 0);

    [SerializeField][HideInInspector]
    Rect _originalUV = new Rect(0, 0, 1, 1);
    
    [SerializeField][HideInInspector]
    Color _color = Color.white;

    [SerializeField][HideInInspector]
    Vector2 _scaleFactor = Vector2.one;
	
	void OnEnable()
	{
        // Reading the property forces the mesh to be built as soon as the component is enabled.
        var m = mesh;
	}
	
	public Mesh mesh
	{
		get
		{
			if (_mesh == null)
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				if (filter.sharedMesh == null) {
					_mesh = new Mesh();
				}
				else
				{
					// _mesh is set before SetSize and Color run, because both read the mesh
					// property again and would otherwise re-enter this branch.
					_mesh = filter.sharedMesh;
				}
				SetSize(_originalSize.x, _originalSize.y);
				Color = _color;
                if (hasUV)
                {
                    SetUV(_originalUV.x, _originalUV.y, _originalUV.width, _originalUV.height);
                }
				// A negative product means exactly one axis is mirrored, which reverses the
				// winding. The alternate index order keeps the same facing.
				if (_scaleFactor.x * _scaleFactor.y < 0)
                {
					_mesh.triangles = new int[] { 0, 1, 3, 3, 1, 2 };
                }
				else
                {
					_mesh.triangles = new int[] { 0, 3, 1, 1, 3, 2 };
                }
				filter.mesh = _mesh;
			}
			return _mesh;
		}
	}
	
    public Vector2 OrginalSize
    {
        get
        {
            return _originalSize;
        }
    }
    
	/// <summary>
	/// Stores the unscaled size, applies the scale factor, centers the quad on the origin and then
	/// crops it by _part. For example, width 100 with xMin 0.25 gives left -25 and right 50, the
	/// same edges as in the full quad. Vertices go bottom-left, bottom-right, top-right, top-left.
	/// </summary>
	public void SetSize(float width, float height)
	{
		_originalSize.Set(width, height);
		width *= _scaleFactor.x;
		height *= _scaleFactor.y;

		float halfWidth = width/2;
		float halfHeight = height/2;
		
		float left = width * _part.xMin - halfWidth;
		float right = width * _part.xMax - halfWidth;
		float top = height * _part.yMax - halfHeight;
		float bottom = height * _part.yMin - halfHeight;
		
		mesh.vertices = new Vector3[4]
		{
			new Vector3(left, bottom, 0),
			new Vector3(right, bottom, 0),
			new Vector3(right, top, 0),
			new Vector3(left, top, 0)
		};
        mesh.RecalculateBounds();
	}
	
	public void SetUV(float x, float y, float w, float h)
	{
        hasUV = true;
        _originalUV.Set(x, y, w, h);
		// Flips the rectangle from a top-left origin to UV's bottom-left origin. For example, y 0
		// with h 0.25 becomes 0.75.
		y = 1 - y - h;
		
		// Applies the same _part fractions as SetSize, so the UVs match the cropped vertices.
		float uvLeft = x + w * _part.xMin;
        float uvRight = x + w * _part.xMax;
		float uvButtom = y + h * _part.yMin;
		float uvTop = y + h * _part.yMax;
		
		mesh.uv = new Vector2[4] {
			new Vector2(uvLeft, uvButtom),
			new Vector2(uvRight, uvButtom),
			new Vector2(uvRight, uvTop),
			new Vector2(uvLeft, uvTop),
		};
	}
	
	public Vector2 ScaleFactor
	{
		get
		{
			return _scaleFactor;
		}
		set
		{
			// Goes through the lazy mesh property, so it works before OnEnable has built the mesh.
			_scaleFactor = value;
			// Same winding rule as in the mesh getter.
			if (_scaleFactor.x * _scaleFactor.y < 0)
			{
				mesh.triangles = new int[] { 0, 1, 3, 3, 1, 2 };
			}
			else
			{
				mesh.triangles = new int[] { 0, 3, 1, 1, 3, 2 };
			}
			SetSize(_originalSize.x, _originalSize.y);
		}
	}
	
	public Color Color
	{
		get
		{
			return _color;
		}
		set
		{
			_color = value;
			mesh.colors = new Color[4] {
				_color,
				_color,
				_color,
				_color,
			};
		}
	}
	
	public Rect Part
	{
		get
		{
			return _part;
		}
		set
		{
			// Clamps to the unit square. A part that is fully outside becomes the zero rectangle
			// from Utils.Intersects.
			_part = Utils.Intersects(value, new Rect(0, 0, 1, 1));
			SetSize(_originalSize.x, _originalSize.y);
			if (mesh.uv != null)
			{
                // Rebuilds the UVs from the stored _originalUV so they pick up the new part.
                SetUV(_originalUV.xMin, _originalUV.yMin, _originalUV.width, _originalUV.height);
			}
		}
	}

	public Mesh SharedMesh
	{
		get
		{
			// Returns the field directly without building it, so this is null until mesh has been
			// read.
			return _mesh;
		}
	}
	
	[ContextMenu("UniqueMesh")]
	public void InstantiateUniqueMesh()
	{
        // Instantiate copies the mesh, so later edits no longer affect other objects that share
        // the old one.
        _mesh = Instantiate(mesh) as Mesh;
        GetComponent<MeshFilter>().mesh = _mesh;
	}
	
}
