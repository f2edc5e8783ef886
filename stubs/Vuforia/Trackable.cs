// Stand-in of the AR SDK's trackables (global namespace, as the scripts use them), not the SDK:
// no camera image is read; the host reports each new status, and the registered handlers hear it.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public abstract class TrackableBehaviour : MonoBehaviour
{
    public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

    readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
    string trackableName;

    /// <summary>The object's name unless set.</summary>
    public string TrackableName { get { return trackableName ?? name; } set { trackableName = value; } }

    public Status CurrentStatus { get; private set; }

    public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

    /// <summary>The host's report of a new status: each registered handler hears it, in registration order.</summary>
    public void ReportStatus(Status newStatus)
    {
        Status previous = CurrentStatus;
        CurrentStatus = newStatus;
        foreach (ITrackableEventHandler handler in handlers.ToArray())
        {
            handler.OnTrackableStateChanged(previous, newStatus);
        }
    }
}

public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MarkerAbstractBehaviour : TrackableBehaviour { }
public abstract class WordAbstractBehaviour : TrackableBehaviour { }
