/*
 * When Vuforia is enabled, points every material slot of this object's renderer at maskMaterial.
 */
using UnityEngine;

/// <summary>
/// A custom handler that implements mask out functionality.
/// </summary>
public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
  #region UNTIY_MONOBEHAVIOUR_METHODS

  void Start()
  {
    if (QCARRuntimeUtilities.IsQCAREnabled())
    {
      int materialCount = renderer.materials.Length;
      // A single slot takes sharedMaterial; several slots get an array of the same length, so the
      // slot count stays the same.
      if (materialCount == 1)
      {
        renderer.sharedMaterial = maskMaterial;
      }
      else
      {
        Material[] materials = new Material[materialCount];
        for (int i = 0; i < materialCount; i++)
        {
          materials[i] = maskMaterial;
        }

        renderer.sharedMaterials = materials;
      }
    }
  }
  #endregion // UNTIY_MONOBEHAVIOUR_METHODS
}
