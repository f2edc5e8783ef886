using UnityEngine;

/// <summary>
/// Custom MonoBehaviour that is attached to the Unity Camera.
/// Implements Vuforia Unity Keeo Alive callbacks.
/// </summary>
[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
