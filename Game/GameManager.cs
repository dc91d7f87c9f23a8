/*
 * Singleton that tracks an unscaled frame delta and dispatches one pointer event per frame to
 * rectangles registered in a hit list. Rectangles register through AddSpriteToHit during the
 * frame. In LateUpdate the list is sorted by z, TouchWrapper gives the event type, the matching
 * handlers run, and then the list is cleared and the cached pointer position is marked stale.
 * Rectangles must therefore register again every frame.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Lantevan2D/Manager/GameManager")]
[RequireComponent(typeof(ResourcesManager))]
[ExecuteInEditMode]
public class GameManager : MonoBehaviour 
{
	string _info = "null";
	
	List<BaseRectangle> _hitList;

    TouchWrapper _touchWraper;
	
	void Awake()
	{
		_hitList = new List<BaseRectangle>();
        _touchWraper = new TouchWrapper();
		lastTime = Time.realtimeSinceStartup;
	}
	
	void Start()
	{
		// Reset again so the first delta does not include the time between Awake and Start.
		lastTime = Time.realtimeSinceStartup;
	}
	
	public Camera _camera;
	
	public Camera camera
	{
		get
		{
			return _camera;
		}
	}
	
	public void AddSpriteToHit(BaseRectangle s)
	{
		_hitList.Add(s);
	}
	
	public void ClearHitList()
	{
		_hitList.Clear();
	}
	
	/// <summary>
	/// Sorts by world z in ascending order, so the lowest z gets the first chance at a press.
	/// </summary>
	private int Comepare(BaseRectangle x, BaseRectangle y)
    {
		float x_z = x.transform.position.z;
		float y_z = y.transform.position.z;
		if (x_z < y_z)
		{
			return -1;
		}
		if (x_z > y_z)
		{
			return 1;
		}
		return 0;
    }
	
	float lastTime;
	
	void Update()
	{
		// Uses real time, so the delta ignores Time.timeScale.
		TimeUtil.readTimeDelta = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
	}

	void LateUpdate()
	{
		_hitList.Sort(Comepare);
		
		Vector2 touchPos = TouchWrapper.position;
		
		switch (TouchWrapper.touchType) {
			case TouchType.TouchDown:
		
            // Both positions start at the press point, so the first move's delta is measured from
            // where the press began.
            _touchWraper.downPosition = touchPos;
            _touchWraper.lastPosition = touchPos;

			// The press is offered in z order. The first item whose touchDown returns true ends
			// the loop, so only the items up to and including it are marked pressed.
			bool flag = true;
			foreach (var item in _hitList) {
				item.markPressed(flag);
				if (item.touchDown != null && item.touchDown(_touchWraper)) {
					flag = false;
					break;
				}
			}
			
			break;
			// Every item gets touchMove, and touchUp as well when notifyUp is set.
			case TouchType.TouchMove:
			
			foreach (var item in _hitList) {
                if (item.touchMove != null)
                {
                    item.touchMove(_touchWraper);
                }

                if (item.notifyUp && item.touchUp != null)
                {
                    item.touchUp(_touchWraper);
                }
			}

            // Updated after the handlers so that deltaPosition inside them measures from the
            // previous frame.
            _touchWraper.lastPosition = touchPos;
			break;

			// touchClick runs on every registered item, with no check of pressed state.
			case TouchType.TouchUp:
	
			foreach (var item in _hitList) {
				
				if (item.touchClick != null) {
					item.touchClick(_touchWraper);
				}

                if (item.notifyUp && item.touchUp != null)
                {
                    item.touchUp(_touchWraper);
                }
			}

            _touchWraper.lastPosition = touchPos;
			break;
		}
		// Clearing here and marking the position dirty means the next frame starts with an empty
		// list and a fresh pointer reading.
		ClearHitList();
        TouchWrapper.SetDirty();
	}
	
	static GameManager _instance;
	
	/// <summary>
	/// Looks for an existing component first, and creates a new GameObject only if none exists.
	/// </summary>
	public static GameManager instance
	{
		get
		{
			if (_instance == null) {
				_instance = (GameManager)FindObjectOfType(typeof(GameManager));
			}
			if (_instance == null) {
				_instance = new GameObject("GameManager").AddComponent<GameManager>();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Clearing the static field makes the next access search or create again.
	/// </summary>
	void OnDestroy()
	{
		_instance = null;
	}
}
