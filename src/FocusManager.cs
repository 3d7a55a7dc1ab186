using UnityEngine;

/// <summary>
/// The tracked flag must be set from outside through setTracked. Focus is only requested while no
/// page is being tracked, so a tracked image is not refocused.
/// </summary>
public class FocusManager : MonoBehaviour {
    public bool tracked;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void RequestFocus()
    {
        if (!tracked)
            CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
    }
    public void setTracked(bool status)
    {
        tracked = status;
    }
}
