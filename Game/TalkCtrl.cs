/*
 * Dialogue overlay that pauses the game when shown. A tap marks the TalkAtScene0 tutorial step
 * done, runs the shake check and destroys the overlay. Awake starts it hidden.
 */
using UnityEngine;

public class TalkCtrl : SingletonMonoBehaviour<TalkCtrl>
{
	void Awake ()
	{
		GetComponent<Rectangle>().touchDown = (TouchWrapper w) => {
			return true;	
		};
		GetComponent<Rectangle> ().touchClick = (TouchWrapper w) => {
			TutorialCache.Done(TutorialCache.Step.TalkAtScene0);
			TutorialCache.CheckShake ();
			Destroy (gameObject);
			return true;
		};
		SingletonMonoBehaviour<TalkCtrl>.instance.Hide ();
	}
	public void Show ()
	{
		this.gameObject.transform.position = new Vector3 (0, 0, -10);
		Global.isPaused=true;
		gameObject.SetActive (true);
	}
	
	public void Hide ()
	{
		gameObject.SetActive (false);
	}
}
