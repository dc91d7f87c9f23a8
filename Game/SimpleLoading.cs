/*
 * LoadTo remembers a scene and opens a spinner scene whose Start loads that scene asynchronously,
 * while the rings turn at 60 and 120 degrees per second.
 */
using UnityEngine;

public class SimpleLoading : MonoBehaviour
{
	public Transform inner;
	public Transform outer;

	void Start ()
	{
		Application.LoadLevelAsync (_sceneName);
	}

	void Update ()
	{
		inner.Rotate (new Vector3 (0, 0, 60 * Time.deltaTime));
		outer.Rotate (new Vector3 (0, 0, 120 * Time.deltaTime));
	}
	static string _sceneName;

	public static void LoadTo (string sceneName)
	{
		_sceneName = sceneName;
		Application.LoadLevel ("SampleLoading");
	}
}
