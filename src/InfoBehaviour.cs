using UnityEngine;

/// <summary>
/// Draws the help image as a non-interactive GUI box each frame.
/// </summary>
public class InfoBehaviour : MonoBehaviour {
	
	private Rect btn_rect;
	private Texture2D btn_tex;
	private GUIStyle btn_style;
	
	// Use this for initialization
	void Start () {
		// load the texture of the button in the resources folder
		btn_tex = Resources.Load("Textures/help") as Texture2D;
		
		float btnW = TableLayout.SmallTogglePanelSize.x + 20f;
		float btnH = TableLayout.SmallTogglePanelSize.y;
		
		// instance the rectangle of the button
		btn_rect = new Rect((Screen.width/8), -Screen.height/12, btnW * 6, btnH * 6);
		
		// instance the style of the button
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
		// draw the help image
		GUI.Box(btn_rect, btn_tex, btn_style);
	}
}
