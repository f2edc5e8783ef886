/*
 * Empty concrete subclass that lets Unity attach the abstract background-rendering behaviour.
 */
using UnityEngine;

public class BGRenderingBehaviour : BGRenderingAbstractBehaviour
{
}
