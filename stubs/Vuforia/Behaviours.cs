// Stand-in of the AR SDK's behaviour bases and component factory (global namespace, as the scripts
// use them), not the SDK: empty bases, with only the members that the scripts call.
using UnityEngine;

public abstract class BGRenderingAbstractBehaviour : MonoBehaviour { }
public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }
public abstract class DataSetLoadAbstractBehaviour : MonoBehaviour { }
public abstract class KeepAliveAbstractBehaviour : MonoBehaviour { }
public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour { }
public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
public abstract class WebCamAbstractBehaviour : MonoBehaviour { }

public abstract class MaskOutAbstractBehaviour : MonoBehaviour
{
    public Material maskMaterial;
}

public interface IUnityPlayer { }

public class AndroidUnityPlayer : IUnityPlayer { }

public abstract class QCARAbstractBehaviour : MonoBehaviour
{
    protected IUnityPlayer mAndroidUnityPlayer;
}

public static class QCARRuntimeUtilities
{
    /// <summary>True while the AR camera (a QCARAbstractBehaviour) is in the scene.</summary>
    public static bool IsQCAREnabled()
    {
        foreach (GameObject o in Engine.Objects)
        {
            if (o.GetComponent<QCARAbstractBehaviour>() != null) return true;
        }
        return false;
    }
}

public interface IBehaviourComponentFactory
{
    MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject);
    VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject);
    TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject);
    ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject);
    MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject);
    MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject);
    CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject);
    WordAbstractBehaviour AddWordBehaviour(GameObject gameObject);
}

public static class BehaviourComponentFactory
{
    public static IBehaviourComponentFactory Instance { get; set; }
}
