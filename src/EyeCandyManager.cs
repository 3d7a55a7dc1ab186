using UnityEngine;

public class EyeCandyManager : MonoBehaviour {
	private static EyeCandyManager instance;
	public EyeCandyLauncher launcher;

	public static EyeCandyManager Instance
	{
		get { return instance; }
	}

	void Awake () {
		// Only the first instance to wake registers itself, so later copies leave Instance
		// unchanged.
		if (instance == null) {
			instance = this;
		}
	}

	/// <summary>
	/// Passes the position object straight to the assigned launcher.
	/// </summary>
	public void LaunchEyeCandy (GameObject launcherPosition) {
		launcher.Activate (launcherPosition);
	}
}
