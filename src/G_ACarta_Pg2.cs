/*
 * Page manager switched on by TrackFound and off by TrackLost. While tracked, tapping the Botao
 * collider starts the page's Start_Grow animation. After tempoDeLevanta seconds of tracked time,
 * every object in ObjetosDaPagina plays Levanta once. Tapping a collider tagged Personagem queues
 * its parent's Animacao, with an extra sound when that parent is named Velho.
 */
using UnityEngine;

public class G_ACarta_Pg2 : MonoBehaviour {
	
	public GameObject Pagina;
	public GameObject BotaoInicial;
	public GameObject[] ObjetosDaPagina;
	
	public bool tracked;
	public bool started;
	public float contadorDeInicio;
	public bool levantado;
	public float tempoDeLevanta = 3;
	
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray ();
	
	void Start () {
		Pagina.animation["Start_Grow"].speed = 0;
		Pagina.animation["Start_Grow"].time = 0;
		Pagina.animation.Play("Start_Grow");
		
		// Each page object needs an Animation with a Levanta clip; here that clip is frozen at
		// frame 0 until the countdown ends.
		for(int i=0;i<ObjetosDaPagina.Length;i++)
		{
			ObjetosDaPagina[i].gameObject.animation["Levanta"].speed = 0;
			ObjetosDaPagina[i].gameObject.animation["Levanta"].time = 0;
			ObjetosDaPagina[i].gameObject.animation.Play("Levanta");
		}
	}
	
	void TrackFound(){
		tracked = true;
		Camera.main.GetComponent<AudioManager> ().TocaMusica ("ACarta");
	}
	
	void TrackLost(){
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
				
				// The levantado latch makes this fire once: with the default of 3, Levanta starts
				// on the first frame where the counter reaches 3 seconds.
				if(contadorDeInicio >= tempoDeLevanta && !levantado)
				{
					levantado = true;
					for(int i=0;i<ObjetosDaPagina.Length;i++)
					{
						ObjetosDaPagina[i].gameObject.animation["Levanta"].speed = 1;
						ObjetosDaPagina[i].gameObject.animation["Levanta"].time = 0;
						ObjetosDaPagina[i].gameObject.animation.Play("Levanta");
					}
				}
			}
			
			if ((Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Began) || (Input.GetMouseButtonDown (0))) {
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray.origin, ray.direction * 1000, out hit)) {					
					if (hit.collider.gameObject.tag.Equals("Personagem")){
						// Personagem colliders must sit under a parent that carries the Animation;
						// CrossFadeQueued waits for the running clip, so repeated taps queue
						// further plays.
						if (hit.transform.parent.name.Equals("Velho")){
							hit.transform.parent.gameObject.animation.CrossFadeQueued ("Animacao");
							print ("FOI NO VELHO");
							Camera.main.GetComponent<AudioManager> ().TocaAudio ("Velho_Balbuceando");
						}
						
						else{
							hit.transform.parent.gameObject.animation.CrossFadeQueued ("Animacao");
						}
						
					}
					else if (hit.collider.gameObject.tag.Equals("Botao"))
					{
						started = true;
						Pagina.animation["Start_Grow"].speed = 1;
						Pagina.animation["Start_Grow"].time = 0;
						Pagina.animation.Play("Start_Grow");
						if(BotaoInicial.activeSelf)
						{
							BotaoInicial.SetActive(false);
						}
					}
				}
			}
		}	
	}
}
