using UnityEngine;
using System.Collections;

/// <summary>
/// Zooms in on a goal for one second of scaled time, then puts the camera back.
/// </summary>
public class CameraZoomIn : MonoBehaviour 
{
	public Camera mainCamera;

	public void StartZoomIn(Vector3 target)
	{
		StartCoroutine(ZoomIn(target));
	}

	IEnumerator ZoomIn(Vector3 target)
	{
		Vector3 position = mainCamera.transform.position;
		float size = mainCamera.orthographicSize;
		mainCamera.transform.position = new Vector3(target.x,target.y,position.z);
		mainCamera.orthographicSize = size / 2;
		yield return new WaitForSeconds(1f);
		mainCamera.transform.position = position;
		mainCamera.orthographicSize = size;
	}
}
