using UnityEngine;

/// <summary>
/// Custom MonoBehaviour that removes children mesh renderers and colliders
/// if the application is playing without Vuforia being enabled.
/// </summary>
public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
  #region UNTIY_MONOBEHAVIOUR_METHODS
  /// <summary>
  /// With Vuforia running, removes the wireframe plane's renderer and filter. Without Vuforia, the
  /// plane stays visible.
  /// </summary>
  void Awake()
  {
    if (QCARRuntimeUtilities.IsQCAREnabled())
    {
      // renderer of this object is the wireframe plane
      MeshRenderer childMeshRenderer = GetComponent<MeshRenderer>();
      Destroy(childMeshRenderer);

      // filter of this object is the wireframe plane
      MeshFilter childMeshFilter = GetComponent<MeshFilter>();
      Destroy(childMeshFilter);
    }
  }
  #endregion // UNTIY_MONOBEHAVIOUR_METHODS
}
