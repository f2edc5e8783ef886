using UnityEngine;

public class NeuronBehaviour : MonoBehaviour {

	public string scene;
	Rect btn_rect;
	Texture2D btn_tex;
	GUIStyle btn_style;

	// Use this for initialization
	void Start () {

		// One padded panel cell, inset 10 px from the right edge, with its bottom 5 px below the
		// screen edge.
		float column_width = TableLayout.SmallTogglePanelSize.x + 20;
		float row_height = TableLayout.SmallTogglePanelSize.y + 20;

		// Load assets
		btn_rect = new Rect(Screen.width - 10 - column_width, Screen.height + 5 - row_height, column_width, row_height);
		btn_tex = Resources.Load("Textures/VRMode") as Texture2D;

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
		// Draws a button that loads the given scene
		if (GUI.Button(btn_rect, btn_tex, btn_style)) {
			// The scene name must be in the build settings. Loading replaces the current scene.
			Application.LoadLevel(scene);
		}
	}
}
