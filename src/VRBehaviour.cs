/*
 * Draws one image button that loads the scene named in scene when clicked.
 */
using UnityEngine;

public class VRBehaviour:MonoBehaviour{

	public string scene;
	
	private Rect btn_rect;

	private Texture2D btn_tex;
	
	private GUIStyle btn_style;

	// Use this for initialization
	void Start () {
		float btn_width = TableLayout.SmallTogglePanelSize.x + 20f;
		float btn_height = TableLayout.SmallTogglePanelSize.y + 20f;

		// Uses the same width as UIBehaviour's buttons, so x = 6 × width is the slot after its
		// six; the +3 sets it three pixels lower.
		btn_rect = new Rect (btn_width*6f, Screen.height+3 - btn_height, btn_width, btn_height);
		
		btn_tex = Resources.Load ("Textures/VRNeuron") as Texture2D;
		btn_style = new GUIStyle();
		btn_style.alignment = TextAnchor.MiddleCenter;
		btn_style.border = new RectOffset(0,0,0,0);
		btn_style.fixedWidth = 0;
		btn_style.fixedHeight = 0;
		btn_style.stretchWidth = true;
		btn_style.stretchHeight = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI(){
		if (GUI.Button(btn_rect, btn_tex, btn_style)) {
			Application.LoadLevel(scene);
		}
				
			
	}
}
