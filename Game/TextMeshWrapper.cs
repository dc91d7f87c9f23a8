/*
 * Lays out a list of atlas glyph regions as one quad each in a mesh, with optional wrapping at
 * breakWidth and left, middle or right alignment. It also scales glyphs by scaleFactor and clips
 * them to a fractional part of the block. EnsureMesh, run in Awake and OnEnable, binds _mesh to
 * the MeshFilter's mesh, and Set and Color write to _mesh directly. Set first measures the block
 * in unscaled units into _originalSize. It then emits four vertices, uvs and colours and six
 * indices per glyph, with the block centred vertically on the origin.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
public class TextMeshWrapper : MonoBehaviour
{
    public enum Align
    {
        Left,
        Middle,
        Right,
    }

    private Mesh _mesh;
    /// <summary>
    /// Zero disables wrapping and puts every glyph on one row.
    /// </summary>
    public int breakWidth;
    /// <summary>
    /// Without wrapping, Set raises this to the tallest glyph height, truncated to int; with
    /// wrapping, it is used as given.
    /// </summary>
    public int lineHeight;
    public Align align;

    [SerializeField,HideInInspector]
    private Vector2 _originalSize = new Vector2(0.0f, 0.0f);
    [SerializeField,HideInInspector]
    private Color _color = Color.white;
    /// <summary>
    /// Scales glyph sizes and line height in the layout pass, but margin is added unscaled.
    /// </summary>
    [HideInInspector]
    public Vector2 scaleFactor = Vector2.one;

    private void Awake()
    {
        EnsureMesh();
    }

    private void OnEnable()
    {
        EnsureMesh();
    }

    public Mesh EnsureMesh()
    {
        if (_mesh == null)
        {
            MeshFilter mf = GetComponent<MeshFilter>();
            // Reuses the shared mesh, so objects sharing it also share every Set until
            // InstantiateUniqueMesh copies it; null arrays are replaced by empty ones.
            Mesh mesh = mf.sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh();
                mf.mesh = mesh;
            }
            if (mesh.vertices == null)
            {
                mesh.vertices = new Vector3[0];
            }
            if (mesh.uv == null)
            {
                mesh.uv = new Vector2[0];
            }
            if (mesh.colors == null)
            {
                mesh.colors = new Color[0];
            }
            if (mesh.triangles == null)
            {
                mesh.triangles = new int[0];
            }
            _mesh = mesh;
        }
        return _mesh;
    }

    public Vector2 LocalSize
    {
        get
        {
            return _originalSize;
        }
    }

    /// <summary>
    /// Start x of each row, so the block spans from it to it plus width: 0 for Left, -width/2 for
    /// Middle and -width for Right.
    /// </summary>
    private float ResetLinePos(float width)
    {
        if (align == Align.Middle)
        {
            return (-width) / 2;
        }
        else if (align == Align.Right)
        {
            return (-width);
        }

        return 0.0f;
    }

    /// <summary>
    /// Right edge of the block, matching ResetLinePos: for width 100 it is 100, 50 or 0 for Left,
    /// Middle and Right.
    /// </summary>
    private float CalBreakPos(float width)
    {
        if (align == Align.Middle)
        {
            return width / 2;
        }
        else if (align == Align.Right)
        {
            return 0;
        }
        return width;
    }
    
    public void Set(List<ImageRegion> charsRegion, Rect part, float margin)
    {
        float rowWidth = 0.0f;
        _originalSize.Set(0.0f, 0.0f);
        foreach (ImageRegion region in charsRegion)
        {
            // With breakWidth 100, margin 0 and three 40-wide glyphs, the row reaches 80 and the
            // third glyph would make 120. Width becomes 100 and a row is added, and the final step
            // below adds the last row, giving two rows.
            if (breakWidth != 0 && rowWidth + region.width + margin > breakWidth)
            {
                _originalSize.x = breakWidth;
                _originalSize.y += lineHeight;
                rowWidth = 0.0f;
            }
            rowWidth += region.width + margin;
            if (breakWidth == 0 && region.height > lineHeight)
            {
                lineHeight = (int)region.height;
            }
        }

        // With no wrap, the width is the single row's, including the margin after the last glyph.
        if (_originalSize.x == 0)
        {
            _originalSize.x = rowWidth;
        }

        _originalSize.y += lineHeight;

        float scaledWidth = _originalSize.x * scaleFactor.x;
        float scaledHeight = _originalSize.y * scaleFactor.y;

        float linePos = ResetLinePos(scaledWidth);

        Vector3[] vertexBuffer = new Vector3[charsRegion.Count * 4];
        Vector2[] uvBuffer = new Vector2[charsRegion.Count * 4];
        int[] triangleIndices = new int[charsRegion.Count * 6];
        Color[] colors = new Color[charsRegion.Count * 4];

        int arrayIndex = 0;
        // Clip window in block coordinates: with scaledWidth 100, Left alignment and part x from 0
        // to 0.5, x is kept from 0 to 50.
        float minX = linePos + scaledWidth * part.xMin;
        float maxX = linePos + scaledWidth * part.xMax;

        // The block is centred on y 0, so scaledHeight 40 with part y from 0 to 0.5 keeps y from
        // -20 to 0, the lower half.
        float minY = -scaledHeight / 2 + scaledHeight * part.yMin;
        float maxY = -scaledHeight / 2 + scaledHeight * part.yMax;

        float row = 0.0f;
        float breakPos = CalBreakPos(scaledWidth);

        // Scaled into a local, so repeated Set calls with a scale other than one leave the field
        // as it was.
        int scaledLineHeight = (int)(lineHeight * scaleFactor.y);
        foreach (ImageRegion region in charsRegion)
        {
            float scaledTextureWidth = region.width * scaleFactor.x;
            float scaledTextureHeight = region.height * scaleFactor.y;

            // The margin is tested here as in the measuring pass, so both passes wrap at the same
            // glyphs.
            if (breakWidth != 0 && linePos + scaledTextureWidth + margin > breakPos)
            {
                // A wrap returns to the row start and drops one line.
                linePos = ResetLinePos(scaledWidth);
                row += 1;
            }

            float left = linePos;
            float right = linePos + scaledTextureWidth;
            // Each glyph is centred vertically within its row; rows step down by the scaled
            // lineHeight from the top of the block.
            float bottom = scaledHeight / 2 - scaledLineHeight / 2 - scaledTextureHeight / 2 - row * scaledLineHeight;
            // scaledLineHeight / 2 is integer division: scaledHeight 30, scaledLineHeight 15 and
            // glyph height 10 on row 0 give bottom 15 - 7 - 5 = 3 and top 13.
            float top = scaledHeight / 2 - scaledLineHeight / 2 + scaledTextureHeight / 2 - row * scaledLineHeight;

            Rect uvFrame = region.ratioFrame;

            float uvLeft = uvFrame.xMin;
            float uvRight = uvFrame.xMax;

            // Atlas frames count y from the top, so v is flipped here.
            float uvBottom = 1.0f - uvFrame.yMax;
            float uvTop = 1.0f - uvFrame.yMin;

            // Clipping trims the quad and moves the uv edge by the same share: a 20-wide glyph
            // starting 5 left of minX with uv width 0.1 has uvLeft raised by 0.025.
            if (left < minX)
            {
                uvLeft = uvLeft + uvFrame.width * ((minX - left) / scaledTextureWidth);
                left = minX;
            }

            if (right > maxX)
            {
                uvRight = uvRight + uvFrame.width * ((maxX - right) / scaledTextureWidth);
                right = maxX;
            }

            if (bottom < minY)
            {
                uvBottom = uvBottom + uvFrame.height * ((minY - bottom) / scaledTextureHeight);
                bottom = minY;
            }

            if (top > maxY)
            {
                uvTop = uvTop + uvFrame.height * ((maxY - top) / scaledTextureHeight);
                top = maxY;
            }

            vertexBuffer[4 * arrayIndex] = new Vector3(left, bottom, 0);
            vertexBuffer[4 * arrayIndex + 1] = new Vector3(right, bottom, 0);
            vertexBuffer[4 * arrayIndex + 2] = new Vector3(right, top, 0);
            vertexBuffer[4 * arrayIndex + 3] = new Vector3(left, top, 0);

            uvBuffer[4 * arrayIndex] = new Vector2(uvLeft, uvBottom);
            uvBuffer[4 * arrayIndex + 1] = new Vector2(uvRight, uvBottom);
            uvBuffer[4 * arrayIndex + 2] = new Vector2(uvRight, uvTop);
            uvBuffer[4 * arrayIndex + 3] = new Vector2(uvLeft, uvTop);

            colors[4 * arrayIndex] = _color;
            colors[4 * arrayIndex + 1] = _color;
            colors[4 * arrayIndex + 2] = _color;
            colors[4 * arrayIndex + 3] = _color;

            // Two triangles per quad over corners bottom-left, bottom-right, top-right, top-left:
            // (0, 3, 1) and (1, 3, 2), both wound the same way.
            triangleIndices[6 * arrayIndex] = 4 * arrayIndex;
            triangleIndices[6 * arrayIndex + 1] = 4 * arrayIndex + 3;
            triangleIndices[6 * arrayIndex + 2] = 4 * arrayIndex + 1;
            triangleIndices[6 * arrayIndex + 3] = 4 * arrayIndex + 1;
            triangleIndices[6 * arrayIndex + 4] = 4 * arrayIndex + 3;
            triangleIndices[6 * arrayIndex + 5] = 4 * arrayIndex + 2;
            // Advances by the scaled glyph width plus the unscaled margin.
            linePos += scaledTextureWidth + margin;
            ++arrayIndex;
        }

        // Cleared first, so assigning arrays of a new length is not checked against the old
        // triangle indices.
        _mesh.Clear();
        _mesh.vertices = vertexBuffer;
        _mesh.uv = uvBuffer;
        _mesh.colors = colors;
        _mesh.triangles = triangleIndices;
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
            // Sized from vertexCount, so every current vertex changes; _color also feeds the next
            // Set.
            Color[] colors = new Color[_mesh.vertexCount];
            for (int i = 0; i < colors.Length; ++i)
            {
                colors[i] = value;
            }
            _mesh.colors = colors;
        }
    }

    [ContextMenu("UniqueMesh")]
    public void InstantiateUniqueMesh()
    {
        // Replaces the mesh with a copy, so later edits no longer reach other objects using the
        // old one.
        _mesh = Instantiate(_mesh) as Mesh;
        GetComponent<MeshFilter>().mesh = _mesh;
    }
}
