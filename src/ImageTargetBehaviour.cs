using UnityEngine;

/// <summary>
/// A custom behaviour that implements the ouput functionality of the ImageTargetAbstractBehaviour.
/// This type of behaviour represents an observer of a trackable referenced by its name.
/// </summary>
public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
{
}
