using UnityEngine;

public class ExitAndroid: MonoBehaviour
{
	/// <summary>
	/// Initialization
	/// </summary>
	void Start()
	{
	}
	
	/// <summary>
	/// Called once per frame
	/// </summary>
	void Update()
	{
		// On Android the back key is reported as Escape.
		if(Application.platform == RuntimePlatform.Android)
		{
		    if (Input.GetKeyUp(KeyCode.Escape))
		    {
		        Application.Quit();
                return;
            }
		}
	}
	
}
