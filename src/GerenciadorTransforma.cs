/*
 * Runs a tracked page scene. TrackFound and TrackLost, which are called from outside, switch input
 * handling on and off, and TrackFound starts the Transforma music. Tapping a Botao-tagged object
 * hides that object and plays, from frame zero, the page's grow animation along with the grow
 * particles and the tree's crescendo animation. It also starts a counter that sets levantado after
 * tempoDeLevanta seconds of tracked time.
 */
using UnityEngine;

public class GerenciadorTransforma : MonoBehaviour {

	public GameObject Pagina;
	public GameObject BotaoInicial;

	public GameObject arvore;
	public ParticleSystem leafParticle;
	public ParticleSystem grow;

	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();

	public bool tracked;
	public bool started;

	public float contadorDeInicio;
	public bool levantado;
	public float tempoDeLevanta = 3f;

	void Start () {
		// Speed 0 leaves Start_Grow sampled at time 0, so the page stays on its first frame until
		// the button tap.
		Pagina.animation["Start_Grow"].speed = 0;
		Pagina.animation["Start_Grow"].time = 0;
		Pagina.animation.Play("Start_Grow");

	}

	void TrackFound()
	{
		Debug.Log("FOUND!");
		tracked = true;

		Camera.main.GetComponent<AudioManager>().TocaMusica("Transforma");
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
						grow.Play();
						if(BotaoInicial.activeSelf){
							BotaoInicial.SetActive(false);
						}
						arvore.animation.Play("crescendo");
	                } else if(hit.collider.gameObject.tag.Equals("Arvore")) {
						Debug.Log("ARVORE!");

						// A tap on the tree is ignored while the leaf particles are still playing,
						// so each burst finishes before another starts.
						if(leafParticle.isPlaying){
							return;
						}
						leafParticle.Play();
					}
	             }
	        }
		}
	}
}
