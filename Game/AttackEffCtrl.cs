/*
 * Pops a miss or critical-hit marker over a world object. SetToMiss or SetToCrit choose the
 * images, and Show places the marker at the target's projected position and restarts its clip and
 * alpha. Update then keeps re-projecting the bound transform until Hide clears it and hands the
 * marker to GamingUICtrl's recycler.
 */
using UnityEngine;

public class AttackEffCtrl : MonoBehaviour {

    public Sprite bg;
    public Sprite label;

    private Transform _transform;
    private Transform _bindTransform;

    void Awake()
    {
        _transform = transform;
    }
	
    public void SetToMiss()
    {
        bg.SetImage(game.R.eff_miss_bar);
        label.SetImage(game.R.eff_miss);
    }

    public void SetToCrit()
    {
        bg.SetImage(game.R.eff_crit_bar);
        label.SetImage(game.R.eff_crit);
    }
    
    public void Show( Transform bindTransform )
    {
        _transform.localPosition = CalScreenPos(bindTransform);
        _bindTransform = bindTransform;

        animation["AttackEff"].normalizedTime = 0;
        animation.Play();

        bg.GetComponent<AlphaAnim>().SetAlpha( 1 );
        label.GetComponent<AlphaAnim>().SetAlpha( 1 );

        bg.localPosition = new Vector2( 0, 0 );
        label.localPosition = new Vector2( 0, 0 );
    }

    public void Hide()
    {
        SingletonMonoBehaviour<GamingUICtrl>.instance.RecycleAttackEff( this );
        _bindTransform = null;
    }

    private void FadeOut()
    {
        bg.GetComponent<AlphaAnim>().FadeOut( 0.2f );
        label.GetComponent<AlphaAnim>().FadeOut( 0.2f );
    }

    private Vector3 CalScreenPos(Transform bind)
    {
        if( _transform == null ) return Vector2.zero;

        // Anchors the marker 0.4 world units above the target before projecting.
        Vector3 pos = Camera.main.WorldToScreenPoint( bind.position + new Vector3( 0, 0.4f, 0) );

        // Moves the pixel origin to the screen centre and divides by the ScreenUtil rates; e.g. a
        // 960-pixel-wide screen with rateX 2 maps pixel x 720 to (720 - 480) / 2 = 120.
        return new Vector3( (pos.x - Screen.width/2) / Lantevan.Base.ScreenUtil.rateX,
        (pos.y - Screen.height/2) / Lantevan.Base.ScreenUtil.rateY, -1 );
    }

	void Update () 
    {
        if( _bindTransform != null )
            _transform.localPosition = CalScreenPos(_bindTransform);
	}
}
