/*
 * Prop button that shows a quantity, flags a shortage below 10, and lights a press overlay while
 * it is touched.
 */
using UnityEngine;

public class PropBtnState : MonoBehaviour
{
    public TextSprite value;
    public Sprite lack;
    public GameObject press;

    Sprite _self;

    void Awake()
    {
        lack.active = false;
        _self = GetComponent<Sprite>();
        // These are plain assignments, so they replace any touch handlers already set on the
        // Sprite.
        _self.touchDown = (TouchWrapper w) =>
        {
            press.active = true;
            return true;
        };
        _self.touchUp = (TouchWrapper w) =>
        {
            press.active = false;
            return true;
        };
    }
	
    public void Init()
    {
        press.active = false;
        lack.gameObject.active = false;
    }

    public void SetClickListener(DelegateTouch click)
    {
        // A caller may set the click listener before Awake has run, so the Sprite is fetched here
        // if needed.
        if (_self == null)
        {
            _self = GetComponent<Sprite>();
        }
        _self.touchClick = click;
    }

    public void Refresh(int value)
    {
        this.value.Text = value.ToString();
        // For example, 9 shows the lack marker and 10 hides it.
        if (value < 10)
        {
            lack.gameObject.active = true;
        }
        else
        {
            lack.gameObject.active = false;
        }
    }
}
