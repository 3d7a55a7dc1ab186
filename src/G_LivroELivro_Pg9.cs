/*
 * Runs the book page where tapping the son adds books. It shares the frozen-page start,
 * button-driven growth and timed rise of the other pages, and adds a two-second delay after each
 * tap on Filho. When the delay ends, one more book becomes active and ObjetosDaPagina[0] moves to
 * the next slot in PosicaoDosLivros, until the last slot is reached. All of this, the delay timer
 * included, advances only while the target is tracked.
 */
using UnityEngine;

public class G_LivroELivro_Pg9 : MonoBehaviour {


    public GameObject Pagina;
    public GameObject BotaoInicial;
    public GameObject[] ObjetosDaPagina;
    public Transform[] PosicaoDosLivros;
    public GameObject[] Livros;

    public bool tracked;
    public bool started;
    public float contadorDeInicio;
    public bool levantado;
    bool colocandoLivro = false;
    /// <summary>
    /// Count of books shown, and also the index of the slot that ObjetosDaPagina[0] sits in. It
    /// never exceeds PosicaoDosLivros.Length - 1, and Livros needs at least that many entries.
    /// </summary>
    public int quantidadeDeLivros = 1;
    public float tempoDeLevanta = 3f;
    RaycastHit hit;
    Ray ray;
    public float TempoParaColocar = 2f;
    float timerParaColocar = 0f;
    // Use this for initialization
    void Start()
    {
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
        Camera.main.GetComponent<AudioManager>().TocaMusica("LivroELivro");
    }
    void TrackLost()
    {
        tracked = false;

        // Resets only the rise countdown; the book count and the delay state are kept across a
        // lost target.
        contadorDeInicio = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (tracked){

            // The delay pauses while the target is lost and resumes where it stopped once the
            // target is found again.
            if (colocandoLivro)
            {
                timerParaColocar += Time.deltaTime;
                if (timerParaColocar >= TempoParaColocar)
                {
                    colocandoLivro = false;
                    // Example: with four slots and the default count of 1, taps raise the count to
                    // 2 and then 3, activating Livros[0..1] and then Livros[0..2]. A further tap
                    // fails 3 < 3, so the object stays put and the loop only re-checks books
                    // already active.
                    if (quantidadeDeLivros < PosicaoDosLivros.Length - 1)
                    {
                        quantidadeDeLivros++;
                        ObjetosDaPagina[0].transform.localPosition = new Vector3(PosicaoDosLivros[quantidadeDeLivros].transform.localPosition.x,
                                                                                  PosicaoDosLivros[quantidadeDeLivros].transform.localPosition.y,
                                                                                  PosicaoDosLivros[quantidadeDeLivros].transform.localPosition.z);
                    }

                    for (int i = 0; i < quantidadeDeLivros; i++)
                    {
                        if(!Livros[i].activeSelf)
                            Livros[i].SetActive(true);
                    }
                }
            }
            if (started)
            {
                if (!levantado)
                    contadorDeInicio += Time.deltaTime;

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

                        if (hit.transform.parent.name.Equals("Filho"))
                        {
                            hit.transform.parent.gameObject.animation.CrossFadeQueued("Animacao");
                            print("CLICOU NO GURI");
                            // Taps during a running delay neither restart it nor queue another
                            // book, so each book needs its own tap after the previous one appears.
                            if (!colocandoLivro)
                            {
                                colocandoLivro = true;
                                timerParaColocar = 0f;
                            }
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
