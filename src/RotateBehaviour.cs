using UnityEngine;

/// <summary>
/// Spins the head about the world up axis. ARTrackableEventHandler turns it on after tracking is
/// lost (spin mode) and off when the target is found again.
/// </summary>
public class RotateBehaviour : MonoBehaviour {

	// Degrees per second
	public float speed = 20f;

	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.up * speed * Time.deltaTime, Space.World);
	}
}
