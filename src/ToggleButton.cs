/*
 * Builds two child objects under this one at Start. One is a GUITexture showing onTexture in the
 * upper part of the screen; the other is a GUIText showing the title below it. The title setter
 * remeasures title_size only when label_style is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToggleButton : MonoBehaviour 
{
	
	public const int kMargin = 6;
	
	public string _title;
	public Vector2 title_size;
	
	public Texture2D onTexture;
	public Texture2D offTexture;
	
	public Rect rect = new Rect(0, 0, 200, 80);
	
	public GameObject target;
	public string key;
	
	public bool toogleBool = true;

	private GameObject texture;
	private GameObject text;
	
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
	
	void Start () {
		
		texture = new GameObject(gameObject.name + "_texture");
		texture.transform.parent = gameObject.transform;
		
		// The image is scaled to 0.7 of the screen height and the text object to 0.3.
		texture.transform.localScale = new Vector3(1, 0.7f, 1);
		// These elements are placed in viewport space, 0 to 1 across the screen. x 0.5 centres
		// both; the image sits at 0.65 height and the text at 0.15.
		texture.transform.position = new Vector3(0.5f, 0.65f, 1);
		
		texture.AddComponent(typeof(GUITexture));
		// A zero pixel inset leaves the image size to the transform scale alone.
		texture.guiTexture.pixelInset = new Rect(0, 0, 0, 0);
		texture.guiTexture.texture = onTexture;
		
		text = new GameObject(gameObject.name + "_text");
		text.transform.parent = gameObject.transform;
		
		text.transform.localScale = new Vector3(1, 0.3f, 1);
		text.transform.position = new Vector3(0.5f, 0.15f, 1);
		
		text.AddComponent(typeof(GUIText));
		text.guiText.font = Resources.Load( "Fonts/CHUNKFIVE") as Font;
		text.guiText.fontSize = 24;
		text.guiText.alignment = TextAlignment.Center;
		text.guiText.fontStyle = FontStyle.Normal;
		// The title is read once here, so later title changes do not reach this GUIText.
		text.guiText.text = title;
	}
	
	void Update () {
		
	}

	void OnGUI () 
	{
	
	}
}
