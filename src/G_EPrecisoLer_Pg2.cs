/*
 * Runs one page of the book while its target is tracked. The page and its objects start frozen on
 * their first frame, a tap on the start button grows the page, and tempoDeLevanta seconds of
 * tracked time later each object plays its rise animation once. TrackFound and TrackLost set the
 * tracked flag that gates Update, and TrackFound starts this page's music. Tapping a character
 * queues its animation, and the teacher also plays a sound.
 */
using UnityEngine;

public class G_EPrecisoLer_Pg2 : MonoBehaviour {


    public GameObject Pagina;
    public GameObject BotaoInicial;
    public GameObject[] ObjetosDaPagina;

    public bool tracked;
    public bool started;
    public float contadorDeInicio;
    public bool levantado;
    public float tempoDeLevanta = 3f;
    RaycastHit hit;
    Ray ray;
	// Use this for initialization
	void Start () {
        // Speed 0 plus Play holds the clip at time 0, so the page shows its first frame until the
        // button sets speed 1.
        Pagina.animation["Start_Grow"].speed = 0f;
        Pagina.animation["Start_Grow"].time = 0f;
        Pagina.animation.Play("Start_Grow");

        for (int i = 0; i < ObjetosDaPagina.Length; i++)
        {
            ObjetosDaPagina[i].gameObject.animation["Levanta"].speed = 0f;
            ObjetosDaPagina[i].gameObject.animation["Levanta"].time = 0f;
            ObjetosDaPagina[i].gameObject.animation.Play("Levanta");
        }
	
	}


    void TrackFound()
    {
        tracked = true;
        Camera.main.GetComponent<AudioManager>().TocaMusica("EPrecisoLer");
    }
    void TrackLost()
    {
        tracked = false;

        // Only the counter resets: losing the target before the rise restarts the countdown on
        // return. started and levantado are kept, so a risen page stays risen.
        contadorDeInicio = 0;
    }
	// Update is called once per frame
	void Update () {
        if (tracked)
        {

            if (started)
            {
                if (!levantado)
                    contadorDeInicio += Time.deltaTime;

                // Example: with the default 3 s at 60 frames per second, the rise starts about 180
                // tracked frames after the tap; levantado then stops both the counting and any
                // replay.
                if(contadorDeInicio >= tempoDeLevanta && !levantado){

                    levantado = true;

                    for (int i = 0; i < ObjetosDaPagina.Length; i++)
                    {
                        ObjetosDaPagina[i].gameObject.animation["Levanta"].speed = 1f;
                        ObjetosDaPagina[i].gameObject.animation["Levanta"].time = 0f;
                        ObjetosDaPagina[i].gameObject.animation.Play("Levanta");
                    }
                }


            }

            if ((Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
               
                if (Physics.Raycast(ray.origin, ray.direction * 1000f, out hit))
                {
                    if (hit.collider.gameObject.tag.Equals("Personagem"))
                    {

                      // The animation is looked up on the parent of the hit collider, so every
                      // Personagem collider needs a parent carrying an Animation with an Animacao
                      // clip.
                      if (hit.transform.parent.name.Equals("Professora"))
                        {
                            hit.transform.parent.gameObject.animation.CrossFadeQueued("Animacao");
                            print("FOI NA PROFESSORA");
                            Camera.main.GetComponent<AudioManager>().TocaAudio("Professora_Pss");
                        }
                        else
                        hit.transform.parent.gameObject.animation.CrossFadeQueued("Animacao");

                    }
                    else if (hit.collider.gameObject.tag.Equals("Botao"))
                    {
                        started = true;
                        Pagina.animation["Start_Grow"].speed = 1f;
                        Pagina.animation["Start_Grow"].time = 0;
                        Pagina.animation.Play("Start_Grow");
                        if (BotaoInicial.activeSelf)
                            BotaoInicial.SetActive(false);
                    }
                }

            }
        }
	
	}
}
