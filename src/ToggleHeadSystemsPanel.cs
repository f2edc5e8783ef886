/*
 * Builds a row of toggle panels for the anatomy layers of a model and keeps those layers mutually
 * exclusive. Start creates one ToggleButtonPanel per layer, stored in target_panels by title. It
 * also creates two open/close panels, stored in anim_panels by their opening clip, and places each
 * panel right of the rightmost one so far. This component is registered as a handler on every
 * panel. OnCheckedChanging hides whatever conflicts with the chosen layer and rewinds the skull
 * and brain clips, and OnCheckedChanged shows or hides the target and plays a sound. The nested
 * handler plays the opening or closing clip, and FixedUpdate keeps Brain and Skeleton visibility
 * matched to their panels.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToggleHeadSystemsPanel : MonoBehaviour, IToggleEventHandler {
	
	/// <summary>
	/// Handler for the two open/close panels: on each change it plays a sound on the owning
	/// object's AudioSource and a clip on the panel's target.
	/// </summary>
	private class ToggleAnimationHandler : IToggleEventHandler {
		private string openAnimation, closeAnimation;
		private AudioClip sound, sound2;
		private GameObject game_object;

		public ToggleAnimationHandler(GameObject game_object, AudioClip sound, AudioClip sound2, string openAnimation, string closeAnimation) {
			this.openAnimation = openAnimation;
			this.closeAnimation = closeAnimation;
			this.game_object = game_object;
			this.sound = sound;
			this.sound2 = sound2;
		}

		public void OnCheckedChanging(ToggleButtonPanel sender) {
		}

		public void OnCheckedChanged(ToggleButtonPanel sender) {
			AudioClip clip = null;
			string animation_name = null;

			// Checked selects the opening sound and clip; unchecked selects sound2 and the closing
			// clip.
			if(sender.isChecked) {
				clip = sound;
				animation_name = openAnimation;
			} else {
				clip = sound2;
				animation_name = closeAnimation;
			}

			game_object.audio.PlayOneShot(clip);
			game_object.audio.Play();

			if(!string.IsNullOrEmpty(animation_name)) {
				Debug.Log("playing animation = " + animation_name);
				// Speed is reset to 1 because CloseIfNeeded freezes clips with speed 0; without
				// this the clip would stay still.
				sender.target.animation[animation_name].speed = 1;
				sender.target.animation.Play(animation_name);
			}
		}
	}

	/// <summary>
	/// sound plays when an animation panel opens or any layer panel changes; sound2 plays only when
	/// an animation panel closes.
	/// </summary>
	public AudioClip sound;
	public AudioClip sound2;
	
	/// <summary>
	/// Dictionary.Add throws on a duplicate key, so each layer title and each opening clip name can
	/// be registered only once.
	/// </summary>
	private Dictionary<string, ToggleButtonPanel> anim_panels = new Dictionary<string, ToggleButtonPanel>();
	private Dictionary<string, ToggleButtonPanel> target_panels = new Dictionary<string, ToggleButtonPanel>();

	/// <summary>
	/// Stays null when no object named ImageTarget exists; each use checks for that.
	/// </summary>
	private DefaultTrackableEventHandler trackable;

	private void Start() {
		GameObject image_target = GameObject.Find ("ImageTarget");
		if (image_target != null) {
			trackable = image_target.GetComponent<DefaultTrackableEventHandler>();
		}

		// GameObject.Find returns null for a missing name, and addToggleTarget then throws when it
		// reads activeSelf. Call order sets the layout, since each panel goes right of those
		// already added.
		addToggleTarget(GameObject.Find ("Body"), "Skin", "ASkin", "CSkin");
		addToggleTarget(GameObject.Find ("Male Musculature"), "Muscles", "AMuscles", "CMuscles");
		addToggleTarget(GameObject.Find ("Male Respiratory"), "Respiratory", "ARespiratory", "CRespiratory");
		addToggleTarget(GameObject.Find ("Circulatory system"), "Circulatory", "ACirculatory", "CCirculatory");
		GameObject skeleton = GameObject.Find ("Male Skeleton");
		addToggleTarget(skeleton, "Skeleton", "ASkeletonA", "CSkeletonA");
		// Keyed SkullOpen, which is both the anim_panels key and the clip name that CloseIfNeeded
		// looks up on the skeleton.
		addToggleAnimation(GameObject.Find ("Male Skeleton"), "Open/Close", "ASkeletonB", "CSkeletonB", "SkullOpen", "SkullClose");
		GameObject brain = GameObject.Find ("Male Nervous system");
		addToggleTarget(brain, "Brain", "BrainFixA", "BrainFixC");

		addToggleAnimation(GameObject.Find ("Male Nervous system"), "Open/Close", "BrainOpenA", "BrainOpenB", "BrainOpen", "BrainClose");
	}

	private void FixedUpdate() {
		// OnCheckedChanged only switches these two targets on, so switching them off happens here
		// on the next physics step.
		ToggleButtonPanel brain_panel = target_panels["Brain"];
		if(brain_panel.isChecked != brain_panel.target.activeSelf) {
			brain_panel.target.SetActive(brain_panel.isChecked);
		}

		ToggleButtonPanel skeleton_panel = target_panels["Skeleton"];
		if(skeleton_panel.isChecked != skeleton_panel.target.activeSelf) {
			skeleton_panel.target.SetActive(skeleton_panel.isChecked);
		}
	}

	/// <summary>
	/// The starting checked state mirrors whether the target is active, and the key equals the
	/// title so makeVisibleHeadPart can match it.
	/// </summary>
	private ToggleButtonPanel addToggleTarget(GameObject target, string title, string tex_on_name, string tex_off_name) {
		ToggleButtonPanel panel = gameObject.AddComponent("ToggleButtonPanel") as ToggleButtonPanel;
		panel.target = target;
		panel.isChecked = target.activeSelf;
		panel.title = title;
		panel.key = title;
		panel.onTexture = Resources.Load ("Textures/" + tex_on_name) as Texture2D;
		panel.offTexture = Resources.Load ("Textures/" + tex_off_name) as Texture2D;
		
		panel.RegisterEventHandler (this);

		panel.rect = getRect(0);

		target_panels.Add(title, panel);

		return panel;
	}

	/// <summary>
	/// Animation panels start unchecked and get two handlers, the clip handler and then this
	/// component. They are placed a third of a panel width further left than a layer panel would
	/// be.
	/// </summary>
	private void addToggleAnimation(GameObject target, string title, string tex_on_name, string tex_off_name, string open_animation, string close_animation) {
		ToggleButtonPanel panel = gameObject.AddComponent("ToggleButtonPanel") as ToggleButtonPanel;
		panel.target = target;
		panel.title = title;
		panel.onTexture = Resources.Load ("Textures/" + tex_on_name) as Texture2D;
		panel.offTexture = Resources.Load ("Textures/" + tex_off_name) as Texture2D;
		panel.isChecked = false;
		panel.key = open_animation;
		panel.RegisterEventHandler (new ToggleAnimationHandler(gameObject, sound, sound2, open_animation, close_animation));
		panel.RegisterEventHandler (this);

		panel.rect = getRect (-((int)TableLayout.NormalTogglePanelSize.x / 3));

		this.anim_panels.Add (open_animation, panel);
	}

	/// <summary>
	/// Centres a NormalTogglePanelSize panel in a column starting x_offset past the rightmost
	/// panel. Example: with no panels, ColumnWidth 100 and width 80 give x = 0 + 50 − 40 = 10 and
	/// xMax 90. The next layer panel then gets x = 90 + 50 − 40 = 100.
	/// </summary>
	private Rect getRect(int x_offset) {
		int bottom = TableLayout.BottomRowCenterY;
		Vector2 size = TableLayout.NormalTogglePanelSize;
		
		int max_button_x = getMaxButtonX () + x_offset;

		return new Rect(
			max_button_x + (TableLayout.ColumnWidth / 2) - (size.x / 2f),
			bottom - (size.y / 2f),
			size.x,
			size.y
		);
	}

	private int getMaxButtonX() {
		return System.Math.Max(getMaxXFromButtonPanels(target_panels), getMaxXFromButtonPanels(anim_panels));
	}

	/// <summary>
	/// Starts at 0, so an empty dictionary yields 0; each xMax is truncated to int.
	/// </summary>
	private int getMaxXFromButtonPanels(Dictionary<string, ToggleButtonPanel> panels) {
		int max_button_x = 0;

		foreach (ToggleButtonPanel panel in panels.Values) {
			if(max_button_x < panel.rect.xMax) {
				max_button_x = (int)panel.rect.xMax;
			}
		}

		return max_button_x;
	}

	public void OnCheckedChanging(ToggleButtonPanel sender) {
		// The key is either a layer title or an opening clip name, and it picks the branch taken
		// in makeVisibleHeadPart.
		makeVisibleHeadPart(sender.key);
	}

	public void OnCheckedChanged(ToggleButtonPanel sender) {
		// Animation panels are left to their own handler, which plays their sound, so the shared
		// sound below is skipped for them.
		if (anim_panels.ContainsValue(sender)) {
			return;
		} else {
			if (sender.key == "Brain" || sender.key == "Skeleton") {
				if (sender.isChecked) {
					sender.target.SetActive (sender.isChecked);

					if (trackable != null) {
						trackable.TriggerTrackableState ();
					}
				}
			} else {
				sender.target.SetActive (sender.isChecked);
			}
		}

		gameObject.audio.PlayOneShot(sound);
		gameObject.audio.Play();
	}

	/// <summary>
	/// An outer layer closes both clips and hides Skeleton and Brain. Skeleton or SkullOpen hides
	/// the outer four and Brain, and Brain or BrainOpen hides the outer four. Any other key changes
	/// nothing.
	/// </summary>
	private void makeVisibleHeadPart(string part) {
		Debug.Log ("makeVisiblePart: " + part);
		//part strings are directly connected to anim_panels and target_panels MUST BE THE SAME OBJECT AS USED IN INIT(SAME CASE AND ALL)!!!

		if (part == "Skin") {
			CloseAllAnimations();

			HideHeadPart ("Skeleton");
			HideHeadPart ("Brain");
		} else if (part == "Muscles") {
			CloseAllAnimations();

			HideHeadPart ("Skeleton");
			HideHeadPart ("Brain");
		} else if (part == "Respiratory") {
			CloseAllAnimations();

			HideHeadPart ("Skeleton");
			HideHeadPart ("Brain");
		} else if (part == "Circulatory") {
			CloseAllAnimations();

			HideHeadPart ("Skeleton");
			HideHeadPart ("Brain");
		} else if (part == "Skeleton" || part == "SkullOpen") {
			// Both cases rewind the brain clip, but only choosing Skeleton also rewinds the skull.
			CloseIfNeeded("BrainOpen", "BrainClose");


			if(part == "Skeleton") {
				CloseIfNeeded("SkullOpen", "SkullClose");
			}

			HideHeadPart ("Skin");
			HideHeadPart ("Muscles");
			HideHeadPart ("Respiratory");
			HideHeadPart ("Circulatory");

			HideHeadPart ("Brain");

			if(part == "SkullOpen") {
				ShowHeadPart ("Skeleton");
			}
		} else if (part == "Brain" || part == "BrainOpen") {
			if(part == "Brain") {
				CloseIfNeeded("BrainOpen", "BrainClose");
			}

			HideHeadPart ("Skin");
			HideHeadPart ("Muscles");
			HideHeadPart ("Respiratory");
			HideHeadPart ("Circulatory");

			// Skeleton stays shown while the SkullOpen panel is checked.
			if(!anim_panels ["SkullOpen"].isChecked) {
				HideHeadPart ("Skeleton");
			}

			if(part == "BrainOpen") {
				ShowHeadPart ("Brain");
			}
		}
	}

	/// <summary>
	/// Does nothing when the target is inactive. Otherwise it rewinds anim_key to 0, freezes it,
	/// unchecks the panel and parks close_anim at time 20 with speed 0. anim_key must be both an
	/// anim_panels key and a clip on the target.
	/// </summary>
	private void CloseIfNeeded(string anim_key, string close_anim) {
		ToggleButtonPanel panel = anim_panels [anim_key];
		if (!panel.target.activeSelf) {
			return;
		}

		Debug.Log ("Closing: " + anim_key + "; is active = " + panel.target.activeSelf + "; anim time = " + panel.target.animation[anim_key].time);

		panel.target.animation [anim_key].time = 0;
		panel.target.animation [anim_key].speed = 0;
		panel.isChecked = false;

		if(close_anim != null) {
			panel.target.animation[close_anim].time = 20;
			panel.target.animation[close_anim].speed = 0;
		}
	}

	private void HideHeadPart(string head_part) {
		ToggleHeadPart (head_part, false);
	}

	/// <summary>
	/// Only showing a layer re-triggers the trackable state; hiding does not.
	/// </summary>
	private void ShowHeadPart(string head_part) {
		ToggleHeadPart (head_part, true);

		if (trackable != null) {
			trackable.TriggerTrackableState();
		}
	}

	private void ToggleHeadPart(string head_part, bool visible) {
		// An unknown name throws KeyNotFoundException; the panel flag and the target's active
		// state are always set together.
		ToggleButtonPanel panel = target_panels [head_part];
		panel.isChecked = visible;
		panel.target.SetActive(visible);
	}

	private void CloseAllAnimations() {
		CloseIfNeeded ("SkullOpen", "SkullClose");
		CloseIfNeeded ("BrainOpen", "BrainClose");
	}
}
