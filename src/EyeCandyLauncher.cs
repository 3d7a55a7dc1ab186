/*
 * Places an object at the centre of a launcher's render bounds, scales it up each frame and pushes
 * it back and up. Hovering the mouse over it plays the particle and leaving effects, and a tenth
 * of a second later it hides the vortex, shadow and visuals and plays the bump effect. Start and
 * Reset prepare a launch, and Activate re-runs them once a launch has played.
 */
using UnityEngine;

public class EyeCandyLauncher : MonoBehaviour {
	public ParticleSystem particle;
	public ParticleSystem bump;
	public ParticleSystem leaving;
	public ParticleSystem vortex;
	public GameObject eyeCandy;
	public GameObject sombra;
	public GameObject launcherPosition;

	private float sum;
	private float total;
	private bool played;

	void Start () {
		Reset();

		// Start runs once per object on its own, so Activate calls it again after a finished
		// launch to reset the launcher and push it anew.
		rigidbody.AddForce( Vector3.back * 280f );
		rigidbody.AddForce( Vector3.up *  500f );
	}

	public void Activate (GameObject launcherPosition)
	{
		this.launcherPosition = launcherPosition;
		if (played) Start();
		this.gameObject.SetActive(true);
	}

	void Update () {
		if (total >= 1.0f){
			return;
		}

		// Adds sum to total each frame and applies it as a uniform scale; from 0 with sum 0.025,
		// total reaches about 1 after 40 frames, and growth then stops.
		total += sum;

		transform.localScale = new Vector3(total, total, total);
	}

	void OnMouseOver() {
		if (!played){
			played = true;

			particle.Play();
			leaving.Play();

			Invoke("Remove", 0.1f);
		}
	}

	void Remove() {
		vortex.gameObject.SetActive(false);
		sombra.SetActive(false);
		eyeCandy.SetActive(false);
		bump.Play();
	}

	void Reset () {
		transform.position 	 = launcherPosition.GetComponent<MeshRenderer>().bounds.center;
		transform.localScale = new Vector3(0f, 0f, 0f);
		sum			         = 0.025f;
		played 				 = false;

		vortex.gameObject.SetActive(true);
		sombra.SetActive(true);
		eyeCandy.SetActive(true);
	}
}
