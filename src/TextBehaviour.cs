/*
 * Draws eight labels edge to edge along the bottom of the screen: seven body systems plus an info
 * label. Start computes one rect per label and loads each texture from Resources. Every OnGUI pass
 * then draws them as boxes, which only display and return nothing, so the row takes no clicks.
 */
using UnityEngine;

public class TextBehaviour : MonoBehaviour {

	// Textures
	Rect btn_rect_skin;
	Rect btn_rect_muscles;
	Rect btn_rect_respiratory;
	Rect btn_rect_circulatory;
	Rect btn_rect_skeleton;
	Rect btn_rect_brain;
	Rect btn_rect_neurons;
	Rect btn_rect_info;
	Texture2D btn_tex_skin;
	Texture2D btn_tex_muscles;
	Texture2D btn_tex_respiratory;
	Texture2D btn_tex_circulatory;
	Texture2D btn_tex_skeleton;
	Texture2D btn_tex_brain;
	Texture2D btn_tex_neurons;
	Texture2D btn_tex_info;
	GUIStyle btn_style;

	// Use this for initialization
	void Start () {

		// A cell is the small panel size plus 20, one table column plus 2 pixels, so eight cells
		// span 16 pixels more than eight columns.
		float column_width = TableLayout.SmallTogglePanelSize.x + 20;
		float row_height = TableLayout.SmallTogglePanelSize.y + 20;

		// Load assets
		btn_rect_skin = new Rect(0, Screen.height + 12 - row_height, column_width, row_height);
		// The n-th cell starts at n times the cell width, so a 130-pixel cell gives 130, 260 up to
		// 910. The shared y puts each box's bottom 12 pixels below the screen's lower edge.
		btn_rect_muscles = new Rect(column_width, Screen.height + 12 - row_height, column_width, row_height);
		btn_rect_respiratory = new Rect(column_width*2, Screen.height + 12 - row_height, column_width, row_height);
		btn_rect_circulatory = new Rect(column_width*3, Screen.height + 12 - row_height, column_width, row_height);
		btn_rect_skeleton = new Rect(column_width*4, Screen.height + 12 - row_height, column_width, row_height);
		btn_rect_brain = new Rect(column_width*5, Screen.height + 12 - row_height, column_width, row_height);
		btn_rect_neurons = new Rect(column_width*6, Screen.height + 12 - row_height, column_width, row_height);
		btn_rect_info = new Rect(column_width*7, Screen.height + 12 - row_height, column_width, row_height);
		// A missing asset, or one that is not a texture, leaves that field null.
		btn_tex_skin = Resources.Load("Textures/SkinText") as Texture2D;
		btn_tex_muscles = Resources.Load("Textures/MusclesText") as Texture2D;
		btn_tex_respiratory = Resources.Load("Textures/RespiratoryText") as Texture2D;
		btn_tex_circulatory = Resources.Load("Textures/CirculatoryText") as Texture2D;
		btn_tex_skeleton = Resources.Load("Textures/SkeletonText") as Texture2D;
		btn_tex_brain = Resources.Load("Textures/BrainText") as Texture2D;
		btn_tex_neurons = Resources.Load("Textures/NeuronText") as Texture2D;
		btn_tex_info = Resources.Load("Textures/InfomationText") as Texture2D;
		// Zero border and zero fixed sizes, with stretching on, let each texture fill its whole
		// rect.
		btn_style = new GUIStyle();
		btn_style.alignment = TextAnchor.MiddleCenter;
		btn_style.border = new RectOffset(0, 0, 0, 0);
		btn_style.fixedWidth = 0;
		btn_style.fixedHeight = 0;
		btn_style.stretchWidth = true;
		btn_style.stretchHeight = true;
	}
	
	void OnGUI() {
		// Draws each text label along the bottom row
		GUI.Box(btn_rect_skin, btn_tex_skin, btn_style);
		GUI.Box (btn_rect_muscles, btn_tex_muscles, btn_style);
		GUI.Box (btn_rect_respiratory, btn_tex_respiratory, btn_style);
		GUI.Box (btn_rect_circulatory, btn_tex_circulatory, btn_style);
		GUI.Box (btn_rect_skeleton, btn_tex_skeleton, btn_style);
		GUI.Box (btn_rect_brain, btn_tex_brain, btn_style);
		GUI.Box (btn_rect_neurons, btn_tex_neurons, btn_style);
		GUI.Box (btn_rect_info, btn_tex_info, btn_style);
	}
}
