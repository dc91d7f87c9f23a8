/*
 * Shows one gun slot in a scrolling list. The slot shows an "x" count when GunStore reports the
 * gun type unlocked, and a lock otherwise. It also shows an optional new badge, and it shrinks as
 * it moves vertically away from its parent's origin.
 */
using UnityEngine;

public class GunItemState : MonoBehaviour
{
    public GunData.GunType type;

    TextSprite _gunCount;
    Sprite _lock;
    Sprite _new;

    void Awake()
    {
        // The Count, Lock and New child objects must exist under this transform, or Awake throws
        // before Refresh or Update can run.
        _gunCount = transform.Find("Count").GetComponent<TextSprite>();
        _lock = transform.Find("Lock").GetComponent<Sprite>();
        _new = transform.Find("New").GetComponent<Sprite>();
    }

    public void Refresh(bool isNew = false)
    {
        _gunCount.Color = new Color(1, 180/255f, 0, 1);
        _gunCount.Text = "x" + GunStore.GunCountAvailable(type).ToString();
        if (GunStore.GetGunsUnlock(type))
        {
            _lock.gameObject.active = false;
            _gunCount.gameObject.active = true;
        }
        else
        {
            _lock.gameObject.active = true;
            _gunCount.gameObject.active = false;
        }

        _new.gameObject.SetActive(isNew);
    }

    void Update()
    {
        // Scale drops by 0.2 per 125 units of vertical offset and stops at 0.8. For example, y =
        // 62.5 gives 0.9, and y = 125 or more gives 0.8.
        float factor = 1 - 0.2f * Mathf.Abs(transform.localPosition.y) / 125;

        if (factor < 0.8f)
        {
            factor = 0.8f;
        }
        transform.localScale = new Vector3(factor, factor, 1);

        // The badge's vertical offset scales with the slot, so it stays at the same corner while
        // the slot shrinks.
        _new.SetLM(transform.position.x + 140, transform.position.y + 25 * factor);
    }
}
