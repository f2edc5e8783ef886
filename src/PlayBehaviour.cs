/*
 * Draws a Play button in the bottom-left corner of the screen and calls Play on the attached audio
 * source each time it is pressed.
 */
using UnityEngine;

public class PlayBehaviour : MonoBehaviour {

	Rect btn_rect;
	Texture2D btn_tex;
	GUIStyle btn_style;

	// Use this for initialization
	void Start () {
		
		// Each cell is the small panel size plus 20 pixels, which is a table column plus 2. For
		// example, a 1024-wide screen gives a 128-pixel column, a 110-pixel panel and a 130-pixel
		// cell.
		float column_width = TableLayout.SmallTogglePanelSize.x + 20;
		float row_height = TableLayout.SmallTogglePanelSize.y + 20;

		// Load assets
		btn_rect = new Rect(0, Screen.height + 5 - row_height, column_width, row_height);
		btn_tex = Resources.Load("Textures/Play") as Texture2D;
		
		btn_style = new GUIStyle();
		btn_style.alignment = TextAnchor.MiddleCenter;
		btn_style.border = new RectOffset(0, 0, 0, 0);
		btn_style.fixedWidth = 0;
		btn_style.fixedHeight = 0;
		btn_style.stretchWidth = true;
		btn_style.stretchHeight = true;
	}

	// Update is called once per frame
	void Update () {

	}

	void OnGUI() {
		if (GUI.Button(btn_rect, btn_tex, btn_style)) {
			audio.Play ();
		}
	}
}
