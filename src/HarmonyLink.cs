using UnityEngine;

/// <summary>
/// GUI button that opens the sponsor's page in the platform browser.
/// </summary>
public class HarmonyLink : MonoBehaviour
{
	private Rect btn_rect;
	private Texture2D btn_tex;
	private GUIStyle btn_style;
	
	// Use this for initialization
	void Start ()
	{
		// load the texture of the button in the resources folder
		btn_tex = Resources.Load("Textures/harmonylink") as Texture2D;
		
		// Height has no padding, unlike the width, which gets 20px.
		float btnW = TableLayout.SmallTogglePanelSize.x + 20f;
		float btnH = TableLayout.SmallTogglePanelSize.y;
		
		// instance the rectangle of the button
		btn_rect = new Rect((Screen.width/3), Screen.height/7f, btnW, btnH);
		
		// instance the style of the button
		btn_style = new GUIStyle();
		btn_style.alignment = TextAnchor.MiddleCenter;
		btn_style.border = new RectOffset(0,0,0,0);
		btn_style.fixedWidth = 0;
		btn_style.fixedHeight = 0;
		btn_style.stretchWidth = true;
		btn_style.stretchHeight = true;
	}
	
	void Update ()
	{
	
	}
	
	void OnGUI()
	{
		// create the button that opens the web page when tapped
		if(GUI.Button(btn_rect, btn_tex, btn_style))
		{
			Application.OpenURL("http://sponsor.example/brainapp");
		}
	}
}
