/*
 * Runs one tracked page scene. TrackFound and TrackLost, which are called from outside, decide
 * whether Update does anything, and TrackFound starts the ACasa music. A tap on a Botao-tagged
 * object hides that object, plays the frozen page animation and starts a counter that sets
 * levantado after tempoDeLevanta seconds of tracked time. A tap on BotaoACasa plays the escola
 * particles and the escola object's full animation, unless that animation is already playing.
 */
using UnityEngine;

public class GerenciadorACasaCapa : MonoBehaviour {

	public GameObject Pagina;
	public GameObject BotaoInicial;

	public GameObject escola;
	public ParticleSystem escolaParticle;

	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();

	public bool tracked;
	public bool started;

	public float contadorDeInicio;
	public bool levantado;
	public float tempoDeLevanta = 3f;

	void Start () {
		// Speed 0 at time 0 holds the clip on its first frame until the button tap sets the speed
		// to 1.
		Pagina.animation["Start_Grow"].speed = 0;
		Pagina.animation["Start_Grow"].time = 0;
		Pagina.animation.Play("Start_Grow");

	}

	void TrackFound()
	{
		tracked = true;

		Camera.main.GetComponent<AudioManager>().TocaMusica("ACasa");
	}
	void TrackLost()
	{
		tracked = false;	
		contadorDeInicio = 0;
	}

	void Update () {
		if(tracked){
			if(started){
				if(!levantado){
					contadorDeInicio += Time.deltaTime;
				}
				
				if(contadorDeInicio >= tempoDeLevanta && !levantado){
					levantado = true;
				}
			}
			if ((Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
	        {
	             ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	             if(Physics.Raycast(ray.origin, ray.direction * 1000, out hit))
	             {             
	                Debug.Log(hit.collider.gameObject.tag);
	                if(hit.collider.gameObject.tag.Equals("Botao"))
	                {
						hit.collider.gameObject.SetActive(false);
						started = true;
						Pagina.animation["Start_Grow"].speed = 1;
						Pagina.animation["Start_Grow"].time = 0;
						Pagina.animation.Play("Start_Grow");
						if(BotaoInicial.activeSelf){
							BotaoInicial.SetActive(false);
						}
	                } else if(hit.collider.gameObject.tag.Equals("BotaoACasa")) {
						Debug.Log("Casa!");

						if(escola.animation.IsPlaying("full")){
							return;
						}
						escolaParticle.Play();
						escola.animation.PlayQueued("full");
						escola.animation.Play("full");
					}
	             }
	        }
		}
	}
}
