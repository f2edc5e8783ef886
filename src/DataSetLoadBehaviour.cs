using UnityEngine;

/// <summary>
//  This class is just provided for convenience to be addable via Unity GUI.
//  All important methods are implemented in the abstract base class.
/// </summary>
public class DataSetLoadBehaviour : DataSetLoadAbstractBehaviour
{
}
