/*
 * Shows or hides a trackable's child renderers and colliders as Vuforia reports tracking changes,
 * and shows a five-second countdown image before the first find. Start registers with the
 * TrackableBehaviour on the same object, calls the OnStart hook, then builds the centred countdown
 * box. OnTrackableStateChanged sends DETECTED and TRACKED to OnTrackingFound and every other
 * status to OnTrackingLost, and subclasses override those two. displayCountdown and showHead are
 * static, so every instance shares them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
  #region PRIVATE_MEMBER_VARIABLES
 
  /// <summary>
  /// Set in Start from this object, and null when the object has no TrackableBehaviour.
  /// </summary>
  private TrackableBehaviour mTrackableBehaviour;
  private Rect btn_rect_Scanning;
  private Texture2D btn_tex_Scanning;
	private GUIStyle btn_style;
	/// <summary>
	/// Stays false until the first find; while it is false, each loss restarts the countdown.
	/// </summary>
	private bool firstTime = false;
 	/// <summary>
 	/// Static, so one instance's countdown shows or hides the box drawn by every instance's OnGUI.
 	/// </summary>
 	public static bool displayCountdown = false;
 	public static bool showHead = false;
 	/// <summary>
 	/// Holds the last reported state, so that TriggerTrackableState can run the matching handler
 	/// again.
 	/// </summary>
 	private bool tracking_found = false;
  #endregion // PRIVATE_MEMBER_VARIABLES
  
  public GameObject HeadAR;
  public GameObject EyesARLeft;
  public GameObject EyesARRight;

  public Transform LeftEyeTransform;
  public Transform RightEyeTransform;

  public bool TrackingFound
  {
  	get
  	{
  		return tracking_found;
  	}
  }
 
  #region UNTIY_MONOBEHAVIOUR_METHODS
 
  void Start()
  {
    mTrackableBehaviour = GetComponent<TrackableBehaviour>();
    if (mTrackableBehaviour)
    {
      mTrackableBehaviour.RegisterTrackableEventHandler(this);
    }

	// Runs after registration and before the countdown layout is built.
	OnStart();

	float btn_size_w = TableLayout.SmallTogglePanelSize.x + 20;
	float btn_size_h = TableLayout.SmallTogglePanelSize.y + 20;
	// Centred box twice the padded panel size; for a 60x40 panel, padding gives 80x60, so the box
	// is 160x120 and starts 80 left and 60 above the screen centre.
	btn_rect_Scanning = new Rect(Screen.width/2 - btn_size_w, Screen.height/2 - btn_size_h, btn_size_w*2, btn_size_h*2);
	btn_tex_Scanning = Resources.Load("Textures/ScanningFive") as Texture2D;

	btn_style = new GUIStyle();
	btn_style.alignment = TextAnchor.MiddleCenter;
	btn_style.border = new RectOffset(0,0,0,0);
	btn_style.fixedWidth = 0f;
	btn_style.fixedHeight = 0f;
	btn_style.stretchWidth = true;
	btn_style.stretchHeight = true;

	firstTime = false;
	displayCountdown = false;

  }
  
  protected virtual void OnStart() {}
  
  /// <summary>
  /// Changes the image once a second for five seconds, then hides the box and turns the child
  /// renderers and colliders back on, so the content appears even with no find.
  /// </summary>
  IEnumerator Countdown(){
 
 		btn_tex_Scanning = Resources.Load("Textures/ScanningFive") as Texture2D;
 		yield return new WaitForSeconds(1f);
 		btn_tex_Scanning = Resources.Load("Textures/ScanningFour") as Texture2D;
 		yield return new WaitForSeconds(1f);
 		btn_tex_Scanning = Resources.Load("Textures/ScanningThree") as Texture2D;
 		yield return new WaitForSeconds(1f);
 		btn_tex_Scanning = Resources.Load("Textures/ScanningTwo") as Texture2D;
 		yield return new WaitForSeconds(1f);
 		btn_tex_Scanning = Resources.Load("Textures/ScanningOne") as Texture2D;
 		yield return new WaitForSeconds(1f);
 		displayCountdown = false;

 		showHead = true;
 		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
 
        // Enable rendering:
        foreach (Renderer component in rendererComponents)
        {
          component.enabled = true;
        }
 
        // Enable colliders:
        foreach (Collider component in colliderComponents)
        {
          component.enabled = true;
        }
 	}
  
  #endregion // UNTIY_MONOBEHAVIOUR_METHODS
 
 
  #region PUBLIC_METHODS
  
  /// <summary>
  /// Implementation of the ITrackableEventHandler function called when the
  /// tracking state changes.
  /// </summary>
  public void OnTrackableStateChanged(
                                  TrackableBehaviour.Status previousStatus,
                                  TrackableBehaviour.Status newStatus)
  {
    // Any other status, including the not-found ones, counts as a loss.
    if (newStatus == TrackableBehaviour.Status.DETECTED ||
        newStatus == TrackableBehaviour.Status.TRACKED)
    {
      OnTrackingFound();
    }
    else
    {
      OnTrackingLost();
    }
  }

  /// <summary>
  /// Runs the handler for the last recorded state again, so its enable and disable steps are
  /// applied once more.
  /// </summary>
  public void TriggerTrackableState()
  {
  	if(tracking_found)
    {
      OnTrackingFound();
    }
    else
    {
      OnTrackingLost();
    }
  }
 
  #endregion // PUBLIC_METHODS
 
 
  #region PRIVATE_METHODS
 
 
  protected virtual void OnTrackingFound()
  {
    Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
    Collider[] colliderComponents = GetComponentsInChildren<Collider>();
 
    // Enable rendering:
    foreach (Renderer component in rendererComponents)
    {
      component.enabled = true;
    }
 
    // Enable colliders:
    foreach (Collider component in colliderComponents)
    {
      component.enabled = true;
    }
 
    Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    // Once set, later losses no longer start the countdown.
    firstTime = true;
    // Stops a running countdown so it cannot turn the content on again after the find.
    StopCoroutine("Countdown");
    displayCountdown = false;
    showHead = false;
    tracking_found = true;
  }
 
 
  protected virtual void OnTrackingLost()
  {
    Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
    Collider[] colliderComponents = GetComponentsInChildren<Collider>();
 
    // Disable rendering:
    foreach (Renderer component in rendererComponents)
    {
      component.enabled = false;
    }
 
    // Disable colliders:
    foreach (Collider component in colliderComponents)
    {
      component.enabled = false;
    }

    // Cleared before the countdown logic, so a replay through TriggerTrackableState takes the lost
    // path.
    tracking_found = false;
    
    Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
    if(!firstTime)
    {
    	displayCountdown = true;
    	// Started by name, so a string StopCoroutine ends it: a find, or the next loss that restarts it.
    	StopCoroutine("Countdown");
    	StartCoroutine("Countdown");
    }

    showHead = true;

  }

  /// <summary>
  /// Draws the countdown box only while displayCountdown is set.
  /// </summary>
  void OnGUI()
  {

    if(displayCountdown)
    {
      GUI.Box(btn_rect_Scanning, btn_tex_Scanning, btn_style);
    }
  }
  
  #endregion // PRIVATE_METHODS
}
