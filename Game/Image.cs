/*
 * Image pairs an atlas region with the material that draws it. ImageRegion keeps a named frame in
 * texture pixels, plus the same frame as fractions of the texture size, computed once in its
 * constructor.
 */
using UnityEngine;



public struct Image
{
    public readonly ImageRegion region;
    public readonly Material material;

    public Image(ImageRegion region, Material mat)
    {
        this.region = region;
        this.material = mat;
    }
}

[System.Serializable]
public class ImageRegion
{
    [SerializeField]
    private Rect _frame;

    [SerializeField]
    private Rect _ratioFrame;

    [SerializeField]
    private string _name;

    [SerializeField]
    private string _textureName;

    public ImageRegion(string name, int texWidth, int texHeight, string textureName, Rect frame)
    {
        this._frame = frame;
        this._name = name;
        this._textureName = textureName;
        // Float frame values divided by int sizes give float fractions: frame (64, 32, 16, 16) in
        // a 256 by 128 texture becomes (0.25, 0.25, 0.0625, 0.125).
        this._ratioFrame = new Rect(frame.x / texWidth, frame.y / texHeight, frame.width / texWidth, frame.height / texHeight);
    }

    public float width
    {
        get
        {
            return _frame.width;
        }
    }

    public float height
    {
        get
        {
            return _frame.height;
        }
    }

    public Rect frame
    {
        get
        {
            return _frame;
        }
    }

    public Rect ratioFrame
    {
        get
        {
            return _ratioFrame;
        }
    }

    public string textureName
    {
        get
        {
            return _textureName;
        }
    }

    public string name
    {
        get
        {
            return _name;
        }
    }
}
