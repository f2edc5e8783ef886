/*
 * In Awake, installs the Vuforia component factory as the shared BehaviourComponentFactory.
 */
using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
  void Awake()
  {
    BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
  }
}
