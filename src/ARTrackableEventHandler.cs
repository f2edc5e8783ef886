/*
 * Extends the default trackable handler to switch the AR head between a tracked mode and an
 * untracked mode. On a find, the eye look-at scripts and the HeadRotation on DegreeRotation are
 * turned on, the spin and touch scripts on HeadAR are turned off, and registered listeners are
 * told. On a loss, listeners are told, the TrackingLost coroutine reverses that switch after half
 * a second, and Update eases the main camera back to the pose saved in OnStart. The flags
 * tracking, target_was_found and should_return_cam tie these steps together, and a find during the
 * half-second wait cancels the reversal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ARTrackableEventHandler : DefaultTrackableEventHandler
{
   /// <summary>
   /// Set true on a find and false on a loss, and exposed through isTracking; while it is true,
   /// Update clears should_return_cam every frame.
   /// </summary>
   private bool tracking = false;
   /// <summary>
   /// Set on the first find and not cleared here; after that it stops the base loss handling and
   /// allows Update to return the camera.
   /// </summary>
   private bool target_was_found = false;
   /// <summary>
   /// Listeners are called in registration order; a listener added twice is called twice, and
   /// Remove drops only one entry.
   /// </summary>
   private List<ITrackableListener> listeners = new List<ITrackableListener>();

   private Quaternion initial_cam_rot;
   private Vector3 initial_cam_pos;
   private Transform cam_transform;
   /// <summary>
   /// Set on a loss and again by TrackingLost, and cleared on a find or by Update while tracking;
   /// while set, Update moves the camera.
   /// </summary>
   private bool should_return_cam;

   public GameObject DegreeRotation;

   public bool isTracking { get { return tracking; } }

   public void registerListener(ITrackableListener listener)
   {
      listeners.Add(listener);
   }

   public void unregisterListener(ITrackableListener listener)
   {
      listeners.Remove(listener);
   }

   public Quaternion BodyQuaternion;
   public Vector3 BodyPosition;

   /// <summary>
   /// False after OnStart, and set true by Update once the camera starts returning; nothing here
   /// sets it false again.
   /// </summary>
   public bool hasLostTracking;

   /// <summary>
   /// The base Start calls this after it registers with the trackable, so the camera pose is saved
   /// before any tracking event; it needs a camera tagged as main.
   /// </summary>
   protected override void OnStart()
   {
      // Store current camera position and rotation
      cam_transform = Camera.main.transform;
      initial_cam_pos = cam_transform.position;
      initial_cam_rot = cam_transform.rotation;

      // Call the base class version
      base.OnStart();

      hasLostTracking = false;
   }
 
   protected override void OnTrackingFound()
   {
   	HeadAR.transform.rotation = Quaternion.Euler(0f,180f,0f);
      base.OnTrackingFound();
      should_return_cam = false;
      // The coroutine was started by name, so stopping it by name cancels a pending reversal after
      // a short loss.
      StopCoroutine("TrackingLost");

      LookAtARBehaviour lookScriptLeft = EyesARLeft.GetComponent<LookAtARBehaviour>();
      lookScriptLeft.enabled = true;

      LookAtARBehaviour lookScriptRight = EyesARRight.GetComponent<LookAtARBehaviour>();
      lookScriptRight.enabled = true;

      RotateBehaviour spinScript = HeadAR.GetComponent<RotateBehaviour>();
      spinScript.enabled = false;

      DetectTouch detScript = HeadAR.GetComponent<DetectTouch>();
      detScript.enabled = false;

      DetectTouchMovement detTouchScript = HeadAR.GetComponent<DetectTouchMovement>();
      detTouchScript.enabled = false;
      
      HeadRotation headRotateScript = DegreeRotation.GetComponent<HeadRotation>();
      headRotateScript.enabled = true;

      detTouchScript.hasPinched = true;
	  
	  tracking = true;

      foreach (ITrackableListener listener in listeners)
      {
         listener.OnTrackingFound(gameObject.name);
      }

      if (!target_was_found)
      {
         target_was_found = true;
      }

      HeadAR.transform.rotation = Quaternion.Lerp(HeadAR.transform.rotation, HeadAR.transform.rotation, 5f* Time.deltaTime);
   }

   protected override void OnTrackingLost()
   {
      // Only before the first find does the base handler hide the child content and start the
      // countdown; after that the content stays visible while untracked.
      if (!target_was_found)
      {
         base.OnTrackingLost();
      }
      tracking = false;
   	  
   	  should_return_cam = true;

      // Starting it by name lets OnTrackingFound stop it with StopCoroutine("TrackingLost").
      StartCoroutine("TrackingLost");

      foreach (ITrackableListener listener in listeners)
      {
         listener.OnTrackingLost();
      }
   }

   void Update()
   {
      if (should_return_cam && target_was_found)
      {
         // Lerp with Time.deltaTime*5 closes part of the gap each frame; at 60 fps that is 5/60,
         // about 8%, so the camera nears the saved pose without landing on it exactly.
         cam_transform.position = Vector3.Lerp(cam_transform.position, initial_cam_pos, Time.deltaTime*5);
         cam_transform.rotation = Quaternion.Lerp(cam_transform.rotation, initial_cam_rot, Time.deltaTime*5);
         hasLostTracking = true;
         Debug.Log("Has Lost Tracking");
      }

      if (tracking)
      {
         should_return_cam = false;
      }
   }

   /// <summary>
   /// After half a second, stops the eyes following, sets them to a fixed pose and turns on spin
   /// and touch control in place of HeadRotation.
   /// </summary>
   IEnumerator TrackingLost()
   {
      // Waits 0.5 s through the nested Wait coroutine, and a find during the wait stops this one
      // before any change is made.
      yield return StartCoroutine("Wait",0.5f);
      should_return_cam = true;
      HeadAR.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
      LookAtARBehaviour lookScriptLeft = EyesARLeft.GetComponent<LookAtARBehaviour>();
      lookScriptLeft.enabled = false;

      LookAtARBehaviour lookScriptRight = EyesARRight.GetComponent<LookAtARBehaviour>();
      lookScriptRight.enabled = false; 

      HeadRotation headRotateScript = DegreeRotation.GetComponent<HeadRotation>();

      EyesARLeft.transform.rotation = Quaternion.Euler(270.0f, 0.0f, 180.0f);
      EyesARRight.transform.rotation = Quaternion.Euler(270.0f, 0.0f, 180.0f);

      RotateBehaviour spinScript = HeadAR.GetComponent<RotateBehaviour>();
      spinScript.enabled = true;

      DetectTouch detScript = HeadAR.GetComponent<DetectTouch>();
      detScript.enabled = true;

      DetectTouchMovement detTouchScript = HeadAR.GetComponent<DetectTouchMovement>();
      detTouchScript.enabled = true;
      
      headRotateScript.enabled = false;
   }

   IEnumerator Wait(float sec)
   {
      Debug.Log("waiting");
      yield return new WaitForSeconds(sec);
   }
}
