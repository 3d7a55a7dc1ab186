/*
 * Page manager driven by the TrackFound and TrackLost messages. While tracked, a tap or click
 * casts a ray into the scene. Hitting a Botao collider hides it, plays the page's Start_Grow
 * animation and starts the looping particle and gold effects, while hitting Arca plays the fish
 * particles. After the start, a timer latches levantado once tempoDeLevanta seconds of tracked
 * time have passed.
 */
using UnityEngine;

public class G_AArca_Pg1 : MonoBehaviour {
	
	public GameObject Pagina;
	public GameObject BotaoInicial;
	public GameObject[] ObjetosDaPagina;
	public ParticleSystem particle;
	public ParticleSystem fishParticle;
	public ParticleSystem gold;
	
	public bool tracked;
	public bool started;
	public float contadorDeInicio;
	public bool levantado;
	public float tempoDeLevanta = 3;
	
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray ();
	
	void Start () {
		// Speed 0 with time 0 holds Start_Grow on its first frame until the button starts it.
		Pagina.animation["Start_Grow"].speed = 0;
		Pagina.animation["Start_Grow"].time = 0;
		Pagina.animation.Play("Start_Grow");
		particle.gameObject.SetActive(false);
		gold.gameObject.SetActive(false);
	}
	
	void TrackFound(){
		Debug.Log("FOUND!");
		tracked = true;
		Camera.main.GetComponent<AudioManager> ().TocaMusica ("ArcaDosLivros");
	}
	
	void TrackLost(){
		// Only the countdown resets and started stays true, so losing tracking at 2 of 3 seconds
		// means a full 3 seconds more once it returns.
		tracked = false;
		contadorDeInicio = 0;
	}
	
	void Update () {
		if(tracked)
		{
			if(started)
			{
				if(!levantado)
				{
					contadorDeInicio += Time.deltaTime;
				}
				
				if(contadorDeInicio >= tempoDeLevanta && !levantado)
				{
					levantado = true;
				}
			}
			
			if ((Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Began) || (Input.GetMouseButtonDown (0))) {
				Debug.Log("CLICOU");
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray.origin, ray.direction * 1000, out hit)) {					
					if (hit.collider.gameObject.tag.Equals("Botao"))
					{
						hit.collider.gameObject.SetActive(false);
						Debug.Log("bateu!");
						started = true;
						Pagina.animation["Start_Grow"].speed = 1;
						Pagina.animation["Start_Grow"].time = 0;
						Pagina.animation.Play("Start_Grow");
						particle.gameObject.SetActive(true);
						particle.loop = true;
						particle.Play();
						gold.gameObject.SetActive(true);
						gold.loop = true;
						gold.Play();
						if(BotaoInicial.activeSelf)
						{
							BotaoInicial.SetActive(false);
						}
					}
					else if (hit.collider.gameObject.tag.Equals("Arca"))
					{
						fishParticle.Play();
					}
				}
			}
		}	
	}
}
