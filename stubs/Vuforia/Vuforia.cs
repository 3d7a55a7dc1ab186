// Stand-in for Vuforia's (QCAR 2.x/3.x) Unity extension, which cannot run here: the camera device
// and tracker are not rebuilt. The host says which trackable names the camera has in view
// (CameraDevice.Instance.inView, own); QCARAbstractBehaviour reports, every frame, TRACKED for
// each of those and NOT_FOUND for every other trackable, and each TrackableBehaviour tells its
// handlers only of a change. The abstract behaviours are empty, for the project's subclasses.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public abstract class TrackableBehaviour : MonoBehaviour
{
    public enum Status { NOT_FOUND, UNKNOWN, UNDEFINED, DETECTED, TRACKED, EXTENDED_TRACKED }

    readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
    Status status = Status.UNKNOWN;

    public string TrackableName { get; set; } // own setter: the host names the target

    public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
    {
        handlers.Add(trackableEventHandler);
    }

    public void OnTrackerUpdate(Status newStatus)
    {
        if (newStatus == status) return;
        var previous = status;
        status = newStatus;
        foreach (var handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, newStatus);
    }
}

public abstract class QCARAbstractBehaviour : MonoBehaviour
{
    protected AndroidUnityPlayer mAndroidUnityPlayer;

    void Update()
    {
        foreach (var trackable in FindObjectsOfType<TrackableBehaviour>())
            trackable.OnTrackerUpdate(CameraDevice.Instance.inView.Contains(trackable.TrackableName)
                ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
    }
}

public class AndroidUnityPlayer
{
}

public sealed class CameraDevice
{
    public enum FocusMode { FOCUS_MODE_TRIGGERAUTO }

    public static CameraDevice Instance { get; } = new CameraDevice();

    public readonly HashSet<string> inView = new HashSet<string>(); // own
    public FocusMode? requestedFocusMode; // own: the last mode asked for

    public bool SetFocusMode(FocusMode mode)
    {
        requestedFocusMode = mode;
        Debug.Log("Camera focus mode " + mode);
        return true;
    }
}

public static class QCARRuntimeUtilities
{
    public static bool qcarEnabled = true; // own: tests may switch QCAR off

    public static bool IsQCAREnabled() { return qcarEnabled; }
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

public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MarkerAbstractBehaviour : TrackableBehaviour { }
public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class WordAbstractBehaviour : TrackableBehaviour { }
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
public abstract class KeepAliveAbstractBehaviour : MonoBehaviour { }
public abstract class BGRenderingAbstractBehaviour : MonoBehaviour { }
public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour { }
public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public abstract class WebCamAbstractBehaviour : MonoBehaviour { }

public abstract class MaskOutAbstractBehaviour : MonoBehaviour
{
    public Material maskMaterial;
}
