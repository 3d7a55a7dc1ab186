using UnityEngine;



public class Text : MonoBehaviour {
	
	public GameObject eyeCandy;
	
    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// OnMouseDown needs a collider on this object.
	/// </summary>
	void OnMouseDown()	{
		// The object itself is passed, not the eyeCandy field.
		EyeCandyManager.Instance.LaunchEyeCandy(gameObject);
   }
}
