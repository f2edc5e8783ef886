using UnityEngine;

public class LookAtARBehaviour : MonoBehaviour {

	public Transform target;
	public float damping = 3.0f;
	public bool smooth = true;
	public bool back = false;
	private GameObject parent;
	
	// Use this for initialization
	void Start () {
		// With rotation frozen, physics cannot turn the body, so only this script rotates it.
		if(rigidbody) {
			rigidbody.freezeRotation = true;
		}
		parent = GameObject.Find("Body");

	}

	void LateUpdate () {
		if (target) {
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// Adjust AR target image to point towards portrait
				if (!IsLandscape())
				{
					// The roll offset is applied before the slerp, so damping eases toward the
					// adjusted pose: a quarter turn in portrait, a half turn otherwise.
					rotation *= Quaternion.AngleAxis(-90, Vector3.forward);
				}
				else
				{
					rotation *= Quaternion.AngleAxis(180, Vector3.forward);
				}
				// Damping
				rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				transform.rotation = rotation;
			}
			else
			{
				// Just lookat
				transform.LookAt(target);
			}
		}
	}
	
	Vector3 clampRotation(Vector3 rotation)
	{
		// Face-up and face-down must be tested before IsLandscape, because IsLandscape counts them
		// as landscape.
		if ((Input.deviceOrientation == DeviceOrientation.FaceUp) || (Input.deviceOrientation == DeviceOrientation.FaceDown))
		{
			return new Vector3(
				ClampAngle(rotation.x , -25, 25),
				rotation.y,
				rotation.z
			);
		}
		else if (IsLandscape())
		{
			// walkthrough landscape clamp values
			return new Vector3(
				ClampAngle(rotation.x, 60f, 84f),
				ClampAngle(rotation.y, 170, 220),
				rotation.z
			);
		}
		else
		{
			return new Vector3(
				rotation.x,
				ClampAngle(rotation.y, 240, 290),
				rotation.z
			);
		}
	}
	
	static float ClampAngle(float a, float min, float max) {
		while (max < min) max += 360;
		
		// normalize a
		while (a > max) a -= 360.0f;
		while (a < min) a += 360.0f;
		
		// we want the nearest value between the two points
		if (a > max)
		{
			// if it's 30, and the points are 350 and 10 the nearest one is the max value
			// if it's 269, and the points are 350 and 10, the nearest one is the min value
			if ((a - ((max + min) * 0.5f)) < 180)
			{
				a = max;
			}
			else
			{
				a = min;
			}
		}
		
		// make sure there's no -0
		if (a < 0)
		{
			a = 360 + a;
		}
		else if (a > 360)
		{
			a -= 360;
		}
		
		return a;
	}

	/// <summary>
	/// True for every orientation except the two portrait ones, including FaceUp, FaceDown and
	/// Unknown.
	/// </summary>
	bool IsLandscape()
	{
		return ((Input.deviceOrientation != DeviceOrientation.Portrait) && (Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown));
	}
}
