/*
 * Draws a square mute toggle in the top-right corner and forwards its presses to the AudioManager
 * on the main camera. It also asks FocusManager to refocus the camera on taps.
 */
using UnityEngine;

public class GerenciadorGUI : MonoBehaviour {

    public Texture2D mutedTex;
    public Texture2D unMutedTex;
    public float widthPos = 100f;
    public float heightPos = 100f;
    public float xPos = 15f;
    public float yPos = 15f;
    public float offsetPos = 5f;
    public float scaleFactor = 4f;

    bool muted = false;
	// Use this for initialization
	void Start () {
       
        // Screen.height / 20 is integer division done before scaling: a 1080-pixel screen gives 54
        // * 4 = 216, and a 1079-pixel one gives 53 * 4 = 212.
        widthPos = Screen.height / 20 * scaleFactor;
        heightPos = Screen.height / 20 * scaleFactor;

        xPos = Screen.width - widthPos - offsetPos;
        yPos = offsetPos;
	}
	
	// Update is called once per frame
	void Update () {
        // Fires on every frame that has exactly one touch in any phase, not only when the touch
        // begins.
        if (Input.touchCount == 1 || Input.GetMouseButtonDown(0))
            Camera.main.GetComponent<FocusManager>().RequestFocus();
	}


    void OnGUI()
    {
        if (!muted)
        {
            if (GUI.Button(new Rect(xPos, yPos, widthPos, heightPos), unMutedTex, GUIStyle.none))
            {
                muted = true;
                Camera.main.GetComponent<AudioManager>().Mute();
            }
        }
        else
        {
            if (GUI.Button(new Rect(xPos, yPos, widthPos, heightPos), mutedTex, GUIStyle.none))
            {
                muted = false;
                Camera.main.GetComponent<AudioManager>().unMute();
            }
        }
    }
}
