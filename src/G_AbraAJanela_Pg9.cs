/*
 * Runs one page's interaction once its manager receives TrackFound, which also starts the music. A
 * tap on the Botao collider plays Start_Grow and hides BotaoInicial. Tracked time after that start
 * is counted until it reaches tempoDeLevanta, when all ObjetosDaPagina play Levanta. Taps on
 * Personagem colliders queue Animacao on the hit collider's parent.
 */
using UnityEngine;

public class G_AbraAJanela_Pg9 : MonoBehaviour {
	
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
		// Playing at speed 0 pins the page on the first frame of Start_Grow.
		Pagina.animation["Start_Grow"].speed = 0;
		Pagina.animation["Start_Grow"].time = 0;
		Pagina.animation.Play("Start_Grow");
		
		for(int i=0;i<ObjetosDaPagina.Length;i++)
		{
			ObjetosDaPagina[i].gameObject.animation["Levanta"].speed = 0;
			ObjetosDaPagina[i].gameObject.animation["Levanta"].time = 0;
			ObjetosDaPagina[i].gameObject.animation.Play("Levanta");
		}
	}
	
	void TrackFound(){
		tracked = true;
		Camera.main.GetComponent<AudioManager> ().TocaMusica ("AbraAJanela");
	}
	
	void TrackLost(){
		// Resetting the counter restarts the lift delay from zero after each loss of tracking,
		// unless levantado is already set.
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
					if (hit.collider.gameObject.tag.Equals("Personagem"))
					{
						hit.transform.parent.gameObject.animation.CrossFadeQueued ("Animacao");
					}
					else if (hit.collider.gameObject.tag.Equals("Botao"))
					{
						// The hit button itself stays active here unless it is BotaoInicial.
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
