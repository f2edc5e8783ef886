/*
 * Puts the camera under two new empty objects at its position, with the top one under the camera's
 * old parent, and turns on the device gyroscope. Each frame while the camera is enabled, Update
 * eases the camera's rotation toward the gyro attitude, converted to Unity's handedness and
 * corrected for screen orientation.
 */
using UnityEngine;

public class GyroBehaviour : MonoBehaviour {

	private bool gyroBool;
	private Gyroscope gyro;
	private Quaternion rotFix;
	private bool gyroEnabled = true;
	/// <summary>
	/// Slerp covers this fraction of the remaining angle each frame, so a 30° gap shrinks to 24°
	/// after one frame.
	/// </summary>
	private const float lowPassFilterFactor = 0.2f;
	private Quaternion cameraBase = Quaternion.identity;
	private Quaternion referanceRotation = Quaternion.identity;

	private void Start()
	{
		Transform originalParent = this.transform.parent;
		
		GameObject cameraParent = new GameObject("GyroCamParent");
		cameraParent.transform.position = this.transform.position;
		this.transform.parent = cameraParent.transform;
		
		//Grap Camera's grand parent
		GameObject cameraGrandParent = new GameObject("GyroCamGrandParent");
		cameraGrandParent.transform.position = this.transform.position;
		cameraParent.transform.parent = cameraGrandParent.transform;
		cameraGrandParent.transform.parent = originalParent;
		
		//Activar el giroscopio
		gyroBool = true;
		if (gyroBool)
		{
			gyro = Input.gyro;
			gyro.enabled = true;
			
			if (Screen.orientation == ScreenOrientation.LandscapeLeft)
			{
				cameraParent.transform.eulerAngles = new Vector3(90f, 180f, 0f);
				rotFix = new Quaternion(0, 0, 1, 0);
			}
		}
	}

	void Update() 
	{
		if (gyroBool && this.gameObject.camera.enabled) 
		{
			// Quaternion products don't commute, so the attitude is converted before the
			// orientation fix is multiplied on its right.
			transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      cameraBase * (ConvertRotation(referanceRotation * Input.gyro.attitude) * GetRotFix()), lowPassFilterFactor);
		}

	}
	
	// The gyro's attitude is right-handed; flipping z and w gives the same turn in Unity's left-handed space.
	private static Quaternion ConvertRotation(Quaternion q)
	{
		return new Quaternion(q.x, q.y, -q.z, -q.w);
	}
	
	private Quaternion GetRotFix()
	{
		if (Screen.orientation == ScreenOrientation.LandscapeLeft)
			return new Quaternion(0, 0, 1, 0);
		else if (Screen.orientation == ScreenOrientation.LandscapeRight)
			return Quaternion.identity;
		else
			return Quaternion.identity;
	}
}
