/*
 * Keeps only the tracking part of the page scripts. TrackFound sets tracked and requests the
 * OLivroELindo music, TrackLost clears it along with the countdown, and Update adds frame time to
 * contadorDeInicio while tracked, started and not levantado.
 */
using UnityEngine;

public class TestePagina : MonoBehaviour {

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

    }


    void TrackFound()
    {
        tracked = true;
        Camera.main.GetComponent<AudioManager>().TocaMusica("OLivroELindo");
    }
    void TrackLost()
    {
        tracked = false;

        contadorDeInicio = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (tracked)
        {

            if (started)
            {
                if (!levantado)
                    contadorDeInicio += Time.deltaTime;

                if (contadorDeInicio >= tempoDeLevanta && !levantado)
                {
                }


            }
           
        }

    }
}
