/*
 * On start, shakes CameraObject 0.01 on x and y for 1 second after 0.25 seconds.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {

	public GameObject CameraObject;

	// Use this for initialization
	void Start () {

		iTween.ShakePosition( CameraObject, iTween.Hash( "x", 0.01f, "y", 0.01f, "time", 1f, "delay", 0.25f ) );
	}
}
