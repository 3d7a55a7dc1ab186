/*
 * Runs a tracked page scene. TrackFound and TrackLost gate Update, and a tap on a Botao-tagged
 * object hides that object and plays the page's frozen grow animation. After that tap, a counter
 * sets levantado after tempoDeLevanta seconds. A tap on a Livro-tagged object activates every book
 * in livros and flings it with random impulses. Four seconds later, RemoveVisibility stops,
 * recentres and hides the books and clears livrosAtivados, so they can be launched again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GerenciadorLivremOsLivros : MonoBehaviour {

	public List<GameObject> livros;
    private Vector3 torque;
	public GameObject Pagina;
	public GameObject BotaoInicial;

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

		Camera.main.GetComponent<AudioManager>().TocaMusica("LivremOsLivros");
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
				Debug.Log("CLICOU!");
	             if(Physics.Raycast(ray.origin, ray.direction * 1000, out hit))
	             {             
	                Debug.Log(hit.collider.gameObject.tag);
	                if(hit.collider.gameObject.tag.Equals("Botao"))
	                {
						hit.collider.gameObject.SetActive(false);
					Debug.Log("Clicou");
						started = true;
						Pagina.animation["Start_Grow"].speed = 1;
						Pagina.animation["Start_Grow"].time = 0;
						Pagina.animation.Play("Start_Grow");
						if(BotaoInicial.activeSelf){
							BotaoInicial.SetActive(false);
						}
	                } else if (hit.collider.gameObject.tag.Equals("Livro")) {
	                	Debug.Log("Ativando");
                		AtivarLivros();
	                }
	             }
	        }
		}
	}


	void AtivarLivros(){
        // While the books are in flight, livrosAtivados makes any further Livro taps return here
        // until RemoveVisibility runs.
        if (livrosAtivados == true){
            return;
        }

        livrosAtivados = true;
    	for (int i = 0; i < livros.Count; i++){
        	livros[i].SetActive(true);
	        // Each book gets an upward impulse of 6 to 16, plus a left and a right impulse of 8 to
	        // 16 each, so its net sideways push is their difference, between -8 and 8 along x.
	        livros[i].rigidbody.AddForce(Vector3.up * Random.Range(6f, 16f), ForceMode.Impulse);
	        livros[i].rigidbody.AddForce(Vector3.left * Random.Range(8f, 16f), ForceMode.Impulse);
	        livros[i].rigidbody.AddForce(Vector3.right * Random.Range(8f, 16f), ForceMode.Impulse);
        }

        Invoke("RemoveVisibility", 4f);
	}

	void RemoveVisibility(){
		for (int i = 0; i < livros.Count; i++){
			// Zeroing the velocities and localPosition puts each book back at rest at its parent's
			// origin before it is hidden for the next launch.
			livros[i].transform.rigidbody.velocity = Vector3.zero;
			livros[i].transform.rigidbody.angularVelocity = Vector3.zero;
        	livros[i].transform.localPosition = Vector3.zero;
        	livros[i].SetActive(false);
		}
        livrosAtivados = false;
	}
}
