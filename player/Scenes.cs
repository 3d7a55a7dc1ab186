// The host's part of Unity's scene files: builds the splash and AR scenes out of the project's
// classes, sets their fields as the scenes would, and gives them placeholder art (silent clips
// named after their fields, blank textures, animation clips of 1 s, plain materials). Objects a
// tap must reach each get a cell of their own on the screen.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builders run inside Engine.Load after the previous scene is destroyed. Objects reached by taps
/// get a cell of the grid that Placed lays out.
/// </summary>
public static class Scenes
{
    public const string Splash = "Splash", AR = "AR";
    /// <summary>
    /// The next free grid cell for Placed. BuildAR resets it to 0, so a second load of the AR level
    /// puts the same objects in the same cells instead of further up the screen.
    /// </summary>
    static int cell;

    /// <summary>
    /// This must run before the first Engine.Load. The levels are kept in a dictionary, so loading
    /// a name that has no builder throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterLevel(Splash, BuildSplash);
        Engine.RegisterLevel(AR, BuildAR);
    }

    static void BuildSplash()
    {
        var splash = new GameObject("Splash").AddComponent<splashScreen>();
        // This must equal the name BuildAR is registered under, or loading it finds no builder.
        splash.levelToLoad = AR;
        splash.img1 = Obj("img1", splash.gameObject);
        splash.img2 = Obj("img2", splash.gameObject);
        splash.img3 = Obj("img3", splash.gameObject);
        splash.img2.SetActive(false);
        splash.img3.SetActive(false);
    }

    static void BuildAR()
    {
        cell = 0;
        // Camera.main looks for this tag. Without it, Frame skips mouse raycasts and a tap by path
        // has no camera to project through. The camera sits at z -10 because rays start at its z
        // and go along +z, and Crosses only counts boxes at or beyond the ray's origin, so objects
        // at z 0 lie ahead of it.
        var camera = new GameObject("ARCamera") { tag = "MainCamera" };
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        camera.AddComponent<ComponentFactoryStarterBehaviour>();
        camera.AddComponent<Camera>();
        camera.AddComponent<QCARBehaviour>();
        var audio = camera.AddComponent<AudioManager>();
        // Each public AudioClip field of AudioManager gets a silent clip named after the field, so
        // a clip field added to AudioManager later is filled without any change here.
        foreach (var field in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(audio, new AudioClip { name = field.Name });
        camera.AddComponent<FocusManager>();
        var gui = camera.AddComponent<GerenciadorGUI>();
        gui.mutedTex = new Texture2D(96, 96) { name = "mutedTex" };
        gui.unMutedTex = new Texture2D(96, 96) { name = "unMutedTex" };
        camera.AddComponent<ExitAndroid>();
        var eyeCandyManager = camera.AddComponent<EyeCandyManager>();

        var arca = Page<G_AArca_Pg1>("Arca_Dos_livros", "GerenciadorArcaDosLivrosCapa", 0);
        arca.particle = Particles("particle", arca.gameObject);
        arca.fishParticle = Particles("fishParticle", arca.gameObject);
        arca.gold = Particles("gold", arca.gameObject);
        arca.gold.gameObject.AddComponent<CFX3_AutoStopLoopedEffect>();
        // The tag gives it a BoxCollider, which is what a tap's raycast hits. Untagged placed
        // objects such as Agua and Nuvens take a cell but can't be tapped.
        Placed("Arca", arca.gameObject, "Arca");
        Placed("Agua", arca.gameObject).AddComponent<WaterFlow>();
        Placed("Nuvens", arca.gameObject).AddComponent<CloudFlow>();

        var teste = Page<TestePagina>("TestePagina", "GerenciadorTestePagina", 0);
        var pilha = Placed("PilhaDeLivros", teste.gameObject);
        pilha.AddComponent<BoxCollider>();
        pilha.AddComponent<ClickLivro>().livros = Books(pilha, 3);
        var launcher = Obj("EyeCandyLauncher", teste.gameObject);
        // The launcher is deactivated before its components are added. AddComponent only wakes a
        // behaviour on an object that is active in the hierarchy, so EyeCandyLauncher gets Awake
        // and OnEnable only when the launcher is later activated.
        launcher.SetActive(false);
        launcher.AddComponent<BoxCollider>();
        launcher.AddComponent<Rigidbody>();
        var eyeCandy = eyeCandyManager.launcher = launcher.AddComponent<EyeCandyLauncher>();
        // These are not placed: they sit at the launcher's position and use no cell.
        eyeCandy.particle = Particles("particle", launcher, false);
        eyeCandy.bump = Particles("bump", launcher, false);
        eyeCandy.leaving = Particles("leaving", launcher, false);
        eyeCandy.vortex = Particles("vortex", launcher, false);
        eyeCandy.eyeCandy = Obj("eyeCandy", launcher);
        eyeCandy.sombra = Obj("sombra", launcher);
        var text = Placed("Text", teste.gameObject);
        text.AddComponent<BoxCollider>();
        text.AddComponent<Text>().eyeCandy = eyeCandy.eyeCandy;

        // A count of 2 gives Objeto1 and Objeto2, each with a Levanta clip. Each character name
        // gets a placed object with an Animacao clip and a tappable Colisor child.
        Page<G_AbraAJanela_Pg9>("Abra_A_Janela", "GerenciadorAbraAJanela9", 2, "Menina");
        Page<G_OLivroELindo_Pg2>("Livro_E_Lindo", "GerenciadorOLivroELindo2", 2, "Velho", "Menina");
        var livroELivro = Page<G_LivroELivro_Pg9>("Livro_E_Livro", "GerenciadorLivroELivro9", 2, "Filho", "Menina");
        // The five positions take the cells that follow the page's Pagina, BotaoInicial, Objeto1,
        // Objeto2, Filho and Menina.
        livroELivro.PosicaoDosLivros = Enumerable.Range(0, 5).Select(i => Placed("Posicao" + i, livroELivro.gameObject).transform).ToArray();
        livroELivro.Livros = Books(livroELivro.gameObject, 4).ToArray();
        Page<G_ACarta_Pg2>("A_Carta", "GerenciadorACarta2", 2, "Velho", "Menina");
        Page<G_EPrecisoLer_Pg2>("E_Preciso_Ler", "GerenciadorEPrecisoLer2", 2, "Professora", "Menina");

        var livrem = Page<GerenciadorLivremOsLivros>("Livrem_Os_Livros", "GerenciadorLivremOsLivros9", 0);
        livrem.livros = Books(Placed("Livro", livrem.gameObject, "Livro"), 3);
        var quero = Page<GerenciadorQueroSerUmLivro>("Quero_Ser_Um", "GerenciadorQueroSerUmLivroCapa", 0);
        quero.estante = Animated(Placed("Estante", quero.gameObject, "Estante"), "move");
        quero.auraParticle = Particles("auraParticle", quero.gameObject);
        var transforma = Page<GerenciadorTransforma>("Transforma", "GerenciadorTransformaCapa", 0);
        transforma.arvore = Animated(Placed("Arvore", transforma.gameObject, "Arvore"), "crescendo");
        transforma.leafParticle = Particles("leafParticle", transforma.gameObject);
        transforma.grow = Particles("grow", transforma.gameObject);
        var casa = Page<GerenciadorACasaCapa>("A_CASA", "GerenciadorACasaDoMeuAmigoCapa", 0);
        casa.escola = Animated(Placed("Escola", casa.gameObject, "BotaoACasa"), "full");
        casa.escolaParticle = Particles("escolaParticle", casa.gameObject);

        var word = new GameObject("Word");
        word.AddComponent<MeshRenderer>();
        word.AddComponent<MeshFilter>();
        Obj("Text", word);
        BehaviourComponentFactory.Instance.AddWordBehaviour(word);
        word.AddComponent<TurnOffWordBehaviour>();

        var mask = new GameObject("MaskOut");
        mask.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "a" }, new Material { name = "b" } };
        BehaviourComponentFactory.Instance.AddMaskOutBehaviour(mask).maskMaterial = new Material { name = "maskMaterial" };
    }

    /// <summary>An image target named after its trackable, with the page manager under it tagged as
    /// DefaultTrackableEventHandler looks it up, and what every page has: Pagina, BotaoInicial,
    /// the objects that rise, and characters (a parent with Animacao over a collider).</summary>
    static T Page<T>(string trackable, string tag, int objects, params string[] characters) where T : MonoBehaviour
    {
        // The target is a root at the origin, and the manager under it keeps localPosition zero.
        // So for everything Placed under the manager, the world position equals the grid position.
        var target = new GameObject(trackable);
        target.AddComponent<MeshRenderer>();
        target.AddComponent<MeshFilter>();
        BehaviourComponentFactory.Instance.AddImageTargetBehaviour(target).TrackableName = trackable;
        target.AddComponent<DefaultTrackableEventHandler>();
        BehaviourComponentFactory.Instance.AddTurnOffBehaviour(target);

        // The object is named after the manager's type, so paths read like
        // Arca_Dos_livros/G_AArca_Pg1/Arca.
        var go = new GameObject(typeof(T).Name) { tag = tag };
        go.transform.parent = target.transform;
        var manager = go.AddComponent<T>();
        Set(manager, "Pagina", Animated(Placed("Pagina", go), "Start_Grow"));
        Set(manager, "BotaoInicial", Placed("BotaoInicial", go, "Botao"));
        // With 0, the field is left untouched, so the manager keeps its own initial value rather
        // than getting an empty array.
        if (objects > 0)
            Set(manager, "ObjetosDaPagina", Enumerable.Range(1, objects).Select(i => Animated(Placed("Objeto" + i, go), "Levanta")).ToArray());
        foreach (var character in characters)
            Obj("Colisor", Animated(Placed(character, go), "Animacao"), "Personagem");
        return manager;
    }

    /// <summary>
    /// Type.GetField returns null for a name with no public field, so a misspelt or non-public
    /// field ends in a NullReferenceException here.
    /// </summary>
    static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }

    /// <summary>An object with a mesh under parent; a tagged one also gets a collider.</summary>
    static GameObject Obj(string name, GameObject parent, string tag = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.AddComponent<MeshRenderer>();
        // Only tagged objects get a collider, so only they can be hit by Physics.Raycast and
        // receive OnMouseDown from a tap.
        if (tag != null)
        {
            go.tag = tag;
            go.AddComponent<BoxCollider>();
        }
        return go;
    }

    /// <summary>An object at the next free cell of the screen (its parent sits at the origin).</summary>
    static GameObject Placed(string name, GameObject parent, string tag = null)
    {
        var go = Obj(name, parent, tag);
        // The grid has sixteen columns 40 units apart starting at x -380, and rows 40 apart
        // starting at y -220. For example, cell 0 lands at (-380, -220) and cell 17 at (-340,
        // -180). The unit colliders are far apart, so a tap at a cell's point can only hit
        // colliders in that cell.
        go.transform.localPosition = new Vector3(-380f + 40f * (cell % 16), -220f + 40f * (cell / 16), 0f);
        cell++;
        return go;
    }

    static GameObject Animated(GameObject go, string clip)
    {
        // The state is registered under the clip's own name, so Play of that name on this object
        // finds it.
        go.AddComponent<Animation>().AddClip(new AnimationClip { name = clip }, clip);
        return go;
    }

    static ParticleSystem Particles(string name, GameObject parent, bool placed = true)
    {
        return (placed ? Placed(name, parent) : Obj(name, parent)).AddComponent<ParticleSystem>();
    }

    /// <summary>Hidden books with a rigidbody, at their parent's place.</summary>
    static List<GameObject> Books(GameObject parent, int count)
    {
        // The books are untagged, so they have no collider. With localPosition zero, they sit at
        // their parent's place, returned in the order livro1 to livroN.
        var books = Enumerable.Range(1, count).Select(i => Obj("livro" + i, parent)).ToList();
        foreach (var book in books)
        {
            book.AddComponent<Rigidbody>();
            book.SetActive(false);
        }
        return books;
    }
}
