/*
 * Static fields hold the selected part, its title and its text for other scripts to set. Each
 * frame, Update shows the GUITexture and both labels while a target exists, and hides and blanks
 * them otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class LabelBehaviour : MonoBehaviour 
{
	const int kScreenWidth = 2048;
	const int kScreenHeight = 1536;

	static GameObject target;
	public static string Text;
	public static string Title;
	
	private GameObject label_title;
	private GameObject label_text;
	
	// target part of the brain
	public static GameObject Target
	{
		get
		{
			return target;
		}
		set
		{
			// Stops the old target's audio only on a real change; reassigning the same part keeps
			// its clip playing.
			if (target != value)
			{
				if (target != null && target.audio != null)
				{
					target.audio.Stop();
				}
				
				target = value;
			}
		}
	}
	
	void Start () 
	{
		int w = Screen.width;
		int h = Screen.height;
		Debug.Log ("Width = " + w + ", Height = " + h);
		
		label_title = GameObject.Find("LabelTitle");
		label_text = GameObject.Find("LabelText");
		
		Vector3 pos = label_text.transform.position;
		// Integer division: h = 768 gives 2 and a 0.012 drop; h = 1536 gives 1; h above 2048 gives
		// 0 and no shift.
		pos.y -= 0.006f * (kScreenWidth / h);
    	label_text.transform.position = pos;
			
		GUIText titleGUI = (GUIText)label_title.GetComponent(typeof(GUIText));
		GUIText textGUI = (GUIText)label_text.GetComponent(typeof(GUIText));
		
		// Font 40 at width 1024: 40 * 1024 / 2048 = 20.
		titleGUI.fontSize = titleGUI.fontSize * w/kScreenWidth;
		textGUI.fontSize = textGUI.fontSize * w/kScreenWidth;
	}
	
	void Update () 
	{
		if (Target == null)
		{
			this.guiTexture.enabled = false;
			
			setText(false, string.Empty);
			setTitle(false, string.Empty);
		}
		else
		{
			this.guiTexture.enabled = true;
			
			setText(true, Text);
			setTitle(true, Title);
		}
	}
	
	void OnGUI()
	{
	}
	
	// Method for changing the displaying text
	private void setText(bool enabled, string text)
	{
		GUIText gt = (GUIText)label_text.GetComponent(typeof(GUIText));
		gt.enabled = enabled;
		
		if (gt.text != text)
			gt.text = text;
	}
	
	private void setTitle(bool enabled, string text)
	{
		GUIText gt = (GUIText)label_title.GetComponent(typeof(GUIText));
		gt.enabled = enabled;
		
		if (gt.text != text)
			gt.text = text;
	}
}
