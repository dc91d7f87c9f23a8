/*
 * Singleton fog overlay: Awake sets the default mask and position, switching both for scene 2, and
 * SetAlpha repaints the sprite white at the given opacity.
 */
using UnityEngine;

public class FogCtrl : SingletonMonoBehaviour<FogCtrl>
{
    private Sprite _self;

    void Awake() {
        _self = GetComponent<Sprite>();

        transform.localPosition = new Vector3(0, 80, -1);
        _self.SetImage( game.R.fog_mask_0 );

        if( Global.SceneIndex == 2 )
        {
            _self.SetImage( game.R.fog_mask_2 );
            transform.localPosition = new Vector3( -187, 82, -1 );
        }
    }

    public void SetAlpha(float alpha)
    {
        _self.color = new Color( 1, 1, 1, alpha );
    }
}
