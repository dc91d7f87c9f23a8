// Unity engine stand-in: renderers, meshes, materials, shaders and textures. Nothing is drawn;
// state is kept and read back. Renderer.bounds is real (world box of the mesh).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private bool _enabled = true;
        private Material _material;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        // One material slot: material and sharedMaterial are the same object here (Unity would
        // instance the material on first `material` read; nothing here depends on that copy).
        public Material material
        {
            get { return _material; }
            set { _material = value; }
        }

        public Material sharedMaterial
        {
            get { return _material; }
            set { _material = value; }
        }

        public Material[] materials
        {
            get { return _material == null ? new Material[0] : new Material[] { _material }; }
            set { _material = value != null && value.Length > 0 ? value[0] : null; }
        }

        public Material[] sharedMaterials
        {
            get { return materials; }
            set { materials = value; }
        }

        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
        public int sortingOrder { get; set; }

        // Visible while enabled on an active object (there is no real camera culling).
        public bool isVisible
        {
            get { return _enabled && gameObject.activeInHierarchy; }
        }

        // World-space box around the MeshFilter's mesh vertices; without vertices, a unit box at
        // the transform's position scaled by lossyScale.
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                MeshFilter filter = GetComponent<MeshFilter>();
                Mesh mesh = filter != null ? filter.sharedMesh : null;
                Vector3[] vertices = mesh != null ? mesh.RawVertices : null;
                if (vertices != null && vertices.Length > 0)
                {
                    Vector3 first = t.TransformPoint(vertices[0]);
                    Bounds b = new Bounds(first, Vector3.zero);
                    for (int i = 1; i < vertices.Length; i++)
                        b.Encapsulate(t.TransformPoint(vertices[i]));
                    return b;
                }
                Vector3 s = t.lossyScale;
                return new Bounds(t.position, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public bool autodestruct { get; set; }
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] _positions = new Vector3[2];

        public bool useWorldSpace { get; set; } = true;

        public int positionCount
        {
            get { return _positions.Length; }
            set { SetVertexCount(value); }
        }

        public void SetVertexCount(int count)
        {
            if (count < 0) count = 0;
            System.Array.Resize(ref _positions, count);
        }

        // Unity logs an error for an index out of range; here it is ignored.
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= _positions.Length)
                return;
            // Copy before writing: a cloned renderer may still share the array with its original.
            Vector3[] copy = (Vector3[])_positions.Clone();
            copy[index] = position;
            _positions = copy;
        }

        public Vector3 GetPosition(int index)
        {
            return index >= 0 && index < _positions.Length ? _positions[index] : Vector3.zero;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
    }

    public class MeshFilter : Component
    {
        private Mesh _mesh;

        // As Unity: reading `mesh` with nothing assigned creates and assigns a new mesh.
        public Mesh mesh
        {
            get
            {
                if (_mesh == null)
                    _mesh = new Mesh();
                return _mesh;
            }
            set { _mesh = value; }
        }

        public Mesh sharedMesh
        {
            get { return _mesh; }
            set { _mesh = value; }
        }
    }

    public class Mesh : Object
    {
        private Vector3[] _vertices;
        private Vector3[] _normals;
        private Vector2[] _uv;
        private Vector2[] _uv2;
        private Color[] _colors;
        private int[] _triangles;
        private Bounds _bounds;

        public Mesh()
        {
        }

        public Mesh(string name)
        {
            this.name = name;
        }

        // Array properties hand out copies and never null, as Unity does.
        public Vector3[] vertices
        {
            get { return Copy(_vertices); }
            set { _vertices = Copy(value); }
        }

        public Vector3[] normals
        {
            get { return Copy(_normals); }
            set { _normals = Copy(value); }
        }

        public Vector2[] uv
        {
            get { return Copy(_uv); }
            set { _uv = Copy(value); }
        }

        public Vector2[] uv2
        {
            get { return Copy(_uv2); }
            set { _uv2 = Copy(value); }
        }

        public Color[] colors
        {
            get { return Copy(_colors); }
            set { _colors = Copy(value); }
        }

        public int[] triangles
        {
            get { return Copy(_triangles); }
            set { _triangles = Copy(value); }
        }

        public int vertexCount
        {
            get { return _vertices == null ? 0 : _vertices.Length; }
        }

        public Bounds bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }

        internal Vector3[] RawVertices
        {
            get { return _vertices; }
        }

        public void Clear()
        {
            _vertices = null;
            _normals = null;
            _uv = null;
            _uv2 = null;
            _colors = null;
            _triangles = null;
            _bounds = new Bounds();
        }

        public void RecalculateBounds()
        {
            if (_vertices == null || _vertices.Length == 0)
            {
                _bounds = new Bounds();
                return;
            }
            Bounds b = new Bounds(_vertices[0], Vector3.zero);
            for (int i = 1; i < _vertices.Length; i++)
                b.Encapsulate(_vertices[i]);
            _bounds = b;
        }

        public void RecalculateNormals()
        {
        }

        public void MarkDynamic()
        {
        }

        private static T[] Copy<T>(T[] source)
        {
            if (source == null)
                return new T[0];
            return (T[])source.Clone();
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> _byName = new Dictionary<string, Shader>();

        public Shader()
        {
        }

        public Shader(string name)
        {
            this.name = name;
        }

        // The same Shader object for the same name, for the whole run (callers use it as a key).
        public static Shader Find(string name)
        {
            if (name == null)
                return null;
            lock (_byName)
            {
                Shader shader;
                if (!_byName.TryGetValue(name, out shader))
                {
                    shader = new Shader(name);
                    _byName[name] = shader;
                }
                return shader;
            }
        }
    }

    public class Material : Object
    {
        public Material()
        {
        }

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            if (source != null)
            {
                name = source.name;
                shader = source.shader;
                mainTexture = source.mainTexture;
                color = source.color;
                mainTextureOffset = source.mainTextureOffset;
                mainTextureScale = source.mainTextureScale;
                renderQueue = source.renderQueue;
            }
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public int renderQueue { get; set; }
    }

    public class Texture : Object
    {
        public Texture()
        {
        }

        public Texture(string name)
        {
            this.name = name;
        }

        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(string name) : base(name)
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void Apply()
        {
        }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Shadowmap = 3,
        RGB565 = 4,
        ARGB4444 = 5,
        ARGB1555 = 6,
        Default = 7,
    }

    public class RenderTexture : Texture
    {
        public RenderTexture()
        {
        }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
            : this(width, height, depth)
        {
            this.format = format;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
    }

    public class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }

    // Not in the contract's file list; only TestScript asks it. Nothing is rendered here.
    public static class SystemInfo
    {
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return false;
        }
    }
}
