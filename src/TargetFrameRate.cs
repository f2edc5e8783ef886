using UnityEngine;

/// <summary>
/// Sets the frame rate that the scripts' timing assumes, 60 frames a second.
/// </summary>
public class TargetFrameRate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
