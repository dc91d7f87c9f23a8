/*
 * Turns touches into in-game actions. Awake wires the nitro and shock buttons and looks up the
 * four shoot buttons. Unless the current mission disables it, Awake also binds screen-quadrant
 * touches to AttackCorountine, which fires the gun equipped at that quadrant's hang position until
 * release. The shoot panel stays hidden until ShowShootBtn reveals it. Start caches the car, which
 * the shock and fire-position code use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameTouchDelegate : SingletonMonoBehaviour<GameTouchDelegate>
{
    private DriveCar _car;
    
    public Sprite NitroBtn;
    public Sprite ShockBtn;

    public GameObject attackCtrl;
    public AnimationRealTime bulletInfo;

    private Sprite[] _button;

    /// <summary>
    /// Real-time stamp of the last shock wave for the one-second cooldown; it starts at 0.
    /// </summary>
    private float _lastShockTime;

    void Awake() 
    {
        InitNitroBtn();
        InitShockBtn();
        InitShootBtn();
        InitTouch();

        attackCtrl.SetActive( false );
    }

    void Start()
    {
        _car = SingletonMonoBehaviour<GameController>.instance.driveCar;
    }

    private void InitShootBtn()
    {
        _button = new Sprite[4];

        for(int i=0; i<4; ++i)
        {
            // Button i matches quadrant index i as used by AttackCorountine and CalGunFirePos.
            _button[i] = attackCtrl.transform.Find( "Button"+i ).GetComponent<Sprite>();
        }
    }

	private void InitTouch() {
		Rectangle rect = this.GetComponent<Rectangle>();
		
		// 根据是否带枪驾驶的模式不同
		// 来设置是否绑定事件
		// 在任务模式中,举枪驾驶无效
		// 而在其他模式中,带枪驾驶有效
		if( Global.gameMode != GameMode.MISSION || 
		  	! MissionData.CurrentMission.withoutGunDriveDis ) {
			
			// 将触屏按下事件绑定Callback	
			rect.touchDown = (w)=> {
				
				// Quadrant to index: left with y >= 0 is 0, left below is 1, right with y >= 0 is
				// 2, right below is 3, matching the front and behind hang positions in
				// CalGunFirePos.
				if( w.downPosition.x < 0 ) {
					if( w.downPosition.y < 0 ) {
						StartCoroutine( "AttackCorountine", 1 );
					} else {
						StartCoroutine( "AttackCorountine", 0 );
					}
				} else {
					if( w.downPosition.y < 0 ) {
						StartCoroutine( "AttackCorountine", 3 );
					} else {
						StartCoroutine( "AttackCorountine", 2 );
					}
				}
				return true;
			};
			
			// 将触屏释放事件绑定Callback
			rect.touchUp = (w)=> {
				// Stopping by name ends every AttackCorountine this component started by name,
				// then all four buttons are reset.
				StopCoroutine( "AttackCorountine" );
				for(int i=0; i<4; ++i)
				{
					SetShootUp( i );
				}
				return true;
			};
		}
	}

    private void InitNitroBtn()
    {
        TextSprite nitroCount = NitroBtn.GetComponentInChildren<TextSprite>();

        NitroBtn.isTouchAble = true;
        NitroBtn.touchDown = (w)=> {
            NitroBtn.SetImage(game.R.gaming_nitro_press);
            return true;
        };
        NitroBtn.touchUp = (w)=> {
            NitroBtn.SetImage(game.R.gaming_nitro);
            
            return true;
        };
        NitroBtn.touchClick = (w)=> {

            // A nitro is spent only when one is left and the car is not already accelerating.
            if (Profile.NitroCount>0 &&
                !SingletonMonoBehaviour<GameController>.instance.driveCar.isAcclerate)
            {
                SingletonMonoBehaviour<GameController>.instance.driveCar.Acclerate();
                Profile.NitroCount--;
                nitroCount.Text = Profile.NitroCount.ToString();
            }
            return true;
        };

        nitroCount.Text = Profile.NitroCount.ToString();
    }
    
    private void InitShockBtn()
    {
        TextSprite shockCount = ShockBtn.GetComponentInChildren<TextSprite>();

        ShockBtn.isTouchAble = true;
        ShockBtn.touchDown = (w)=> {
            ShockBtn.SetImage(game.R.gaming_shock_press);
            return true;
        };
        ShockBtn.touchUp = (w)=> {
            ShockBtn.SetImage(game.R.gaming_shock);
            return true;
        };
        ShockBtn.touchClick = (w)=> {
            // realtimeSinceStartup keeps the one-second cooldown independent of time scale.
            if (Profile.ShockCount>0 &&
                (Time.realtimeSinceStartup - _lastShockTime) > 1f)
            {
                SingletonMonoBehaviour<EffectManager>.instance.PlayShockWave(_car.transform, new Vector3(0, 0.1f, 0));
                Profile.ShockCount--;
                shockCount.Text = Profile.ShockCount.ToString();

                _lastShockTime = Time.realtimeSinceStartup;
            }
            return true;
        };

        shockCount.Text = Profile.ShockCount.ToString();
    }

    private IEnumerator ReloadCoroutine( GunAttribute attr )
    {
        SingletonMonoBehaviour<GameSound>.instance.Play( "gun_reload" );
        // Waits in scaled game time before refilling the gun.
        yield return new WaitForSeconds( attr.attributeStatic.reloadTime );
        attr.Reload();
    }

    private IEnumerator AttackCorountine( int posIdx )
    {
        SetShootDown( posIdx );

        // Fires once per 1 / fireRate seconds, e.g. fireRate 4 gives a shot every 0.25 s, until
        // touch-up stops it or no gun is equipped at this position.
        while(true)
        {
            // Re-read every shot, so a zombie that attaches or leaves mid-burst is picked up.
            ZombieBehaviour attacked = SingletonMonoBehaviour<GameController>.instance.zombieManager.HangingZombie[posIdx];
            GunAttribute gunAttr = GunStore.GetEquipedGunAt( posIdx );

            if( gunAttr == null )
            {
                break;
            }
            Global.hasAttacked = true;

            int acturalValue;
            // When ConsumeBullet reports true the empty sound plays, and a reload starts only if
            // this call still yielded a bullet; the shot below fires whenever acturalValue is
            // positive.
            if( gunAttr.ConsumeBullet( 1, out acturalValue ) )
            {
                SingletonMonoBehaviour<GameSound>.instance.Play( "gun_empty" );
                if( acturalValue > 0 )
                {
                    StartCoroutine( ReloadCoroutine(gunAttr) );
                }
            }

            if( acturalValue > 0 )
            {
                SingletonMonoBehaviour<EffectManager>.instance.PlayFireAt(CalGunFirePos( posIdx ));
                if( attacked != null )
                {
                    attacked.HurtBySideGun( gunAttr.attributeStatic.power );
                }
                SingletonMonoBehaviour<GameSound>.instance.PlayGun(gunAttr.attributeStatic.soundName);
            }

            yield return new WaitForSeconds(1f/gunAttr.attributeStatic.fireRate);
        }
    }

    private Vector3 CalGunFirePos(int idx)
    {
        // Each muzzle sits 0.18 above its hang point and 0.04 off it in x, positive for left
        // positions and negative for right; an unknown index gives the origin.
        if( idx == 0 )
        {
            return _car.getPositionByHangType( HangPosition.leftFront ) + new Vector3( 0.04f, 0.18f, 0 );
        }
        else if( idx == 1 )
        {
            return _car.getPositionByHangType( HangPosition.leftBehind ) + new Vector3( 0.04f, 0.18f, 0 );
        }
        else if( idx == 2 )
        {
            return _car.getPositionByHangType( HangPosition.rightFront ) + new Vector3( -0.04f, 0.18f, 0 );
        }
        else if( idx == 3 )
        {
            return _car.getPositionByHangType( HangPosition.rightBehind ) + new Vector3( -0.04f, 0.18f, 0 );
        }

        return Vector3.zero;
    }

    private void SetShootDown(int idx)
    {
        _button[idx].SetImage(game.R.shoot_down);
    }

    private void SetShootUp(int idx)
    {
        _button[idx].SetImage(game.R.shoot_normal);
    }
	
	// Update is called once per frame
	void Update () {
        // Keyboard shortcuts: M ends acceleration and S plays a shock wave without spending a
        // charge or checking the cooldown.
        if( Input.GetKeyDown( KeyCode.M ) ) {
            StartCoroutine( _car.StopAcclerateCorountine() );
        }

        if( Input.GetKeyDown( KeyCode.S ) ) {
            SingletonMonoBehaviour<EffectManager>.instance.PlayShockWave(_car.transform, new Vector3(0, 0, 0));
        }
	}
    
    public void ShowShootBtn()
    {
        attackCtrl.SetActive( true );
        StartCoroutine( FourShootShowCoroutine() );
        bulletInfo.Play( bulletInfo.animation.clip.name );
    }

    IEnumerator FourShootShowCoroutine()
    {
        // Progress comes from realtimeSinceStartup, with 0.5 s mapped to the whole clip; e.g. 0.25
        // s in sets normalizedTime to 0.5.
        float time = 0;
        float lastTime = Time.realtimeSinceStartup;

        attackCtrl.animation.Play();
        while( attackCtrl.animation.isPlaying )
        {
            attackCtrl.animation["ShowShootBtn"].normalizedTime = time / 0.5f;
            time += Time.realtimeSinceStartup - lastTime;
            lastTime = Time.realtimeSinceStartup;

            yield return 0;
        }
    }
}
