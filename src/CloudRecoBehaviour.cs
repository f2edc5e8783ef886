using UnityEngine;

/// <summary>
/// This class is just provided for convenience to be addable via Unity GUI.
/// All important functionality is in CloudRecoAbstractBehaviour (Base Class).
/// </summary>
public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
{
}
