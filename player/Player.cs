// The start: does the host's part of Unity and Vuforia for the project. It loads the splash scene
// (Unity's scene 0), then plays a session, one command a line, from the file named as the
// argument or from standard input:
//   wait S        frames of 1/30 s for S seconds
//   find NAME     the camera starts seeing trackable NAME (one frame)
//   lose NAME     the camera stops seeing it (one frame)
//   tap PATH      a one-finger tap on the screen point of the object at PATH (one frame)
//   tap X Y       a tap at a screen point, y from the bottom (one frame)
//   back          the Android back key (one frame)
//   show PATH     the object's state and its components'
//   # ...         a comment
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
    public static int Main(string[] args)
    {
        Start();
        var session = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        for (var line = session.ReadLine(); line != null && Run(line); line = session.ReadLine()) { }
        return 0;
    }

    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.quitRequested = false;
        CameraDevice.Instance.inView.Clear();
        Scenes.Register();
        Engine.Load(Scenes.Splash);
    }

    /// <summary>Runs one session line; false once the application has quit.</summary>
    public static bool Run(string line)
    {
        var words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        Console.WriteLine("[{0:0.00}] {1}", Time.time, string.Join(" ", words));
        switch (words[0])
        {
            case "wait":
                for (int i = (int)Math.Round(float.Parse(words[1]) * 30f); i > 0 && !Application.quitRequested; i--) Engine.Frame();
                break;
            case "find":
                CameraDevice.Instance.inView.Add(words[1]);
                Engine.Frame();
                break;
            case "lose":
                CameraDevice.Instance.inView.Remove(words[1]);
                Engine.Frame();
                break;
            case "tap":
                var point = words.Length > 2 ? new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f)
                    : Camera.main.WorldToScreenPoint(Find(words[1]).transform.position);
                Input.Tap(new Vector2(point.x, point.y));
                Engine.Frame();
                break;
            case "back":
                Input.ReleaseKey(KeyCode.Escape);
                Engine.Frame();
                break;
            case "show":
                Console.WriteLine(Show(Find(words[1])));
                break;
            default:
                throw new FormatException("unknown command: " + line);
        }
        if (Application.quitRequested) Console.WriteLine("Application.Quit: the app closes");
        return !Application.quitRequested;
    }

    static GameObject Find(string path)
    {
        var go = GameObject.Find(path);
        if (go == null) throw new ArgumentException("no object at " + path);
        return go;
    }

    static string Show(GameObject go)
    {
        return string.Format("{0}: {1} at {2} scale {3}", go.name, go.activeSelf ? "active" : "inactive",
            go.transform.position, go.transform.localScale)
            + string.Concat(go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => "; " + Describe(c)));
    }

    static string Describe(Component c)
    {
        var type = c.GetType().Name;
        switch (c)
        {
            case Renderer renderer:
                return type + (renderer.enabled ? " on" : " off") + " offset " + renderer.sharedMaterial.mainTextureOffset;
            case Collider collider:
                return type + (collider.enabled ? " on" : " off");
            case Animation animation:
                return type + string.Concat(animation.Cast<AnimationState>().Select(s => string.Format(" {0} {1} time {2:0.00} speed {3}",
                    s.name, animation.IsPlaying(s.name) ? "playing" : "stopped", s.time, s.speed)));
            case ParticleSystem particles:
                return type + (particles.isPlaying ? " playing" : " stopped");
            case AudioSource audio:
                return type + " " + (audio.clip == null ? "no clip" : audio.clip.name) + (audio.isPlaying ? " playing" : audio.isPaused ? " paused" : " stopped");
            case Rigidbody body:
                return type + " velocity " + body.velocity;
            case Behaviour behaviour when !behaviour.enabled:
                return type + " off";
            default:
                return type;
        }
    }
}
