using UnityEngine;

/// <summary>
/// Custom MonoBehaviour that is attached to the Unity Camera.
/// Implements general Vuforia Unity callbacks.
/// </summary>
[RequireComponent(typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
  #region PRIVATE_MEMBERS

  /// <summary>
  /// Runs at construction, before Awake, so the player exists for every base-class callback.
  /// </summary>
  private QCARBehaviour()
  {
    // Register the Unity Player
    mAndroidUnityPlayer = new AndroidUnityPlayer();
  }
  #endregion // PRIVATE_MEMBERS
}
