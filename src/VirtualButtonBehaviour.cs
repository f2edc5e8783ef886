/*
 * Empty concrete virtual button behaviour that the component factory adds to objects.
 */
using UnityEngine;

public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
}
