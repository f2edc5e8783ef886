/*
 * Draws an image toggle with a caption inside rect and notifies registered handlers around each
 * flip. Start builds the button style and scales font_size to the screen width. The caption style
 * is made in the first OnGUI pass, since GUI.skin is only readable there. On each click, handlers
 * get OnCheckedChanging, the state inverts, and then they get OnCheckedChanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToggleButtonPanel : MonoBehaviour 
{
	public const int kMargin = 6;
	
	public string _title;
	public Vector2 title_size;
	
	public Texture2D onTexture;
	public Texture2D offTexture;
	public Texture2D icon;
	
	public Rect rect = new Rect(0, 0, 200, 80);
	
	public GameObject target;
	public string key;

	public bool toogleBool = true;
	public int font_size = 30;

	private List<IToggleEventHandler> event_handlers = new List<IToggleEventHandler>();
	
	private bool is_checked = true;
	
	private GUIStyle btn_style;
	private GUIStyle label_style;
	
	private int h_margin;
	
	public bool isChecked {
		get { return is_checked; }
		set {
			if (is_checked != value) {
				is_checked = value;
			}
		}
	}
	
	public string title {
		get { return _title; }
		set { 
			_title = value;
			if (label_style != null) 
			{ 
				title_size = label_style.CalcSize(new GUIContent(_title)); 
			}
		}
	}
	
	void Start () 
	{
		btn_style = new GUIStyle();
		btn_style.alignment = TextAnchor.MiddleCenter;
		btn_style.border = new RectOffset(0, 0, 0, 0);
		btn_style.fixedWidth = 0;
		btn_style.fixedHeight = 0;
		btn_style.stretchWidth = true;
		btn_style.stretchHeight = true;

		// Integer scaling against a 2048-wide reference, for example 24 * 1024 / 2048 = 12. Values
		// set after Start go unscaled, and after the first OnGUI they are ignored.
		font_size = font_size * Screen.width / 2048;
	}
	
	void Update () {
		
	}

	void OnGUI () 
	{
		if (label_style == null) 
		{
			CreateLabelStyle();
		}
		
		// The button is inset by kMargin on each side and made square from the inner width, so a
		// width of 110 gives 98 by 98.
		Rect toggle_rect = new Rect(rect.x + kMargin, rect.y + kMargin, rect.width - kMargin * 2, rect.width - kMargin * 2);
		if (GUI.Button(toggle_rect, isChecked ? onTexture : offTexture, btn_style))
		{
			OnCheckedChanging();
			isChecked = !isChecked;
			OnCheckedChanged();
		}
		
		// The caption ends 3 pixels below the button's bottom edge, so it overlaps the lower part
		// of the image.
		Rect title_rect = new Rect(toggle_rect.x, toggle_rect.yMax - title_size.y + 3, toggle_rect.width, title_size.y);
		GUI.Box(title_rect, title, label_style);
	}
	
	void CreateLabelStyle() 
	{
		// Copies the skin's label style so edits here leave the shared skin unchanged.
		label_style = new GUIStyle (GUI.skin.label);
		label_style.font = Resources.Load( "Fonts/CHUNKFIVE") as Font;
		label_style.fontSize = font_size;
		label_style.fontStyle = FontStyle.Normal;
		label_style.alignment = TextAnchor.UpperCenter;
		label_style.normal.textColor = new Color(1,1,1,1);
		// Measures the caption so the title rect has a height; later title changes remeasure
		// through the setter.
		title_size = label_style.CalcSize(new GUIContent(_title));
	}
	
	public void RegisterEventHandler(IToggleEventHandler handler) 
	{
		// Duplicates are not checked, so a handler added twice runs twice, and Remove drops one
		// occurrence.
		event_handlers.Add(handler);
	}
	
	public void UnregisterEventHandler(IToggleEventHandler handler) 
	{
		event_handlers.Remove(handler);
	}
	
	private void OnCheckedChanging() 
	{
		// Adding or removing handlers from inside a handler during this loop makes the enumerator
		// throw.
		foreach (IToggleEventHandler handler in event_handlers)
		{
			handler.OnCheckedChanging(this);
		} 
	}
	
	private void OnCheckedChanged() 
	{
		foreach (IToggleEventHandler handler in event_handlers)
		{
			handler.OnCheckedChanged(this);
		} 
	}
}
