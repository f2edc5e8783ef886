/*
 * Implements IBehaviourComponentFactory by adding the concrete subclass for each abstract Vuforia
 * behaviour to the given GameObject and returning it typed as its abstract base.
 * ComponentFactoryStarterBehaviour installs an instance as BehaviourComponentFactory.Instance in
 * Awake. Each call adds a new component, so calling it twice on one object gives two components.
 */
using UnityEngine;

public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
{

  #region PUBLIC_METHODS

  public MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<MaskOutBehaviour>();
  }

  public VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<VirtualButtonBehaviour>();
  }

  public TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<TurnOffBehaviour>();
  }

  public ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<ImageTargetBehaviour>();
  }

  public MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<MarkerBehaviour>();
  }

  public MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<MultiTargetBehaviour>();
  }

  public CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<CylinderTargetBehaviour>();
  }

  public WordAbstractBehaviour AddWordBehaviour(GameObject gameObject)
  {
    return gameObject.AddComponent<WordBehaviour>();
  }

  #endregion // PUBLIC_METHODS
}
