/*
 * Adds a ToggleButtonPanel to this object at Start, with the given caption and texture. It places
 * the panel in the bottom-right table cell and registers itself as the panel's handler, so each
 * toggle loads the named scene.
 */
using UnityEngine;

public class ScenesManager : MonoBehaviour, IToggleEventHandler {

	public string sceneName;
	public string text; // text to display
	public Texture2D texture; // texture to use
	
	void Start () {
		ToggleButtonPanel toggle_button = gameObject.AddComponent<ToggleButtonPanel>();
		toggle_button.title = text;
		toggle_button.onTexture = texture;
		toggle_button.offTexture = texture;
		toggle_button.font_size = 24;
		toggle_button.RegisterEventHandler(this);
		// Centres the panel in the rightmost column. For example, a 1024-wide screen gives a 128
		// column and a 110 panel, so x = 1024 - 64 - 55 = 905.
		int x = Screen.width - TableLayout.ColumnWidth / 2 - (int)TableLayout.SmallTogglePanelSize.x / 2;
		int y = TableLayout.BottomRowCenterY - (int)TableLayout.SmallTogglePanelSize.y / 2;
		toggle_button.rect = new Rect (x, y, TableLayout.SmallTogglePanelSize.x, TableLayout.SmallTogglePanelSize.y);
	}
	
	void Update () {
	}
	
	public void OnCheckedChanging(ToggleButtonPanel sender) {
	}
	
	public void OnCheckedChanged(ToggleButtonPanel sender) {
		// A null or empty scene name turns the toggle into a no-op.
		if (!string.IsNullOrEmpty(sceneName)) {
			Application.LoadLevel(sceneName);
		}
	}
}
