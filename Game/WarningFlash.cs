/*
 * Pulses a full-screen warning sprite's alpha between 0 and 1, and plays a one-shot slash flash
 * each time the warning is shown. SetVisiable switches the whole hierarchy, and Update drives the
 * pulse while the object is active.
 */
using UnityEngine;
using System.Collections;

public class WarningFlash : MonoBehaviour {

	private Sprite _sprite;
	private float _alpha;
	private AlphaAnim _warningSlash;
	private int _direction = 1;
	private GameObject _gameobject;

	private void Awake(){
		_sprite = GetComponent<Sprite>();
		_alpha = 0;
		_gameobject = gameObject;
		_warningSlash = transform.Find("Slash").GetComponent<AlphaAnim>();
	}
	
	public void SetVisiable(bool visiable) {
		// The hierarchy is activated before the coroutine starts, because a coroutine cannot start
		// on an inactive object.
		_gameobject.SetActiveRecursively(visiable);
		if(visiable){
			StartCoroutine(Slash());
		}
	}
	
	/// <summary>
	/// Fades the slash in and out over 0.2 s each, then turns the slash child off until the next
	/// show.
	/// </summary>
	private IEnumerator Slash() {
		_warningSlash.SetAlpha(0);
		_warningSlash.FadeIn(0.2f);
		yield return new WaitForSeconds(0.2f);
		_warningSlash.FadeOut(0.2f);
		yield return new WaitForSeconds(0.2f);
		_warningSlash.gameObject.active = false;
	}

	/// <summary>
	/// Each show starts the pulse from fully transparent, but _direction keeps whatever sign it
	/// had.
	/// </summary>
	private void OnEnable(){
		_alpha = 0;
	}
	
	private void Update(){
		// Alpha changes one unit per second, so a full pulse, up and back down, lasts about 2 s.
		_alpha += _direction * Time.deltaTime;
		if(_alpha > 1){
			_alpha = 1;
			_direction = -1;
		}else if(_alpha < 0){
			_alpha = 0;
			_direction = 1;
		}
		_sprite.color = new Color(1, 1, 1, _alpha);
	}
}
