/*
 * Plays the scenes' background music and short voice clips through two AudioSources that Start
 * adds to this object. Page scripts call TocaMusica with a track key when their target is found
 * and TocaAudio with a clip key when a character is tapped, while GerenciadorGUI calls Mute and
 * unMute from its button. Mute and unMute touch only the music source. The paused and wasPlaying
 * flags they set decide, in TocaMusica, whether a track is swapped and whether the new one stays
 * paused.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {


    /// <summary>
    /// Created in Start, so TocaMusica, Mute and unMute must not run before Start has run on this
    /// object.
    /// </summary>
    AudioSource MusicSource;
    /// <summary>
    /// Holds one clip at a time, so a new TocaAudio call cuts off a sound still playing; Mute
    /// leaves this source audible.
    /// </summary>
    AudioSource SoundSource;

	/// <summary>
	/// Assigned in the Inspector; each one is chosen by a string key in TocaMusica or TocaAudio.
	/// </summary>
	public AudioClip abraAJanelaMusica;
    public AudioClip oLivroELindoMusica;
    public AudioClip LivroELivroMusica;
    public AudioClip ACartaMusica;
    public AudioClip EPrecisoLerMusica;
    public AudioClip ArcaDosLivros;
    public AudioClip livremOsLivros;
    public AudioClip queroSerUmLivro;
    public AudioClip transforma;
    public AudioClip aCasaDoMeuAmigo;
    public AudioClip ProfessoraPss;
    public AudioClip VelhoBalbuceando;
    /// <summary>
    /// Applied once in Start; later changes to these fields do not reach the sources.
    /// </summary>
    float musicVolume = 0.7f;
	float audioVolume = 1.0f;
	bool paused = false;
    /// <summary>
    /// Set by Mute when music was playing at that moment, and never set back to false in this
    /// class; while it is true, a stopped source does not meet the first clause of TocaMusica's
    /// test.
    /// </summary>
    bool wasPlaying = false;
	// Use this for initialization
	void Start () {
	
        MusicSource = gameObject.AddComponent<AudioSource>();
        SoundSource = gameObject.AddComponent<AudioSource>();
	
		MusicSource.volume = musicVolume;
		SoundSource.volume = audioVolume;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Unknown keys are ignored. The sound source never has loop set, so each clip plays once.
	/// </summary>
	public void TocaAudio(string audio){
		
		switch(audio){
		case "Velho_Balbuceando":
			SoundSource.clip = VelhoBalbuceando;
			SoundSource.Play();
			break;
            case "Professora_Pss":
			SoundSource.clip = ProfessoraPss;
			SoundSource.Play();
			break;
        }
		
	}
	
	public void TocaMusica(string musica){
		
		// Each case runs the same test: switch tracks when nothing plays and nothing was playing
		// before Mute, when another clip is playing, or when another clip is loaded while paused.
		// Example: muted on track A, TocaMusica("ArcaDosLivros") meets the third clause, so Arca
		// is loaded, played and paused again by Mute. Asking for the clip already playing meets no
		// clause and only logs a message. Unknown keys do nothing.
		switch(musica){
		case "AbraAJanela":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != abraAJanelaMusica || (MusicSource.clip != abraAJanelaMusica && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = abraAJanelaMusica;
                MusicSource.loop = true;
                MusicSource.Play();
                // Pausing right after Play keeps the player silent while the new track is loaded;
                // Mute then also sets wasPlaying, since the source is playing at that instant.
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
			break;
        case "ArcaDosLivros":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != ArcaDosLivros || (MusicSource.clip != ArcaDosLivros && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = ArcaDosLivros;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
            case "OLivroELindo":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != oLivroELindoMusica || (MusicSource.clip != oLivroELindoMusica && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = oLivroELindoMusica;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
        case "LivroELivro":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != LivroELivroMusica || (MusicSource.clip != LivroELivroMusica && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = LivroELivroMusica;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
        case "ACarta":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != ACartaMusica || (MusicSource.clip != ACartaMusica && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = ACartaMusica;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
        case "LivremOsLivros":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != livremOsLivros || (MusicSource.clip != livremOsLivros && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = livremOsLivros;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
        case "EPrecisoLer":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != EPrecisoLerMusica || (MusicSource.clip != EPrecisoLerMusica && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = EPrecisoLerMusica;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
        case "QueroSerUmLivro":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != queroSerUmLivro || (MusicSource.clip != queroSerUmLivro && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = queroSerUmLivro;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
        case "ACasa":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != aCasaDoMeuAmigo || (MusicSource.clip != aCasaDoMeuAmigo && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = aCasaDoMeuAmigo;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
            case "Transforma":
            if (!MusicSource.isPlaying && !wasPlaying || (MusicSource.isPlaying && MusicSource.clip != transforma || (MusicSource.clip != transforma && paused)))
            {
                MusicSource.Stop();
                MusicSource.clip = transforma;
                MusicSource.loop = true;
                MusicSource.Play();
                if (paused)
                    Mute();
            }
            else if (MusicSource.isPlaying)
                print("nao vou fazer nada pois a musica ja esta tocando");
            break;
        }
	}
    /// <summary>
    /// Pauses without clearing the clip, so unMute can resume it; paused is what TocaMusica checks
    /// to keep later tracks silent.
    /// </summary>
    public void Mute()
    {
        if (MusicSource.isPlaying)
            wasPlaying = true;
        MusicSource.Pause();
        paused = true;
        
    }

    /// <summary>
    /// Resumes the music source with the clip and loop setting that TocaMusica left on it, and
    /// clears paused so later track switches play aloud.
    /// </summary>
    public void unMute()
    {
        MusicSource.Play();
        paused = false;
    }
}
