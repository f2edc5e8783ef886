using UnityEngine;

/// <summary>
///   This class is simple child MonoBehaviour of CylinderTargetAbstractBehaviour class ,
///   which is used to create an available object in Unity3D GUI.
/// </summary>
public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{
}
