/*
 * Runs a tracked page scene. TrackFound and TrackLost switch input handling on and off, and
 * TrackFound starts this page's music. A tap on a Botao-tagged object hides that object, plays the
 * page's grow animation from the start and begins a counter that sets levantado after
 * tempoDeLevanta seconds of tracked time. A tap on an Estante-tagged object plays the aura
 * particles and the estante move animation.
 */
using UnityEngine;

public class GerenciadorQueroSerUmLivro : MonoBehaviour {

	public GameObject Pagina;
	public GameObject BotaoInicial;

	public GameObject estante;
	public ParticleSystem auraParticle;

	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();

	public bool tracked;
	public bool started;
	private bool livrosAtivados;

	public float contadorDeInicio;
	public bool levantado;
	public float tempoDeLevanta = 3f;

	void Start () {
		Pagina.animation["Start_Grow"].speed = 0;
		Pagina.animation["Start_Grow"].time = 0;
		Pagina.animation.Play("Start_Grow");

	}

	void TrackFound()
	{
		Debug.Log("FOUND!");
		tracked = true;

		Camera.main.GetComponent<AudioManager>().TocaMusica("QueroSerUmLivro");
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
	                } else if (hit.collider.gameObject.tag.Equals("Estante")) {

						// Any animation playing on estante, not only move, makes the tap return
						// early, so repeated taps cannot restart it partway through.
						if(estante.animation.isPlaying){
							return;
						}
	                	Debug.Log("Ativando");
	                	auraParticle.Play();
						estante.animation.Play("move");
	                }
	             }
	        }
		}
	}
}
