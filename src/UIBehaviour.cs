/*
 * Draws six image buttons along the bottom edge that show and hide anatomy layers, without using
 * ToggleButtonPanel. OnGUI only flips flags when a button is clicked. Update reads those flags
 * every frame, sets each layer active or inactive, loads the matching button texture and runs flag
 * state machines that play the skull and brain clips. The skeleton and brain buttons hide the four
 * outer layers and reset each other. Any outer layer left visible resets both deep layers.
 */
using UnityEngine;

public class UIBehaviour:MonoBehaviour{

	/// <summary>
	/// All six must be assigned, since Start, Update and OnGUI use them without null checks.
	/// </summary>
	public GameObject skin;
	public GameObject muscles;
	public GameObject respiratory;
	public GameObject circulatory;
	public GameObject skeleton;
	public GameObject brain;

	private GUIStyle btn_style;
	
	private Rect btn_rect_skin_a;
	private Rect btn_rect_muscle_a;
	private Rect btn_rect_respiratory_a;
	private Rect btn_rect_circulatory_a;
	private Rect btn_rect_skeleton_a;
	private Rect btn_rect_brain_a;

	private Texture2D btn_tex_skin_a;
	private Texture2D btn_tex_muscle_a;
	private Texture2D btn_tex_respiratory_a;
	private Texture2D btn_tex_circulatory_a;
	private Texture2D btn_tex_skeleton_a;
	private Texture2D btn_tex_brain_a;
	
	/// <summary>
	/// For the four outer layers, true means hidden; they start false, so those layers show.
	/// </summary>
	private bool isSkin;
	private bool isMuscle;
	private bool isRespiratory;
	private bool isCirculatory;
	private bool isSkeleton;
	/// <summary>
	/// The open and close flags step the skull and brain through the branches in Update. The
	/// NeedsClose flags record that a clip was played, so the other deep layer's button can play
	/// the closing clip.
	/// </summary>
	private bool skullOpen;
	private bool skullClose;
	private bool isBrain;
	private bool brainOpen;
	private bool brainClose;
	
	private bool skullNeedsClose;
	private bool brainNeedsClose;

