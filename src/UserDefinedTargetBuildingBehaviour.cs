/*
 * Empty concrete subclass so Unity can attach user-defined target building.
 */
using UnityEngine;

public class UserDefinedTargetBuildingBehaviour : UserDefinedTargetBuildingAbstractBehaviour
{
}
