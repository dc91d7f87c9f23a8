/*
 * Attaches the two wheel thorn prefabs at the origins of the Object01 and Object02 wheel
 * transforms, for players who have the thorn skill.
 */
using UnityEngine;

public class WheelThorn : MonoBehaviour {
	public GameObject wheelThronFrontPrefab;
	public GameObject wheelThronBehindPrefab;
	void Awake()
	{
		// A disabled component never gets Start, so with a thorn level of zero or less no thorns
		// are made.
		enabled = TopGunData.GetLevel(TopGunData.SkillType.TYPE_THORN) > 0;
	}
	
	// Use this for initialization
	void Start () {
		GameObject thornFront = Instantiate(wheelThronFrontPrefab) as GameObject;
		GameObject thornBehind = Instantiate(wheelThronBehindPrefab) as GameObject;
		
		Transform frontWheel = transform.Find("Object01");
		Transform behindWheel = transform.Find("Object02");
		
		thornBehind.transform.parent = frontWheel;
		thornBehind.transform.localPosition = Vector3.zero;
		
		thornFront.transform.parent = behindWheel;
		thornFront.transform.localPosition = Vector3.zero;
	}
}
