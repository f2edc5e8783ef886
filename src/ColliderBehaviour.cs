using UnityEngine;

/// <summary>
/// Turns on collider component of gameobject when tracking and make it come active
/// </summary>
public class ColliderBehaviour : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Forced on every frame, so any disable elsewhere lasts at most one frame.
		collider.enabled = true;
	}
}
