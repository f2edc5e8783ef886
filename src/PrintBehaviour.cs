/*
 * Opens a fixed web address on click, but only if printTarget is set.
 */
using UnityEngine;

public class PrintBehaviour : MonoBehaviour {

	public Texture2D printTarget;
	
	void OnMouseDown () {
		if (printTarget)
		{
			Application.OpenURL ("http://www.company.example/downloads/brainapp-target-artwork.pdf");
		}
		
	}
}
