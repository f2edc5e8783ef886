using UnityEngine;

/// <summary>
/// Script for testing out going through a black hole 
/// - moves forward each frame
/// </summary>
public class CameraMovement : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves one unit per second along local forward, whatever the frame rate.
		transform.Translate(Vector3.forward * Time.deltaTime);
	}
}
