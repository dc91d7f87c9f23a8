/*
 * Shows and hides the pause overlay, keeping Global.isPaused and the slide ad in step with whether
 * it is visible.
 */
using Lantevan.Base;
using UnityEngine;

public class PausePage : SingletonMonoBehaviour<PausePage>
{
	// Use this for initialization
	private void Awake()
	{
		instance.transform.localPosition = new Vector3(0, 0, -1);

		instance.gameObject.SetActiveRecursively(false);
		var mesh = GetComponent<RGBARectangle>();
		mesh.isTouchAble = true;
		mesh.touchDown = w => true;
	}

	public void Hide()
	{
		Global.isPaused = false;
		gameObject.SetActiveRecursively(false);
		SlideAdCtrl.instance.Hide();
	}

	public void Show()
	{
		// Moved to z -50 when shown, from the -1 set in Awake.
		transform.localPosition = new Vector3(0, 0, -50);
		Global.isPaused = true;
		gameObject.SetActiveRecursively(true);
		SlideAdCtrl.instance.Show();
	}
}
