/*
 * Scene singleton that indexes materials by main texture name and then by shader, and atlas
 * regions by name, building both maps from serialized lists. The instance getter finds the object
 * on first use and, like Awake and OnEnable, calls EnSureInit. EnSureInit loads the default shader
 * and material and builds each map only while it is still null, and ForceInitMap rebuilds both
 * maps. Most lookups return null on a miss, but FindMaterialsByTextureName and FindImage(string,
 * Shader) index the maps directly and throw KeyNotFoundException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ResourcesManager : MonoBehaviour
{
    public const string resourcesPath = "Assets/Resources/";

    public Shader DefaultShader;

    public Material DefaultPrimitiveMaterial;

    /// <summary>
    /// Set by the first Awake or by the instance getter; OnDestroy clears it, so the next access
    /// searches the scene again.
    /// </summary>
    private static ResourcesManager _instance;
    /// <summary>
    /// Texture name to shader to material, with at most one material per shader for each texture
    /// name.
    /// </summary>
    private Dictionary<string, Dictionary<Shader, Material>> _materialMap;
    /// <summary>
    /// Region name to region; the first region with a given name wins.
    /// </summary>
    private Dictionary<string, ImageRegion> _imageMap;

    [HideInInspector]
    public List<ResMeta> resMetas = new List<ResMeta>();
    public List<Material> materials = new List<Material>();
    [HideInInspector]
    public List<ImageRegion> imageRegionList = new List<ImageRegion>();

    public static ResourcesManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ResourcesManager)) as ResourcesManager;   
            }
            // Runs on every access; after the first, each step is skipped because its field is
            // already set.
            _instance.EnSureInit();
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        EnSureInit();
    }

    void OnEnable()
    {
        EnSureInit();
    }

    void OnDisable()
    {

    }

    private void OnDestroy()
    {
        _instance = null;
    }
    
    public void EnSureInit()
    {
        if (DefaultShader == null)
        {
            // Looked up by shader name; Shader.Find returns null when no such shader is available.
            DefaultShader = Shader.Find("Lantevan2D/UnlitTransparent");
        }
        if (DefaultPrimitiveMaterial == null)
        {
            // Loaded by asset name from a Resources folder and hidden in the inspector.
            DefaultPrimitiveMaterial = Resources.Load("PrimativeMaterial", typeof(Material)) as Material;
            DefaultPrimitiveMaterial.hideFlags = HideFlags.HideInInspector;
        }
        if (_materialMap == null)
        {
            GenerateMaterialMap(materials);
        }
        if (_imageMap == null)
        {
            GenerateImageRegionMap(imageRegionList);
        }
    }

    public string[] TextureNames
    {
        get
        {
            // The keys are copied into a new array, so callers may change it without touching the
            // map.
            ICollection keys = _materialMap.Keys;
            string[] names = new string[keys.Count];
            keys.CopyTo(names, 0);
            return names;
        }
    }

    public void ForceInitMap()
    {
        GenerateMaterialMap(materials);
        GenerateImageRegionMap(imageRegionList);
    }
    
    private void GenerateMaterialMap(List<Material> materials)
    {
        _materialMap = new Dictionary<string, Dictionary<Shader, Material>>();
        foreach (Material m in materials)
        {
            AddMaterialToMap(m);
        }
    }

    private void AddMaterialToMap(Material mat)
    {
        // Keyed by the main texture's name, so textures with equal names share an entry; a second
        // material with the same texture and shader is logged and dropped.
        string textureName = mat.mainTexture.name;
        Dictionary<Shader, Material> materialsByShader = null;
        if (!_materialMap.ContainsKey(textureName))
        {
            materialsByShader = new Dictionary<Shader, Material>();
            materialsByShader.Add(mat.shader, mat);
            _materialMap.Add(textureName, materialsByShader);
        }
        else
        {
            materialsByShader = _materialMap[textureName];
            if (!materialsByShader.ContainsKey(mat.shader))
            {
                materialsByShader.Add(mat.shader, mat);
            }
            else
            {
                Debug.LogError("material is existed in the map");
            }
        }
    }

    /// <summary>
    /// region对象存储UV数据
    /// </summary>
    private void GenerateImageRegionMap(List<ImageRegion> imageRegions)
    {
        _imageMap = new Dictionary<string, ImageRegion>();
        foreach (ImageRegion region in imageRegions)
        {
            // Names after the first are skipped silently.
            if (!_imageMap.ContainsKey(region.name))
            {
                _imageMap.Add(region.name, region);
            }
        }
    }

    public Dictionary<string, ImageRegion> ImageRegionMap
    {
        get
        {
            return _imageMap;
        }
    }

    //查找Texture
    public Texture2D FindTexture(string textureName)
    {
        if (!_materialMap.ContainsKey(textureName))
        {
            return null;
        }
        // Returns the main texture of whichever material the dictionary enumerates first.
        foreach (Material mat in _materialMap[textureName].Values)
        {
            return mat.mainTexture as Texture2D;
        }
        return null;
    }

    public IDictionary<Shader, Material> FindMaterialsByTextureName(string textureName)
    {
        // The indexer throws KeyNotFoundException for an unknown name instead of returning null.
        return _materialMap[textureName];
    }

    //查找材质球
    public Material FindMaterial(string textureName, Shader shader)
    {
        // Returns null for an unknown texture, a null shader, or a shader not registered for that
        // texture.
        if (!_materialMap.ContainsKey(textureName))
        {
            return null;
        }
        if (shader == null)
        {
            return null;
        }
        if (!_materialMap[textureName].ContainsKey(shader))
        {
            return null;
        }
        return _materialMap[textureName][shader];
    }

    public Material FindDefaultMaterial(string textureName)
    {
        if (!_materialMap.ContainsKey(textureName))
        {
            return null;
        }
        // Whichever material the dictionary enumerates first serves as the default.
        foreach (Material mat in _materialMap[textureName].Values)
        {
            return mat;
        }
        return null;
    }

    public ImageRegion FindImageRegion(string regionName)
    {
        if (!_imageMap.ContainsKey(regionName))
        {
            return null;
        }

        return _imageMap[regionName];
    }

    public Image FindImage(string regionName, Shader shader)
    {
        // A null shader falls back to DefaultShader.
        if (shader == null)
        {
            shader = DefaultShader;
        }
        ImageRegion region = _imageMap[regionName];
        Material mat = _materialMap[region.textureName][shader];
        return new Image(region, mat);
    }

    public Image FindImage(ImageRegion region, Shader shader)
    {
        // A missing material is logged, but an Image with a null material is still returned.
        Material mat = FindMaterial(region.textureName, shader);
        if (mat == null)
        {
            Debug.LogError("Can't find key:" + region.textureName);
        }
        return new Image(region, mat);
    }

    /// <summary>
    /// Returns null for a null or unknown region name. With no material given, the texture's
    /// DefaultShader material is used, and its shader picks the entry; if the texture has none, null.
    /// </summary>
    public Image? FindImage(string regionName, Material mat)
    {
        if (regionName == null)
        {
            return null;
        }
        if (!_imageMap.ContainsKey(regionName))
        {
            return null;
        }

        ImageRegion region = _imageMap[regionName];
        if (mat == null)
        {
            mat = FindMaterial(region.textureName, DefaultShader);
            if (mat == null)
            {
                return null;
            }
        }

        // Looks up by the material's shader, so the Image holds the registered material for that
        // texture and shader, which need not be mat itself.
        return FindImage(region, mat.shader);
    }

    public List<Shader> FindShaders(Texture2D texture)
    {
        // Returns an empty list, never null, when the texture is null or unknown.
        List<Shader> result = new List<Shader>();
        if (texture == null)
        {
            return result;
        }

        if (!_materialMap.ContainsKey(texture.name))
        {
            return result;
        }

        Dictionary<Shader, Material>.KeyCollection shaders = _materialMap[texture.name].Keys;
        foreach (Shader shader in shaders)
        {
            result.Add(shader);
        }
        return result;
    }

    /// <summary>
    /// Pairs a JSON file path with shaders; the constructor starts the list with one shader.
    /// </summary>
    [Serializable]
    public class ResMeta
    {
        public string jsonFilePath;

        public List<Shader> shaders;

        public ResMeta(string jsonFilePath, Shader shader)
        {
            this.jsonFilePath = jsonFilePath;

            shaders = new List<Shader>();
            shaders.Add(shader);
        }
    }
}
