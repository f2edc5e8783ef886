/*
 * Switches the attached renderer back on in every Update.
 */
using UnityEngine;

public class RendererBehaviour : MonoBehaviour {

	void Start()
	{
	}

	void Update()
	{
		renderer.enabled = true;
	}
}
