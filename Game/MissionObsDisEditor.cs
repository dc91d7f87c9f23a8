using UnityEngine;

/// <summary>
/// This component only exposes two curves for editing in the Inspector, and its frame methods are
/// empty.
/// </summary>
public class MissionObsDisEditor : MonoBehaviour {
	
	/// <summary>
	/// The min and max curves are meant to be read together as a pair of bounds.
	/// </summary>
	public AnimationCurve min;
	public AnimationCurve max;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
