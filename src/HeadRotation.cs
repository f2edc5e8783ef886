/*
 * Each frame eases the object named headAR toward a stored target rotation, and draws a button
 * that turns that target 90° about x and turns EyesTargetContainer 90° about y, alternating
 * direction on each press.
 */
using UnityEngine;

public class HeadRotation : MonoBehaviour {

		public bool hasRotated = false;
		public bool eyesRotated = false;
		public bool headRotation = true;
		
		public bool clickRotate = false;
		public bool hasLerped = false;
		public bool headLerp = false;
		
		private GameObject head;
		private GameObject eyes_target;
		/// <summary>
		/// Target the head lerps toward; at 5 * deltaTime and 60 fps, about 8% of the remaining gap
		/// closes per frame.
		/// </summary>
		private Quaternion rotation;
		private Quaternion eyes_rotation;
		
		private Rect btn_rect;
		private Texture2D btn_tex;
		private GUIStyle btn_style;
		
		
	
	// Use this for initialization
	void Start () 
	{
		clickRotate = false;
		eyesRotated = false;
		hasRotated = false;
		hasLerped = false;
		head = GameObject.Find("headAR");
		eyes_target = GameObject.Find("EyesTargetContainer");
		if(head != null && eyes_target != null && headRotation)
		{
			rotation = head.transform.rotation;
			eyes_rotation = eyes_target.transform.rotation;
		}
		
		
		// The button is built only when headRotation is set, and OnGUI draws it only then too.
		if(headRotation)
		{
		float btnW = TableLayout.SmallTogglePanelSize.x + 20f;
		float btnH = TableLayout.SmallTogglePanelSize.y + 20f;
		
		// instance the rectangle of the button
		btn_rect = new Rect(Screen.width - 10 - btnW, Screen.height + 5 - btnH, btnW, btnH);
		
		// load the texture of the button in the resources folder
		btn_tex = Resources.Load("Textures/Rotate") as Texture2D;
			
		// instance the style of the button
		btn_style = new GUIStyle();
		btn_style.alignment = TextAnchor.MiddleCenter;
		btn_style.border = new RectOffset(0,0,0,0);
		btn_style.fixedWidth = 0;
		btn_style.fixedHeight = 0;
		btn_style.stretchWidth = true;
		btn_style.stretchHeight = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (head != null && headRotation)
		{
			// The button only changes the target; this lerp is what turns the head there
			// gradually.
			head.transform.rotation = Quaternion.Lerp(head.transform.rotation, rotation,5 * Time.deltaTime);
		}
	}
	
	void OnGUI()
	{
		if(head != null && headRotation)
		{
			// create the button that rotates the head when tapped
			if(GUI.Button(btn_rect, btn_tex, btn_style))
			{
				// Presses alternate between -90° and +90°, so two presses bring both the head
				// target and the eye target back to where they began. Right-multiplying turns in
				// the head's own frame.
				if(hasRotated == false)
				{
					Debug.Log ("hasRotated = false");
					rotation *= Quaternion.Euler (-90,0,0);
					eyes_target.transform.localRotation *= Quaternion.Euler (0, -90,0);
					hasRotated = true;
					Debug.Log ("hasRotated = true");
					eyesRotated = true;
					
					headLerp = true;
					Debug.Log ("headLerp = true");
				}
				else if(hasRotated == true)
				{
					rotation *= Quaternion.Euler (90,0,0);
					eyes_target.transform.localRotation *= Quaternion.Euler (0, 90,0);
					hasRotated = false;
					Debug.Log ("hasRotated = true");
					eyesRotated = false;
					
					headLerp = false;
					Debug.Log ("headLerp = true");
				}
			}
		}
	}	
}
