/*
 * Starts inactive in Awake; Show and Hide switch the whole object on and off.
 */
using UnityEngine;

public class TutorialNextAnim : MonoBehaviour 
{
	private void Awake()
	{
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
