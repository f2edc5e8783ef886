/*
 * Opens a fixed web page when this object is clicked, if webLink is assigned.
 */
using UnityEngine;

public class WebBehaviour:MonoBehaviour{
	
	public Texture2D webLink;
	
	void OnMouseDown()
	{
		if(webLink){
			Application.OpenURL("http://vendor.example/contact/");
		}
	}
	
} 
