/*
 * Adds two copies of the spike prefab under the car's Body child when the thorn skill level is
 * above zero, the second mirrored across x and turned 180 degrees about z, with scale stretching
 * both along z.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NormalThron : MonoBehaviour {
	public GameObject normalThronPrefab;
	public Vector3 thornPosition;
	public float scale = 1;
	void Awake()
	{
		// A disabled component never gets Start, so without the skill no spikes are made.
		enabled = TopGunData.GetLevel(TopGunData.SkillType.TYPE_THORN) > 0;
	}
	
	// Use this for initialization
	void Start () {
		// Spikes made in edit mode would pile up in the scene at each load.
		if(!Application.isPlaying) {
			return;
		}
		GameObject thornLeft = Instantiate(normalThronPrefab) as GameObject;
		GameObject thornRight = Instantiate(normalThronPrefab) as GameObject;

		Transform parent = transform.Find("Body");
		
		thornLeft.transform.parent = parent;
		thornRight.transform.parent = parent;
		thornRight.transform.localRotation = Quaternion.Euler(0, 0, 180);
		
		thornLeft.transform.localPosition = thornPosition;
		thornLeft.transform.localScale = new Vector3(1, 1, scale);
		
		thornRight.transform.localScale = new Vector3(1, 1, scale);
		thornRight.transform.localPosition = new Vector3(-thornPosition.x, thornPosition.y, thornPosition.z);
	}
}
