using UnityEngine;

/// <summary>
/// Custom MonoBehaviour that disables word mesh renderer if Vuforia is enabled.
/// </summary>
public class TurnOffWordBehaviour : MonoBehaviour
{
  #region UNTIY_MONOBEHAVIOUR_METHODS
  void Awake()
  {
    if (QCARRuntimeUtilities.IsQCAREnabled())
    {
      // renderer of this object is the wireframe plane
      MeshRenderer childMeshRenderer = GetComponent<MeshRenderer>();
      Destroy(childMeshRenderer);

      // The "Text" child is optional. When it is missing, nothing more is removed.
      Transform textChild = transform.FindChild("Text");
      if (textChild != null)
      {
        Destroy(textChild.gameObject);
      }
    }
  }
  #endregion // UNTIY_MONOBEHAVIOUR_METHODS
}
