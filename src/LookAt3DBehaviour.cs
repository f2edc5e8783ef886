using UnityEngine;

public class LookAt3DBehaviour : MonoBehaviour {
	
	public Transform target;
	public float damping = 3.0f;
	public bool smooth = true;
	public bool back = false;
	
	// Use this for initialization
	void Start () {
	}
	
	void LateUpdate () {
		if (target) {
			// With damping 3 at 60 fps, each frame covers about 5% of the remaining angle.
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);

				// get the euler result we want
				Quaternion result = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				// apply the result to the actual rotation
				transform.rotation = Quaternion.Euler(clampRotation(result.eulerAngles));
				Debug.Log("result = " + result.eulerAngles + "; rotation = " + transform.rotation.eulerAngles);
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
		if (IsLandscape())
		{
			// In landscape, pitch stays within 255..285 and yaw within ±25. Roll passes through.
			return new Vector3(
				ClampAngle(rotation.x, 255, 285),
				ClampAngle(rotation.y, -25, 25),
				rotation.z
			);
		}
		else
		{
			return new Vector3(
				rotation.x,
				ClampAngle(rotation.y, 65, 115),
				rotation.z
			);
		}
	}
	
	/// <summary>
	/// Returns a in 0..360 inside the arc from min to max, else the nearer end. For a = 30, min =
	/// 350, max = 10: max becomes 370, a becomes 390, the midpoint is 360, and 390 - 360 &lt; 180
	/// picks max, giving 10.
	/// </summary>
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

	bool IsLandscape()
	{
		return ((Input.deviceOrientation == DeviceOrientation.LandscapeLeft) || (Input.deviceOrientation == DeviceOrientation.LandscapeRight));
	}
}
