using UnityEngine;

/// <summary>
/// Adds a toggle button at runtime and shows or hides infoPopup when it changes.
/// </summary>
public class InfoManager : MonoBehaviour, IToggleEventHandler {
	
	public GameObject infoPopup;
	
	// Use this for initialization
	void Start () {
		// Textures for the toggle button change state
		ToggleButtonPanel toggle = gameObject.AddComponent<ToggleButtonPanel>();
		toggle.onTexture = Resources.Load("Textures/Braini3") as Texture2D;
		toggle.offTexture = Resources.Load("Textures/bluei") as Texture2D;
		
		// Register to the events
		toggle.RegisterEventHandler(this);
		
		// Move to determine its position on screen
		float yTopMargin;
		
		yTopMargin = TableLayout.SmallTogglePanelSize.y + 20f;
		
		//movement code for debug button
		float btnW;
		btnW = TableLayout.SmallTogglePanelSize.x + 20f;
		
		// Sits seven padded small-button widths from the left and one padded small-button height
		// above the bottom edge.
		toggle.rect = new Rect(btnW * 7, Screen.height - yTopMargin, TableLayout.NormalTogglePanelSize.x, TableLayout.NormalTogglePanelSize.y);
		
		Vector3 pos = toggle.gameObject.transform.position;
		Debug.Log ("pos = "  + pos);
		// Scales y by screen height against a 1536px reference; at 768px tall, y is halved.
		pos.y *= Screen.height / 1536f;
		toggle.gameObject.transform.position = pos;
		Debug.Log ("after pos = "  + pos);
	}
	
	#region IToggleEventHandler implementation
	
	public void OnCheckedChanging (ToggleButtonPanel sender)
	{
	}
	
	public void OnCheckedChanged (ToggleButtonPanel sender)
	{
		// The popup shows when the toggle is unchecked and hides when it is checked.
		infoPopup.SetActive(!sender.isChecked);
	}
	
	#endregion
}
