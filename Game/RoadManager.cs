using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the road of the current scene: segments of RoadData's road laid end to end and moved
/// ahead once they are behind the camera, the side wire meshes (the walls the car can hit) from
/// the missions that have them, the tunnel gate, and SkyData's sky kept at the camera.
/// </summary>
public class RoadManager : SingletonMonoBehaviour<RoadManager>
{
	// Lateral x range (min, max) inside which obstacles are placed.
	public Vector2 limitWidth = new Vector2(-2f, 2f);
	
	// Length of one road segment along z; a segment's origin is its centre.
	public float segmentLength = 20f;
	public int segmentCount = 4;
	// Distance between two passes through the tunnel gate.
	public float tunnelInterval = 200f;
	
	// Names of the wire-mesh children of a road segment (each with a BoxCollider).
	public string leftWireMeshName = "LeftWireMesh";
	public string rightWireMeshName = "RightWireMesh";
	
	/// <summary>
	/// Side walls DriveCar tests against: the wire meshes shown on the segments.
	/// </summary>
	[HideInInspector]
	public List<GameObject> walls = new List<GameObject>();
	
	readonly List<Transform> _segments = new List<Transform>();
	Transform _tunnel;
	Transform _sky;
	Vector3 _skyOffset;
	
	void Awake()
	{
		GameObject road = RoadData.LoadCurrentSceneRoad();
		if (road != null)
		{
			for (int i = 0; i < segmentCount; i++)
			{
				Transform segment = (Instantiate(road) as GameObject).transform;
				segment.parent = transform;
				segment.position = new Vector3(0, 0, i * segmentLength);
				SetUpWireMesh(segment, leftWireMeshName, RoadData.HasLeftWireMesh);
				SetUpWireMesh(segment, rightWireMeshName, RoadData.hasRightWireMesh);
				_segments.Add(segment);
			}
		}
		
		if (RoadData.hasTunnel)
		{
			GameObject tunnel = RoadData.LoadTunnel();
			if (tunnel != null)
			{
				_tunnel = (Instantiate(tunnel) as GameObject).transform;
				_tunnel.parent = transform;
				_tunnel.position = new Vector3(0, 0, tunnelInterval);
			}
		}
		
		GameObject sky = SkyData.LoadCurrentSceneSky();
		if (sky != null)
		{
			_sky = (Instantiate(sky) as GameObject).transform;
			_sky.parent = transform;
			// The prefab's own position is kept as its place relative to the camera.
			_skyOffset = sky.transform.position;
		}
	}
	
	void SetUpWireMesh(Transform segment, string name, bool shown)
	{
		Transform mesh = segment.Find(name);
		if (mesh == null)
		{
			return;
		}
		mesh.gameObject.SetActive(shown);
		if (shown && mesh.GetComponent<BoxCollider>() != null)
		{
			walls.Add(mesh.gameObject);
		}
	}
	
	void LateUpdate()
	{
		Camera cam = Camera.main;
		if (cam == null)
		{
			return;
		}
		float cameraZ = cam.transform.position.z;
		
		// A segment wholly behind the camera goes to the front of the road.
		while (_segments.Count > 0 && _segments[0].position.z + segmentLength / 2f < cameraZ)
		{
			Transform first = _segments[0];
			Transform last = _segments[_segments.Count - 1];
			_segments.RemoveAt(0);
			first.position = new Vector3(0, 0, last.position.z + segmentLength);
			_segments.Add(first);
		}
		
		if (_tunnel != null && _tunnel.position.z < cameraZ)
		{
			_tunnel.position = new Vector3(0, 0, _tunnel.position.z + tunnelInterval);
		}
		
		if (_sky != null)
		{
			_sky.position = new Vector3(_skyOffset.x, _skyOffset.y, cameraZ + _skyOffset.z);
		}
	}
}
