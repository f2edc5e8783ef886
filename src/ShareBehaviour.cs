using UnityEngine;
using System.Collections;

public class ShareBehaviour : MonoBehaviour {

	bool savedScreenshot = false;

	// Textures
	Rect btn_rect;
	Rect btn_rect_Gallery;
	Texture2D btn_tex;
	Texture2D btn_tex_Gallery;
	GUIStyle btn_style;

	bool showGallery = false;

	// Use this for initialization
	void Start () {

		// Set up events
		ScreenshotManager.ScreenshotFinishedSaving += ScreenshotSaved;

		float column_width = TableLayout.SmallTogglePanelSize.x + 20;
		float row_height = TableLayout.SmallTogglePanelSize.y + 20;

		// Load assets
		btn_rect = new Rect(0, 0, column_width, row_height);
		// The confirmation box is 4×4 cells centred on screen.
		btn_rect_Gallery = new Rect(Screen.width/2 - column_width*2, Screen.height/2 - row_height*2, column_width*4, row_height*4);
		btn_tex = Resources.Load("Textures/Share") as Texture2D;
		btn_tex_Gallery = Resources.Load("Textures/ScreenshotSaved") as Texture2D;
		btn_style = new GUIStyle();
		btn_style.alignment = TextAnchor.MiddleCenter;
		btn_style.border = new RectOffset(0, 0, 0, 0);
		btn_style.fixedWidth = 0;
		btn_style.fixedHeight = 0;
		btn_style.stretchWidth = true;
		btn_style.stretchHeight = true;
	}

	// The event is static, so a destroyed button must leave it.
	void OnDestroy()
	{
		ScreenshotManager.ScreenshotFinishedSaving -= ScreenshotSaved;
	}

	void ScreenshotSaved()
	{
		savedScreenshot = true;
	}

	IEnumerator Close()
	{
		yield return new WaitForSeconds(3.5f);
		showGallery = false;
	}

	void OnGUI () 
	{
		// Draws the share button which saves a screenshot
		if (GUI.Button(btn_rect, btn_tex, btn_style))
		{
			// The box appears at once on press, before the save has finished.
			showGallery = true;
			StartCoroutine(ScreenshotManager.Save("MyScreenshot", "Brain App", true));
			// Stop the countdown, since the user might not get back in time to recognise the image
			DefaultTrackableEventHandler.displayCountdown = false;
			// Each press keeps the box for its full 3.5 s.
			StopCoroutine("Close");
			StartCoroutine("Close");
		}

		if (showGallery) 
		{
			GUI.Box(btn_rect_Gallery, btn_tex_Gallery, btn_style);
		}
	}
}
