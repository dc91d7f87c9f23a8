/*
 * Renders a string as a row of image regions. Each character is looked up by the name prefix + "_"
 * + character and handed to the TextMeshWrapper mesh along with the Part rect and the margin. Only
 * the text, the margin and the prefix are stored, so OnEnable replays the Text setter to rebuild
 * the regions and the mesh. Changes to Part and Margin also go back through the Text setter.
 * LossyBound turns the wrapper's local size into a world rect that follows the mesh's alignment.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(TextMeshWrapper))]
[AddComponentMenu("Sprite/TextSprite")]
[ExecuteInEditMode]
public class TextSprite : BaseRectangle
{
    private TextMeshWrapper _textMeshWrapper;
    private MeshRenderer _meshRender;

    [SerializeField]
    [HideInInspector]
    private float _margin;
    
    // store prefab
    [SerializeField]
    [HideInInspector]
    private string          _text = string.Empty;
    
    public string prefix = string.Empty;
    
    private Rect _part = new Rect(0, 0, 1, 1);

    /// <summary>
    /// The region list is not serialized; it is rebuilt from _text each time Text is assigned.
    /// </summary>
    private List <ImageRegion> _regions = new List <ImageRegion>();

    void Awake()
    {
        EnsureAll();
    }
    
    void OnEnable()
    {
        EnsureAll();
        // Reassigning the stored text rebuilds the mesh whenever the component is enabled,
        // including in edit mode.
        Text = _text;
    }
    
    public TextMeshWrapper textMesh
    {
        get
        { 
            // The wrapper is found or added lazily, and EnsureMesh runs on every access, so
            // callers always get a wrapper with a mesh.
            if(_textMeshWrapper == null)
            {
                _textMeshWrapper = GetComponent<TextMeshWrapper>();
                if(_textMeshWrapper == null)
                {
                    _textMeshWrapper = gameObject.AddComponent<TextMeshWrapper>();
                }
            }
            
            _textMeshWrapper.EnsureMesh();
            return _textMeshWrapper;
        }
    }
    
    public MeshRenderer EnSureRender()
    {
        if (_meshRender == null)
        {
            _meshRender = GetComponent<MeshRenderer>();
        }
        return _meshRender;
    }

    public void EnsureAll()
    {
        EnSureRender();
    }
    
    public override Vector2 LocalSize
    {
        get
        {
            return textMesh.LocalSize;   
        }
    }
    
    public override Rect LossyBound
    {
        get
        {
            // Example: a LocalSize of (40,10), a lossyScale of (2,1) and a position of (100,50)
            // give a 80x10 size. A Middle alignment then yields Rect(60,45,80,10), Left yields
            // Rect(100,45,80,10) and Right yields Rect(20,45,80,10).
            Vector2 size = LocalSize;
            Vector2 pos  = position;
            
            size.x *= transform.lossyScale.x;
            size.y *= transform.lossyScale.y;
            
            // As the mesh lays its rows out: Left starts at the position, Middle centres on it and
            // Right ends at it; the block is centred vertically on it for every alignment.
            if(textMesh.align == TextMeshWrapper.Align.Left)
            {
                return new Rect(
                    pos.x,
                    pos.y - size.y / 2,
                    size.x,
                    size.y); 
            }
            else if(textMesh.align == TextMeshWrapper.Align.Middle)
            {
                return new Rect(
                    pos.x - size.x / 2,
                    pos.y - size.y / 2,
                    size.x,
                    size.y); 
            }
            else
            {
                return new Rect(
                    pos.x - size.x,
                    pos.y - size.y / 2,
                    size.x,
                    size.y); 
                
            }
        }
    }

    public string Text
    {
        set
        {
            _text = value;
            
            _regions.Clear();
            foreach (char c in _text)
            {
                // With prefix "num", the text "12" looks up "num_1" and then "num_2". A character
                // with no matching region is skipped silently, so the mesh can hold fewer glyphs
                // than the string has characters.
                ImageRegion region = ResourcesManager.instance.FindImageRegion(prefix + "_" + c);
                if(region == null)
                    continue;
                _regions.Add(region);
            }
            textMesh.Set(_regions, Part, _margin);
        }
        get
        {
            return _text;
        }
    }
    
    public override Rect  Part
    {
        set
        {
            // An unchanged value returns early to avoid rebuilding the mesh. The comparison is
            // made against the value as passed in, before the Intersects call.
            if (_part == value) 
                return;
            _part = Utils.Intersects(value, new Rect(0, 0, 1, 1));
            Text = _text;
        }
        get
        {
            return _part;
        }
    }

    public float Margin
    {
        set 
        {
            // Each margin change rebuilds every region through the Text setter.
            _margin = value;
            Text = _text;
        }
        get 
        {
            return _margin;
        }
    }
    
    public Color Color
    {
        set 
        { 
            // Colour lives only on the wrapper; this sprite stores no copy.
            textMesh.Color = value;
        }
        get 
        { 
            return textMesh.Color;
        }
    }
}
