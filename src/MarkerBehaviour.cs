/*
 * Empty concrete subclass of MarkerAbstractBehaviour, so Unity can attach it and the factory can
 * create it.
 */
using UnityEngine;

public class MarkerBehaviour : MarkerAbstractBehaviour
{
}
