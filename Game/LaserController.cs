/*
 * Flies one pooled shot in a straight line to a point and reports its arrival through a callback.
 * Attack ignores new orders while a flight is running, turns the shot toward the point, and starts
 * a coroutine that steps it forward until it passes the point. A particle system bound to the shot
 * rides along with it. On arrival the particle system is stopped and detached, and an explosion
 * plays just below the point before the callback runs.
 */
using UnityEngine;
using System.Collections;

public class LaserController : MonoBehaviour {
	
	public enum AttackType {
		NORMAL,
		BURN,
		ELETRIC,
	}
	
	private Vector3 _targetPos;
	private bool _inAttacking;
	private ParticleSystem _bindParticle;
	private AttackType _attackType;
	
	void Awake () {
		_inAttacking = false;
	}
	
	/// <summary>
	/// A shot put back in the pool mid-flight, as at the end of a run, loses its flight with its
	/// coroutine, so it is ready to fly again when it is taken.
	/// </summary>
	void OnDisable () {
		_inAttacking = false;
	}
	
	public bool isAttacking {
		get {
			return _inAttacking;
		}
	}
	
	public void BindParticle(ParticleSystem sys) {
		if(_bindParticle != null) {
			_bindParticle.Stop();
			_bindParticle = null;
		}
		_bindParticle = sys;
		_bindParticle.transform.parent = transform;
		_bindParticle.transform.localPosition = Vector3.zero;
	}
	
	public void Attack(Vector3 to, System.Action whenArrived) {
		Attack(to, AttackType.NORMAL, whenArrived);
	}
	
	public void Attack(Vector3 to, AttackType type, System.Action whenArrived) {
		if(_inAttacking) {
			return;
		}
		_attackType = type;
		// Only normal shots show their own mesh.
		renderer.enabled = (type == AttackType.NORMAL);
		_inAttacking = true;
		transform.forward = (to - transform.position);
		StartCoroutine(MoveTo(to, whenArrived));
	}
	
	IEnumerator MoveTo (Vector3 pos, System.Action whenArrived) {
		Vector3 forward = pos - transform.position;
		// The loop ends once the remaining offset no longer points along the starting direction,
		// meaning the point was reached or overshot. This way a long frame cannot make the shot
		// turn back. The shot moves 20 units per second.
		while(Vector3.Dot(forward, pos - transform.position) > 0) {
			transform.Translate(0, 0, Time.deltaTime * 20);
		yield return 0;
		}
		_inAttacking = false;
		if(_bindParticle != null) {
			_bindParticle.Stop();
			_bindParticle.transform.parent = null;
			_bindParticle = null;
			SingletonMonoBehaviour<EffectManager>.instance.PlayExplosionAt(new Vector3(pos.x, pos.y - 0.2f, pos.z), (Quaternion.Euler(-90,0,0)));
		}
		whenArrived();
	}
	
	public bool IsBurn {
		get {
			return _attackType == AttackType.BURN;
		}
	}
}