	// Use this for initialization
	void Start () {
		// The deep layers start hidden. All buttons start with C textures, and the outer buttons
		// switch to A textures on the first Update.
		skeleton.SetActive(false);
		brain.SetActive(false);

		// Buttons are the small panel size plus 20 on each axis, placed in slots at multiples of
		// the width. For example, width 100 puts skin at x 0 and brain at x 500, flush with the
		// bottom edge.
		float btn_width = TableLayout.SmallTogglePanelSize.x + 20f;
		float btn_height = TableLayout.SmallTogglePanelSize.y + 20f;

		btn_rect_skin_a = new Rect(0, Screen.height - btn_height, btn_width, btn_height);	
		btn_rect_muscle_a = new Rect(btn_width, Screen.height - btn_height, btn_width, btn_height);
		btn_rect_respiratory_a = new Rect(btn_width*2f, Screen.height -btn_height, btn_width, btn_height);
		btn_rect_circulatory_a = new Rect(btn_width*3, Screen.height - btn_height, btn_width, btn_height);
		btn_rect_skeleton_a = new Rect(btn_width*4f, Screen.height - btn_height, btn_width, btn_height);
		btn_rect_brain_a = new Rect(btn_width*5f, Screen.height - btn_height, btn_width, btn_height);
					
		btn_tex_skin_a = Resources.Load ("Textures/CSkin") as Texture2D;
		btn_tex_muscle_a = Resources.Load("Textures/CMuscles") as Texture2D;
		btn_tex_respiratory_a = Resources.Load ("Textures/CRespiratory") as Texture2D;
		btn_tex_circulatory_a = Resources.Load ("Textures/CCirculatory") as Texture2D;
		btn_tex_skeleton_a = Resources.Load ("Textures/CSkeletonA") as Texture2D;
		btn_tex_brain_a = Resources.Load ("Textures/CBrainA") as Texture2D;


		// A bare style with no borders that stretches, so the texture fills the button rect.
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
		// A visible outer layer forces the deep-layer flags off and sets their close flags, so the
		// machines below fall to their hide branches.
		if(isSkin){
			btn_tex_skin_a = Resources.Load ("Textures/CSkin") as Texture2D;
			skin.SetActive(false);
		}else if(!isSkin){
			btn_tex_skin_a = Resources.Load ("Textures/ASkin") as Texture2D;
			skin.SetActive(true);
			isSkeleton = false;
			skullOpen = false;
			skullClose = true;
			isBrain = false;
			brainOpen = false;
			brainClose = true;
			
		}
		
		if(isMuscle){
			btn_tex_muscle_a = Resources.Load ("Textures/CMuscles") as Texture2D;
			muscles.SetActive(false);
		}else if(!isMuscle){
			btn_tex_muscle_a = Resources.Load("Textures/AMuscles") as Texture2D;
			muscles.SetActive(true);
			isSkeleton = false;
			skullOpen = false;
			skullClose = true;
			isBrain = false;
			brainOpen = false;
			brainClose = true;
		}
		
		if(isRespiratory){
			btn_tex_respiratory_a = Resources.Load ("Textures/CRespiratory") as Texture2D;
			respiratory.SetActive(false);
		}else if(!isRespiratory){
			btn_tex_respiratory_a = Resources.Load ("Textures/ARespiratory") as Texture2D;
			respiratory.SetActive(true);
			isSkeleton = false;
			skullOpen = false;
			skullClose = true;
			isBrain = false;
			brainOpen = false;
			brainClose = true;
		}
		
		if(isCirculatory){
			btn_tex_circulatory_a = Resources.Load ("Textures/CCirculatory") as Texture2D;
			circulatory.SetActive(false);
		}else if(!isCirculatory){
			btn_tex_circulatory_a = Resources.Load ("Textures/ACirculatory") as Texture2D;
			circulatory.SetActive(true);
			isSkeleton = false;
			skullOpen = false;
			skullClose = true;
			isBrain = false;
			brainOpen = false;
			brainClose = true;
		}
		
		
		// Trace from start: with the outer layers shown, the last branch hides the skeleton and
		// clears both flags. Pressing the skeleton button hides the outer layers, so the next
		// frame takes this branch, shows the skeleton and sets skullOpen. After that no branch
		// matches until the button is pressed again.
		if(isSkeleton && !skullOpen && !skullClose){
			btn_tex_skeleton_a = Resources.Load ("Textures/ASkeletonA") as Texture2D;
			skeleton.SetActive(true);
			skullNeedsClose = false;
			
			skullOpen = true;
		}else if(!isSkeleton && skullOpen){
			btn_tex_skeleton_a = Resources.Load ("Textures/ASkeletonA") as Texture2D;
			skeleton.SetActive(true);
			skeleton.animation.Play("SkullOpen");
			skullNeedsClose = true;
			
			skullClose = true;
		}else if(isSkeleton && skullClose){
			btn_tex_skeleton_a = Resources.Load ("Textures/ASkeletonA") as Texture2D;
			skeleton.SetActive(true);
			skeleton.animation.Play("SkullClose");
			skullNeedsClose = true;
			
			skullOpen = false;
		}else if(!isSkeleton && !skullOpen && skullClose){
			btn_tex_skeleton_a = Resources.Load ("Textures/CSkeletonA") as Texture2D;
			skeleton.SetActive(false);
			skullNeedsClose = false;
			
			skullOpen = false;
			skullClose = false;
		}
		
		// Same four-branch machine for the brain, using the BrainOpen and BrainClose clips and the
		// ABrainA and CBrainA textures.
		if(isBrain && !brainOpen && !brainClose){
			btn_tex_brain_a = Resources.Load ("Textures/ABrainA") as Texture2D;
			brain.SetActive(true);
			brainNeedsClose = false;
			
			brainOpen = true;
		}else if(!isBrain && brainOpen){
			btn_tex_brain_a = Resources.Load ("Textures/ABrainA") as Texture2D;
			brain.SetActive(true);
			brain.animation.Play("BrainOpen");
			brainNeedsClose = true;
			
			brainClose = true;
		}else if(isBrain && brainClose){
			btn_tex_brain_a = Resources.Load ("Textures/ABrainA") as Texture2D;
			brain.SetActive(true);
			brain.animation.Play("BrainClose");
			brainNeedsClose = true;
			
			brainOpen = false;
		}else if(!isBrain && !brainOpen && brainClose){
			btn_tex_brain_a = Resources.Load ("Textures/CBrainA") as Texture2D;
			brain.SetActive(false);
			brainNeedsClose = false;
			
			brainOpen = false;
			brainClose = false;
		}
	}

	void OnGUI(){
		// GUI.Button returns true only on the click, so each click flips its flag once and Update
		// applies it on the next frame.
		if (GUI.Button(btn_rect_skin_a, btn_tex_skin_a, btn_style)) {
			isSkin = !isSkin;
		}
				
		if (GUI.Button(btn_rect_muscle_a, btn_tex_muscle_a, btn_style)) {
			isMuscle = !isMuscle;
		}
				
		if (GUI.Button(btn_rect_respiratory_a, btn_tex_respiratory_a, btn_style)) {
			isRespiratory = !isRespiratory;
		}

		if (GUI.Button(btn_rect_circulatory_a, btn_tex_circulatory_a, btn_style)) {
			isCirculatory = !isCirculatory;
		}
				
		if (GUI.Button(btn_rect_skeleton_a, btn_tex_skeleton_a, btn_style)) {
			isSkeleton = !isSkeleton;
			
			// Choosing the skeleton hides all outer layers and resets the brain flags, playing
			// BrainClose if a brain clip was played before.
			isSkin = true;
			isMuscle = true;
			isRespiratory = true;
			isCirculatory = true;
			
			isBrain = false;
			brainOpen = false;
			brainClose = true;
			
			if(brainNeedsClose){
				brain.animation.Play("BrainClose");
			}
			
		}

		if (GUI.Button(btn_rect_brain_a, btn_tex_brain_a, btn_style)) {
			isBrain = !isBrain;
			
			// Mirrors the skeleton button: hides the outer layers and resets the skull, playing
			// SkullClose if needed.
			isSkin = true;
			isMuscle = true;
			isRespiratory = true;
			isCirculatory = true;
			
			isSkeleton = false;
			skullOpen = false;
			skullClose = true;
			
			if(skullNeedsClose){
				skeleton.animation.Play("SkullClose");
			}
			
		}
	}
}
