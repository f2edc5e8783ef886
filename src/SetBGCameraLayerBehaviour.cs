using UnityEngine;

/// <summary>
/// Custom MonoBehaviour that is attched to the Background Camera.
/// </summary>
[RequireComponent(typeof(Camera))]
public class SetBGCameraLayerBehaviour : SetBGCameraLayerAbstractBehaviour
{
}
