/*
 * Same page flow as the other book pages: a frozen page and objects, a start button that grows the
 * page, and a timed rise of every object after tempoDeLevanta seconds of tracked time since the
 * tap. TrackFound sets tracked and asks the main camera's AudioManager for the OLivroELindo music;
 * TrackLost clears tracked and the countdown. Taps on characters queue their Animacao clip, and
 * the old man also plays his voice clip.
 */
using UnityEngine;

public class G_OLivroELindo_Pg2 : MonoBehaviour {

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
    void Start()
    {
        // Holding the clip at time 0 with speed 0 shows the page's first frame until the button
        // tap plays it at speed 1.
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
        Camera.main.GetComponent<AudioManager>().TocaMusica("OLivroELindo");
    }
    void TrackLost()
    {
        tracked = false;

        // started and levantado survive a lost target, so a page that has already risen is not
        // replayed when the target is found again.
        contadorDeInicio = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (tracked)
        {

            if (started)
            {
                // Counts only while tracked and started and not yet risen. Example: with
                // tempoDeLevanta 3 and frames of 0.02 s, the rise fires at around the 150th such
                // frame.
                if (!levantado)
                    contadorDeInicio += Time.deltaTime;

                if (contadorDeInicio >= tempoDeLevanta && !levantado)
                {

                    levantado = true;

                    for (int i = 0; i < ObjetosDaPagina.Length; i++)
                    {
                        ObjetosDaPagina[i].gameObject.animation["Levanta"].speed = 1f;
                        ObjetosDaPagina[i].gameObject.animation["Levanta"].time = 0f;
                        ObjetosDaPagina[i].gameObject.animation.Play("Levanta");
                    }
                }


            }
            // Either a single finger's first frame or a left mouse press starts a ray from
            // Input.mousePosition; taps made while the target is untracked are ignored.
            if ((Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                if (Physics.Raycast(ray.origin, ray.direction * 1000f, out hit))
                {
                    if (hit.collider.gameObject.tag.Equals("Personagem"))
                    {

                        if (hit.transform.parent.name.Equals("Velho"))
                        {
                            hit.transform.parent.gameObject.animation.CrossFadeQueued("Animacao");
                            print("FOI NO VELHO");
                            Camera.main.GetComponent<AudioManager>().TocaAudio("Velho_Balbuceando");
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
