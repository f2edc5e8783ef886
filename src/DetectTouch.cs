using UnityEngine;

/// <summary>
/// Detects the change in a gesture for pinch distance and 
/// turn angle.
/// </summary>
public class DetectTouch : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	// LateUpdate is called once per frame
	void LateUpdate () 
	{
		float pinchDistance = 0;
		Quaternion turn = transform.rotation;     

        // Must run first so both deltas are current for this frame.
        DetectTouchMovement.Calculate();

		// detect pinch - move closer/further
        if(Mathf.Abs(DetectTouchMovement.pinchDistanceDelta) > 0)
        {
			pinchDistance = DetectTouchMovement.pinchDistanceDelta;
        }

		// detect turn - rotate the body (twist)
        if(Mathf.Abs(DetectTouchMovement.turnAngleDelta) > 0)
        {
            Vector3 rotationDeg = Vector3.zero;
			// The twist delta is applied around local Z with its sign flipped.
			rotationDeg.z = -DetectTouchMovement.turnAngleDelta;
			turn *= Quaternion.Euler(rotationDeg);
        }

        // apply rotation & pinch flip to the object.
		transform.rotation = turn;
		// Moves along world -Z by the pinch delta. A delta of 3 lowers z by 3, and with no pinch
		// nothing moves.
		transform.position += Vector3.back*pinchDistance;
	}
}
