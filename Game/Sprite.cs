/*
 * Draws one atlas image region on a quad mesh and steps UV frame animations every frame. SetImage
 * resolves a region name through ResourcesManager, sizes the mesh to the region's pixel size, sets
 * its UVs from the region's ratio frame, then swaps the renderer material. Update runs the base
 * update first, then advances the current UV animation. When UpdateTo reports an end, the callback
 * fires and playback falls back to the main animation index; Awake sets that index to -1, so by
 * default playback just stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 渲染组件,没挂在GameObject上面事情更少
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
[AddComponentMenu("2D/Sprite")]
public class Sprite : RGBARectangle
{
    [SerializeField, HideInInspector]
    private string _imageRegionKey = string.Empty;

    /// <summary>
    /// Each entry is initialised in Awake with the shader of the renderer's shared material at that
    /// moment.
    /// </summary>
    public UVAnimation[] uvAnimations;
	private int _mainAnimationIndex;
	/// <summary>
	/// Update steps only the animation at this index, and only while the index is inside the array;
	/// a negative value pauses stepping without error.
	/// </summary>
	private int _currentAnimationIndex;

    public DelegateUVAnimationEnd whenUVAnimationEnd;

    //---------------Private Fields-----------

    private Vector2[] _uvs = new Vector2[4];

    public Texture texture
    {
		get
		{
			return renderer.sharedMaterial.mainTexture;
		}
    }

    private void Awake()
    {
        InitAnimations();

		// Runs after InitAnimations; -1 means no main animation to return to when one ends.
		this._mainAnimationIndex = -1;
		this._currentAnimationIndex = 0;
        
    }

    protected override void Start()
    {
        base.Start();
    }

    private void InitAnimations()
    {
        if (uvAnimations != null)
        {
            foreach (UVAnimation anim in uvAnimations)
            {
                anim.Init(shader);
            }
        }
    }

	/// <summary>
	/// 获取渲染器正在使用的材质球的shader
	/// </summary>
	public Shader shader
	{
		get
		{
			return renderer.sharedMaterial.shader;
		}
	}

    //--------------- Public interfaces-----------

    public string ImageRegionKey
    {
        get
        {
            return _imageRegionKey;
        }
    }

    public void SetImage(Image image)
    {
        SetImageRegion(image.region);
        // The material is set after the mesh size and UVs. Changing the region alone does not
        // change which texture is drawn.
        renderer.material = image.material;
    }

    public void SetImage(string regionName)
    {
        if (renderer.sharedMaterial == null)
        {
            DebugUtil.Log(gameObject.name);
        }
        // The current material picks the shader; with none, the texture's DefaultShader material
        // is used.
        Image? image = ResourcesManager.instance.FindImage(regionName, renderer.sharedMaterial);
        if (image == null)
        {
            string message = "can't find image:" + regionName + ",GameObject:" + this.name;
            GameObject g = this.gameObject;
            // Logs the full parent chain to locate the object in the hierarchy.
            while (g.transform.parent != null)
            {
                g = g.transform.parent.gameObject;
                message += "-->" + g.name;
            }
            Debug.LogError(message);
            return;
        }
        SetImage(image.Value);
    }

    public bool renderable
    {
        get
        {
            return renderer.enabled;
        }
        set
        {
            renderer.enabled = value;
        }
    }
    

    private void SetImageRegionByName(string name)
    {
        System.Collections.IDictionary dict = ResourcesManager.instance.ImageRegionMap;
        if (dict.Contains(name))
        {
            ImageRegion region = dict[name] as ImageRegion;
            SetImageRegion(region);
        }
        else
        {
            // An unknown name passes null on, which logs an error and leaves the mesh size and UVs
            // as they were.
            SetImageRegion(null);
        }
    }

    private void SetImageRegion(ImageRegion imageRegion)
    {
        if (imageRegion == null)
        {
            Debug.LogError("Image is Null,Gameobject:" + gameObject.name);
            return;
        }
        Rect rect = imageRegion.ratioFrame;

        _imageRegionKey = imageRegion.name;
        // The mesh takes the region's pixel size directly as its local size.
        meshWrapper.SetSize(imageRegion.width, imageRegion.height);
        meshWrapper.SetUV(rect.x, rect.y, rect.width, rect.height);
    }

    public void PlayAnimation(int index)
    {
		_currentAnimationIndex = index;
		// Negative index stops playback; an index past the array throws.
		if (_currentAnimationIndex >= 0)
		{
			uvAnimations[_currentAnimationIndex].Play();
		}
    }

    public void StopAnimation()
    {
        _currentAnimationIndex = -1;
    }
    
    protected override void Update()
    {
        base.Update();
        // The range checks let a stopped (-1) or stale index skip stepping. PlayAnimation, by
        // contrast, indexes the array directly.
        if (uvAnimations != null && uvAnimations.Length > 0
            && _currentAnimationIndex >=0 && _currentAnimationIndex < uvAnimations.Length
            && uvAnimations[_currentAnimationIndex].UpdateTo(this))
        {
            if (whenUVAnimationEnd != null)
            {
                // The callback receives the finished index before StopAnimation resets it to -1.
                whenUVAnimationEnd(this, _currentAnimationIndex);
            }

			StopAnimation();
			PlayAnimation(this._mainAnimationIndex);
        }
    }

    public static Sprite InstantiateWithMesh(Sprite original)
    {
        GameObject go = Instantiate(original.gameObject) as GameObject;
		Sprite uisprite = go.GetComponent(typeof(Sprite)) as Sprite;
		uisprite.InstantiateUniqueMesh();

        return uisprite;
    }

    public static Sprite CreateSprite(string imageName)
    {
        // RequireComponent adds the MeshRenderer and MeshFilter. The new renderer has no material,
        // so SetImage logs the object name and falls back to the texture's DefaultShader material.
        GameObject gameObject = new GameObject("Sprite", typeof(Sprite));
        Sprite sprite = gameObject.GetComponent<Sprite>();
        sprite.SetImage(imageName);
        return sprite;
    }

}
