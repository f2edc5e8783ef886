using UnityEngine;

/// <summary>
/// Both callbacks are empty, so attaching this has no effect on frame rate.
/// </summary>
public class TargetFrameRate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
