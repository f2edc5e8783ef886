/*
 * Tapping this part makes it the shared label target and publishes its title and text; a later
 * click elsewhere clears the label if this part still holds it. While targeted, it plays the title
 * clip, then the text clip a second after.
 */
using UnityEngine;

public class HeadPartBehaviour : MonoBehaviour 
{
	public string Title;
	public string Text;
	
	public AudioClip TitleAudio;
	public AudioClip TextAudio;
	
	private bool tap_handled = false;
	/// <summary>
	/// Counts clips started since the last tap: 0 means title next, 1 means text next, 2 means
	/// done.
	/// </summary>
	private int audio_played = 0;

	void Update() 
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (tap_handled)
			{
				tap_handled = false;
			}
			else if (LabelBehaviour.Target == gameObject)
			{
				LabelBehaviour.Target = null;
				LabelBehaviour.Title = null;
				LabelBehaviour.Text = null;
			}
		}
		
		if (LabelBehaviour.Target == this.gameObject)
		{
			PlayAudio();
		}
	}
	
	void OnMouseDown()
	{
		tap_handled = true;
		LabelBehaviour.Target = gameObject;
		LabelBehaviour.Title = Title;
		LabelBehaviour.Text = Text;

		audio_played = 0;
	}
	
	private void PlayAudio()
	{
		if (this.audio != null && !this.audio.isPlaying && audio_played < 2)
		{
			if (audio_played == 0)
			{
				if (TitleAudio != null)
				{
					this.audio.clip = TitleAudio;
					this.audio.Play();
				}
			}
			else if (TextAudio != null)
			{
				this.audio.clip = TextAudio;
				this.audio.PlayDelayed (1.0f);
			}
			audio_played++;
		}
	}
}
