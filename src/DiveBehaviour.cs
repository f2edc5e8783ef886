using UnityEngine;

/// <summary>
/// GUI button that loads the scene named in the inspector field 'scene'.
/// </summary>
public class DiveBehaviour : MonoBehaviour {
	
	public string scene;
	private Rect btn_rect;
	private Texture2D btn_tex;
	private GUIStyle btn_style;
	
	// Use this for initialization
	void Start () {
		// Button is the small toggle panel size plus 20px padding each way, anchored 10px from the
		// right edge and extending 5px past the bottom.
		float btnW = TableLayout.SmallTogglePanelSize.x + 20f;
		float btnH = TableLayout.SmallTogglePanelSize.y + 20f;
		
		// instance the rectangle of the button
		btn_rect = new Rect(Screen.width - 10 - btnW, Screen.height + 5 - btnH, btnW, btnH);
		
		// load the texture of the button in the resources folder
		btn_tex = Resources.Load("Textures/VR3DMode") as Texture2D;
			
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
		
		// create the button that changes to dive scene when tapped
		if(GUI.Button(btn_rect, btn_tex, btn_style)){
			// Loads by name, so 'scene' must match a scene included in the build.
			Application.LoadLevel(scene);
		}
	}
}
