using UnityEngine;

/// <summary>
/// Static pinch/turn state shared by all instances; Calculate resets it each call, so values hold
/// only for the frame it was last called in.
/// </summary>
public class DetectTouchMovement : MonoBehaviour 
{
		const float pinchTurnRatio = Mathf.PI / 2;
		const float minTurnAngle = 0.0f;
		const float pinchRatio = 0.085f;
		const float minPinchDistance = 0.0f;

		public static float turnAngleDelta;
		public static float turnAngle;
		public static float pinchDistanceDelta;
		public static float pinchDistance;

		public GameObject HeadObject;
		public Transform HeadTransform;
		public Vector3 HeadPosition;
		public bool hasPinched;

		public static void Calculate()
		{
				// Zero every output first so frames without exactly two moving touches report no
				// pinch and no turn.
				pinchDistance = pinchDistanceDelta = 0;
				turnAngle = turnAngleDelta = 0;
		
				// if two screen touches...
				if (Input.touchCount == 2) {
			
						// store both touches
						Touch touchZero = Input.touches [0];
						Touch touchOne = Input.touches [1];
			
						// if the touches are moving...
						if (touchZero.phase == TouchPhase.Moved || touchOne.phase == TouchPhase.Moved) {

								// ... check the delta distance between them
								pinchDistance = Vector2.Distance (touchZero.position, touchOne.position);
								// Rebuilds last frame's separation by subtracting each touch's
								// deltaPosition; e.g. 200px now and 190px before gives a delta of
								// +10.
								float prevDistance = Vector2.Distance (touchZero.position - touchZero.deltaPosition, touchOne.position - touchOne.deltaPosition);
								
								pinchDistanceDelta = pinchDistance - prevDistance;
				
								// With minPinchDistance at 0 any nonzero change counts; a +10px
								// delta scales to 0.85.
								if (Mathf.Abs(pinchDistanceDelta) > minPinchDistance) {
				
										pinchDistanceDelta *= pinchRatio;
										Debug.Log ("I did a pinch");
								} else {
										pinchDistance = pinchDistanceDelta = 0;
								}

								// ... and the change in the angle of the line between them
								turnAngle = Angle (touchZero.position, touchOne.position);
								float prevTurn = Angle (touchZero.position - touchZero.deltaPosition, touchOne.position - touchOne.deltaPosition);
								turnAngleDelta = Mathf.DeltaAngle (prevTurn, turnAngle);

								if(Mathf.Abs(turnAngleDelta) > minTurnAngle)
								{
										turnAngleDelta *= pinchTurnRatio;
								}
								else
								{
										turnAngle = turnAngleDelta = 0;
								}
						}
				}
		}

		// Update is called once per frame
		public void Update () 
		{
			// Only eases the head back toward HeadPosition once all fingers are lifted and
			// hasPinched is set; the 5x deltaTime factor gives a frame-rate-scaled approach rather
			// than a fixed duration.
			if (Input.touchCount == 0 && hasPinched) 
			{
				HeadObject.transform.position = Vector3.Lerp(HeadTransform.position, HeadPosition, Time.deltaTime* 5);
			}
		}

		// returns the angle of the direction from pos1 to pos2, measured from the x-axis, in degrees (0 to 360)
		private static float Angle(Vector2 pos1, Vector2 pos2) 
		{
				Vector2 from = pos2 - pos1;
				Vector2 to = new Vector2(1, 0);

				float result = Vector2.Angle( from, to );
				// The cross product's z sign tells which side of the x-axis 'from' lies on,
				// turning Vector2.Angle's 0-180 result into 0-360.
				if (Vector3.Cross(from, to).z > 0)
				{
				    result = 360 - result;
				}
				return result;
		}
	 
}
