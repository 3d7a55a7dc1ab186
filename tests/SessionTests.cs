/*
 * Plays scripted sessions and checks each page's visible outcome: the splash leading to the AR
 * scene, show and hide on find and lose, music, animations, particles and voices, the mute button,
 * tap focus, the back key and the Vuforia glue. Play is the shared driver. It starts the player,
 * feeds it command lines such as find, lose, tap, wait and back, and looks objects up by
 * slash-separated path. The player, input, platform and camera device are static, so parallel test
 * runs are disabled for the whole assembly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the player as its sessions do: the same scenes, frames and commands.</summary>
static class Play
{
    /// <summary>
    /// Every test begins with Session or AR, so Player.Start runs once per test before any of its
    /// command lines.
    /// </summary>
    public static void Session(params string[] lines)
    {
        Player.Start();
        Run(lines);
    }

    /// <summary>A session that starts once the splash has loaded the AR scene.</summary>
    public static void AR(params string[] lines) { Session(new[] { "wait 8.1" }.Concat(lines).ToArray()); }

    /// <summary>
    /// Drops the value Player.Run returns. The back key test needs it, so it calls Player.Run
    /// directly.
    /// </summary>
    public static void Run(params string[] lines)
    {
        foreach (var line in lines) Player.Run(line);
    }

    public static GameObject Go(string path) { return GameObject.Find(path); }
    /// <summary>
    /// Calls GetComponent on whatever Go returns. A path with no object therefore throws
    /// NullReferenceException, so use Go and compare with null when absence is the expected result.
    /// </summary>
    public static T Get<T>(string path) where T : Component { return Go(path).GetComponent<T>(); }
    /// <summary>
    /// Music and Voice depend on the order of the AudioSource components on ARCamera. The first
    /// holds the page songs and the second the character voices, so swapping the two would break
    /// every assertion that uses them.
    /// </summary>
    public static AudioSource Music { get { return Go("ARCamera").GetComponents<AudioSource>()[0]; } }
    public static AudioSource Voice { get { return Go("ARCamera").GetComponents<AudioSource>()[1]; } }
}

public class SessionTests
{
    /// <summary>
    /// Each path ends in a slash so a child name can be appended. For example, Carta + "Pagina"
    /// gives "A_Carta/G_ACarta_Pg2/Pagina".
    /// </summary>
    const string Carta = "A_Carta/G_ACarta_Pg2/", Arca = "Arca_Dos_livros/G_AArca_Pg1/", Teste = "TestePagina/TestePagina/";

    [Fact]
    public void TheSplashShowsItsImagesThenLoadsTheARScene()
    {
        // The second image shows by 4.1 s, and 4.1 + 4 = 8.1 s is enough to reach the AR scene.
        // This is why AR begins every session with "wait 8.1".
        Play.Session("wait 4.1");
        Assert.False(Play.Go("Splash/img1").activeSelf);
        Assert.True(Play.Go("Splash/img2").activeSelf);
        Play.Run("wait 4");
        Assert.Equal(Scenes.AR, Application.loadedLevelName);
        Assert.NotNull(Play.Go("ARCamera"));
    }

    [Fact]
    public void APageFoundIsShownAndToldAndALostOneHidden()
    {
        // Before any find, the page mesh is hidden. Find must show the renderer, enable the start
        // button's collider and set tracked on both the page manager and the camera's
        // FocusManager, and lose must undo all four.
        Play.AR();
        Assert.False(Play.Get<MeshRenderer>(Carta + "Pagina").enabled);
        Play.Run("find A_Carta");
        Assert.True(Play.Get<MeshRenderer>(Carta + "Pagina").enabled);
        Assert.True(Play.Get<BoxCollider>(Carta + "BotaoInicial").enabled);
        Assert.True(Play.Get<G_ACarta_Pg2>("A_Carta/G_ACarta_Pg2").tracked);
        Assert.True(Play.Get<FocusManager>("ARCamera").tracked);
        Play.Run("lose A_Carta");
        Assert.False(Play.Get<MeshRenderer>(Carta + "Pagina").enabled);
        Assert.False(Play.Get<BoxCollider>(Carta + "BotaoInicial").enabled);
        Assert.False(Play.Get<G_ACarta_Pg2>("A_Carta/G_ACarta_Pg2").tracked);
        Assert.False(Play.Get<FocusManager>("ARCamera").tracked);
    }

    [Fact]
    public void AArcaLightsItsParticlesAndTheArkReplaysTheFish()
    {
        Play.AR("find Arca_Dos_livros");
        Assert.False(Play.Go(Arca + "particle").activeSelf);
        // BotaoInicial is tapped before Arca. The checks cover both taps: the button hides itself,
        // the grow runs at speed 1, the looping particle and gold start, and the ark tap plays the
        // fish.
        Play.Run("tap " + Arca + "BotaoInicial", "tap " + Arca + "Arca");
        Assert.False(Play.Go(Arca + "BotaoInicial").activeSelf);
        Assert.Equal(1f, Play.Get<Animation>(Arca + "Pagina")["Start_Grow"].speed);
        Assert.True(Play.Get<ParticleSystem>(Arca + "particle").isPlaying);
        Assert.True(Play.Get<ParticleSystem>(Arca + "particle").loop);
        Assert.True(Play.Get<ParticleSystem>(Arca + "gold").isPlaying);
        Assert.True(Play.Get<ParticleSystem>(Arca + "fishParticle").isPlaying);
    }

    [Theory]
    [InlineData("A_Carta", "G_ACarta_Pg2", "ACartaMusica", "Velho", "VelhoBalbuceando")]
    [InlineData("Abra_A_Janela", "G_AbraAJanela_Pg9", "abraAJanelaMusica", "Menina", null)]
    [InlineData("E_Preciso_Ler", "G_EPrecisoLer_Pg2", "EPrecisoLerMusica", "Professora", "ProfessoraPss")]
    [InlineData("Livro_E_Livro", "G_LivroELivro_Pg9", "LivroELivroMusica", "Menina", null)]
    [InlineData("Livro_E_Lindo", "G_OLivroELindo_Pg2", "oLivroELindoMusica", "Velho", "VelhoBalbuceando")]
    public void APageGrowsRaisesItsObjectsAndItsCharactersAct(string page, string manager, string music, string character, string voice)
    {
        // Each row gives the target, its manager, the expected song, a character and its voice
        // clip. A null voice means the character animates silently, and the Voice source must then
        // not be playing.
        var path = page + "/" + manager + "/";
        Play.AR("find " + page, "tap " + path + "BotaoInicial");
        Assert.Equal(music, Play.Music.clip.name);
        Assert.True(Play.Get<Animation>(path + "Pagina").IsPlaying("Start_Grow"));
        Assert.Equal(1f, Play.Get<Animation>(path + "Pagina")["Start_Grow"].speed);
        // Before three tracked seconds the rise animation is held at speed 0. After "wait 3.1" it
        // must run at speed 1.
        Assert.Equal(0f, Play.Get<Animation>(path + "Objeto2")["Levanta"].speed);
        Play.Run("wait 3.1", "tap " + path + character);
        Assert.True(Play.Get<Animation>(path + "Objeto2").IsPlaying("Levanta"));
        Assert.Equal(1f, Play.Get<Animation>(path + "Objeto2")["Levanta"].speed);
        Assert.True(Play.Get<Animation>(path + character).IsPlaying("Animacao"));
        Assert.Equal(voice, Play.Voice.clip == null ? null : Play.Voice.clip.name);
        Assert.Equal(voice != null, Play.Voice.isPlaying);
    }

    [Fact]
    public void LivroELivroFilhoPlacesTheNextBook()
    {
        const string path = "Livro_E_Livro/G_LivroELivro_Pg9/";
        // One tap on Filho and 2.1 s of placing leave the count at 2. Only the first two of the
        // four Livros are on, and Objeto1 stands on Posicao2.
        Play.AR("find Livro_E_Livro", "tap " + path + "Filho", "wait 2.1");
        var manager = Play.Get<G_LivroELivro_Pg9>("Livro_E_Livro/G_LivroELivro_Pg9");
        Assert.Equal(2, manager.quantidadeDeLivros);
        Assert.Equal(new[] { true, true, false, false }, manager.Livros.Select(l => l.activeSelf));
        Assert.Equal(Play.Go(path + "Posicao2").transform.localPosition, Play.Go(path + "Objeto1").transform.localPosition);
    }

    [Fact]
    public void ACasaPlaysTheSchoolAndItsParticles()
    {
        const string path = "A_CASA/GerenciadorACasaCapa/";
        // The start button is tapped before Escola. Both the school's "full" animation and its
        // particles must then be playing over the page's song.
        Play.AR("find A_CASA", "tap " + path + "BotaoInicial", "tap " + path + "Escola");
        Assert.Equal(1f, Play.Get<Animation>(path + "Pagina")["Start_Grow"].speed);
        Assert.True(Play.Get<Animation>(path + "Escola").IsPlaying("full"));
        Assert.True(Play.Get<ParticleSystem>(path + "escolaParticle").isPlaying);
        Assert.Equal("aCasaDoMeuAmigo", Play.Music.clip.name);
    }

    [Fact]
    public void LivremOsLivrosThrowsItsBooksOnceAndGathersThemAfterFourSeconds()
    {
        const string path = "Livrem_Os_Livros/GerenciadorLivremOsLivros/Livro";
        // The first tap throws every book with an upward speed between 6 and 16. A second tap one
        // second later must leave that velocity unchanged, and three seconds after that, four
        // seconds from the throw, all books must be hidden and stopped.
        Play.AR("find Livrem_Os_Livros", "tap " + path);
        var books = Play.Get<GerenciadorLivremOsLivros>("Livrem_Os_Livros/GerenciadorLivremOsLivros").livros;
        var velocity = books[0].rigidbody.velocity;
        Assert.True(books.All(b => b.activeSelf));
        Assert.InRange(velocity.y, 6f, 16f);
        Play.Run("wait 1", "tap " + path);
        Assert.Equal(velocity, books[0].rigidbody.velocity);
        Play.Run("wait 3");
        Assert.True(books.All(b => !b.activeSelf && b.rigidbody.velocity.Equals(Vector3.zero)));
    }

    [Fact]
    public void QueroSerUmLivroMovesTheShelfWithItsAura()
    {
        const string path = "Quero_Ser_Um/GerenciadorQueroSerUmLivro/";
        // A single tap on the shelf must start both its move animation and its aura particles.
        Play.AR("find Quero_Ser_Um", "tap " + path + "Estante");
        Assert.True(Play.Get<Animation>(path + "Estante").IsPlaying("move"));
        Assert.True(Play.Get<ParticleSystem>(path + "auraParticle").isPlaying);
    }

    [Fact]
    public void TransformaGrowsTheTreeAndItsLeavesFall()
    {
        const string path = "Transforma/GerenciadorTransforma/";
        // The tree starts growing on the start button. The leaves fall only after a second tap, on
        // the tree itself, one second later.
        Play.AR("find Transforma", "tap " + path + "BotaoInicial");
        Assert.True(Play.Get<ParticleSystem>(path + "grow").isPlaying);
        Assert.True(Play.Get<Animation>(path + "Arvore").IsPlaying("crescendo"));
        Play.Run("wait 1", "tap " + path + "Arvore");
        Assert.True(Play.Get<ParticleSystem>(path + "leafParticle").isPlaying);
    }

    [Fact]
    public void TestePaginaIsToldWhenFoundAndLost()
    {
        // TestePagina has no song of its own and plays oLivroELindoMusica.
        Play.AR("find TestePagina");
        var manager = Play.Get<TestePagina>("TestePagina/TestePagina");
        Assert.True(manager.tracked);
        Assert.Equal("oLivroELindoMusica", Play.Music.clip.name);
        Play.Run("lose TestePagina");
        Assert.False(manager.tracked);
    }

    [Fact]
    public void EachPageHasItsMusicAndTheButtonMutesAndResumesIt()
    {
        Play.AR("find A_Carta");
        Assert.Equal("ACartaMusica", Play.Music.clip.name);
        Assert.True(Play.Music.isPlaying);
        // The first tap on the button pauses the song and the second makes it play again.
        Play.Run("tap 747 427");
        Assert.True(Play.Music.isPaused);
        Play.Run("tap 747 427");
        Assert.True(Play.Music.isPlaying);
    }

    [Fact]
    public void ATapFocusesTheCameraOnlyWhileNoPageIsTracked()
    {
        // CameraDevice.Instance is shared by every test, so its last requested mode is cleared
        // first; a request left by an earlier test would otherwise pass this check. While A_Carta
        // is tracked, a tap at (20, 20) must request nothing.
        CameraDevice.Instance.requestedFocusMode = null;
        Play.AR("find A_Carta", "tap 20 20");
        Assert.Null(CameraDevice.Instance.requestedFocusMode);
        Play.Run("lose A_Carta", "tap 20 20");
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.Instance.requestedFocusMode);
    }

    [Fact]
    public void TheBackKeyQuitsOnAndroidOnly()
    {
        // The editor platform applies only to the first back command. It is restored in finally so
        // later tests see Android even if an assertion fails.
        Application.platform = RuntimePlatform.WindowsEditor;
        try
        {
            Play.AR();
            Assert.True(Player.Run("back"));
        }
        finally
        {
            Application.platform = RuntimePlatform.Android;
        }
        // On Android, Player.Run("back") must return false, and Application.Quit must have set
        // quitRequested. Under the editor platform it returned true.
        Assert.False(Player.Run("back"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ATappedTextLaunchesEyeCandyThatVanishesWhenTouched()
    {
        const string launcher = Teste + "EyeCandyLauncher";
        // After 1.5 s the launcher sits at the Text's world position with a scale between 1 and
        // 1.05.
        Play.AR("find TestePagina", "tap " + Teste + "Text", "wait 1.5");
        Assert.True(Play.Go(launcher).activeSelf);
        Assert.InRange(Play.Go(launcher).transform.localScale.x, 1f, 1.05f);
        Assert.Equal(Play.Go(Teste + "Text").transform.position, Play.Go(launcher).transform.position);
        // Velocity is compared through ToString, which rounds to two decimals, so float error
        // below 0.005 cannot fail the check.
        Assert.Equal(new Vector3(0f, 10f, -5.6f).ToString(), Play.Go(launcher).rigidbody.velocity.ToString());
        // Tapping the launcher hides its three visuals and plays the bump. A fresh launch 1.5 s
        // later must show all three again.
        Play.Run("tap " + launcher, "wait 0.2");
        Assert.False(Play.Go(launcher + "/eyeCandy").activeSelf);
        Assert.False(Play.Go(launcher + "/sombra").activeSelf);
        Assert.False(Play.Go(launcher + "/vortex").activeSelf);
        Assert.True(Play.Get<ParticleSystem>(launcher + "/bump").isPlaying);
        Play.Go(Teste + "Text").SendMessage("OnMouseDown"); // the launcher now covers the Text
        Play.Run("wait 1.5");
        Assert.True(new[] { "/eyeCandy", "/sombra", "/vortex" }.All(c => Play.Go(launcher + c).activeSelf));
    }

    [Fact]
    public void ClickLivroThrowsTheBooksAndHidesThemAfterFourSeconds()
    {
        // ClickLivro throws more gently than Livrem_Os_Livros, with an upward speed of 0.2 to 1,
        // and after 4.1 s its books must be hidden and stopped.
        Play.AR("find TestePagina", "tap " + Teste + "PilhaDeLivros");
        var books = Play.Get<ClickLivro>(Teste + "PilhaDeLivros").livros;
        Assert.True(books.All(b => b.activeSelf));
        Assert.InRange(books[0].rigidbody.velocity.y, 0.2f, 1f);
        Play.Run("wait 4.1");
        Assert.True(books.All(b => !b.activeSelf && b.rigidbody.velocity.Equals(Vector3.zero)));
    }

    [Fact]
    public void CloudsAndWaterScrollWithTime()
    {
        // Texture offsets scroll at 0.1 per second of Time.time: the clouds along x only, and the
        // water along x and at -0.1 along y. At Time.time = 9, for example, the clouds' x is 0.9.
        // Values are compared to four decimals.
        Play.AR("wait 1");
        var clouds = Play.Get<MeshRenderer>(Arca + "Nuvens").material.mainTextureOffset;
        var water = Play.Get<MeshRenderer>(Arca + "Agua").material.mainTextureOffset;
        Assert.Equal(Time.time * 0.1f, clouds.x, 4);
        Assert.Equal(0f, clouds.y);
        Assert.Equal(Time.time * 0.1f, water.x, 4);
        Assert.Equal(Time.time * -0.1f, water.y, 4);
    }

    [Fact]
    public void TheGoldEffectStopsItselfAfterItsDuration()
    {
        // Gold still plays 2.4 s after the start tap and has stopped by 2.6 s. The looping
        // particle keeps going.
        Play.AR("find Arca_Dos_livros", "tap " + Arca + "BotaoInicial", "wait 2.4");
        Assert.True(Play.Get<ParticleSystem>(Arca + "gold").isPlaying);
        Play.Run("wait 0.2");
        Assert.False(Play.Get<ParticleSystem>(Arca + "gold").isPlaying);
        Assert.True(Play.Get<ParticleSystem>(Arca + "particle").isPlaying);
    }

    [Fact]
    public void TheVuforiaGlueMakesEachBehaviourAndHidesWhatTheCameraShows()
    {
        // After one frame of the AR scene, the registered factory must create each concrete
        // behaviour on a new object. The scene must also show the QCAR-on result, the reverse of
        // the RuleTests check: A_Carta's mesh components gone, Word's renderer and Text gone, and
        // every MaskOut material replaced by maskMaterial.
        Play.AR("wait 0.1");
        var factory = BehaviourComponentFactory.Instance;
        var go = new GameObject("glue");
        Assert.IsType<ImageTargetBehaviour>(factory.AddImageTargetBehaviour(go));
        Assert.IsType<MarkerBehaviour>(factory.AddMarkerBehaviour(go));
        Assert.IsType<MultiTargetBehaviour>(factory.AddMultiTargetBehaviour(go));
        Assert.IsType<CylinderTargetBehaviour>(factory.AddCylinderTargetBehaviour(go));
        Assert.IsType<WordBehaviour>(factory.AddWordBehaviour(go));
        Assert.IsType<VirtualButtonBehaviour>(factory.AddVirtualButtonBehaviour(go));
        Assert.IsType<MaskOutBehaviour>(factory.AddMaskOutBehaviour(go));
        Assert.IsType<TurnOffBehaviour>(factory.AddTurnOffBehaviour(go));
        Assert.Null(Play.Get<MeshRenderer>("A_Carta"));
        Assert.Null(Play.Get<MeshFilter>("A_Carta"));
        Assert.Null(Play.Get<MeshRenderer>("Word"));
        Assert.Null(Play.Go("Word/Text"));
        Assert.Equal(new[] { "maskMaterial", "maskMaterial" }, Play.Get<MeshRenderer>("MaskOut").sharedMaterials.Select(m => m.name));
        // mAndroidUnityPlayer is protected, so reflection with NonPublic and Instance reads it
        // from the camera's QCARBehaviour to show that an AndroidUnityPlayer was assigned.
        var player = typeof(QCARAbstractBehaviour).GetField("mAndroidUnityPlayer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        Assert.IsType<AndroidUnityPlayer>(player.GetValue(Play.Get<QCARBehaviour>("ARCamera")));
    }
}
