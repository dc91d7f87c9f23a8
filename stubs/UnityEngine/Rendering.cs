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
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] _positions = new Vector3[2];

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
        private Vector2[] _uv;
        private Color[] _colors;
        private int[] _triangles;

        public Mesh()
        {
        }

        // Array properties hand out copies and never null, as Unity does.
        public Vector3[] vertices
        {
            get { return Copy(_vertices); }
            set { _vertices = Copy(value); }
        }

        public Vector2[] uv
        {
            get { return Copy(_uv); }
            set { _uv = Copy(value); }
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

        internal Vector3[] RawVertices
        {
            get { return _vertices; }
        }

        public void Clear()
        {
            _vertices = null;
            _uv = null;
            _colors = null;
            _triangles = null;
        }

        // Inert: nothing reads a mesh's bounds.
        public void RecalculateBounds()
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

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
    }

    public class Texture : Object
    {
        public Texture()
        {
        }

        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum RenderTextureFormat
    {
        Depth = 1,
    }

    public class RenderTexture : Texture
    {
    }

    public class Font : Object
    {
        public Font()
        {
        }
    }

    public static class Graphics
    {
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
