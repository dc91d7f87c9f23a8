/*
 * Drives a button that lights its Press child while touched and swaps its label between a next
 * image and a start image. It can also carry a tutorial animation, which it hides on Awake and
 * Reset and shows when either label is set.
 */
using UnityEngine;
using menu;


public class NextBtnState : MonoBehaviour
{
    public Sprite word;

    GameObject _pressLight;
    Sprite _btn;
    TutorialNextAnim _tutorialAnim;

    void Awake()
    {
        _pressLight = transform.Find("Press").gameObject;
        // The handlers are added with +=, so they run alongside any other touch handlers already
        // on the Sprite.
        sprite.touchDown += (wrapper) =>
        {
            _pressLight.active = true;
            return true;
        };

        sprite.touchUp += (wrapper) =>
        {
            _pressLight.active = false;
            return true;
        };

        // This can return null when no tutorial is due, so every later use checks for null first.
        _tutorialAnim = TutorialCache.CheckNextAndStart();
        if (_tutorialAnim != null)
        {
            _tutorialAnim.Hide();
            // Parenting the animation to the button makes it move and deactivate together with the
            // button.
            _tutorialAnim.transform.parent = transform;
        }
    }

    public void setEnable(bool isEnable)
    {
        sprite.isTouchAble = isEnable;
    }

    /// <summary>
    /// The Sprite is looked up on first use and cached, so setEnable also works when it is called
    /// before Awake.
    /// </summary>
    public Sprite sprite
    {
        get
        {
            if (_btn == null)
            {
                _btn = GetComponent<Sprite>();
            }

            return _btn;
        }
    }

    public void Reset()
    {
        // Unity also calls Reset in the editor before Awake has found the highlight.
        if (_pressLight != null)
            _pressLight.active = false;

        if (_tutorialAnim != null)
        {
            _tutorialAnim.Hide();
        }
    }

    public void SetToNext()
    {
        word.SetImage(R.factory_next_text);
        // Both label setters move the word back to the button's local origin after the image is
        // swapped.
        word.localPosition = new Vector2(0, 0);

        if (_tutorialAnim != null)
        {
            _tutorialAnim.Show();
        }
    }

    public void SetToStart()
    {
        word.SetImage(R.equip_start_text);
        word.localPosition = new Vector2(0, 0);

        if (_tutorialAnim != null)
        {
            _tutorialAnim.Show();
        }
    }
}
