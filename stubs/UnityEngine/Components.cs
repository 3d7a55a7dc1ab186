// Stand-in for Unity 4's components (UnityEngine.dll): camera, animation, audio source, particle
// system, rigidbody, box collider and renderers, plainly: states that advance and stop, clips that
// play silently, impulses kept as velocities. Members marked "own" are the stand-in's, for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>One pixel is one world unit; the screen's centre is the camera's x/y; rays go along +z.</summary>
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var c = transform.position;
            return new Ray(new Vector3(c.x + position.x - Screen.width / 2f, c.y + position.y - Screen.height / 2f, c.z), Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(position.x - c.x + Screen.width / 2f, position.y - c.y + Screen.height / 2f, position.z - c.z);
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length = 1f; // own setter
    }

    public sealed class AnimationState
    {
        public string name;
        public float time;
        public float speed = 1f;
        public float length;
        internal bool playing;
    }

    /// <summary>A state plays from its time at its speed (speed 0 holds the frame and still counts as
    /// playing) and stops, rewound, at its length; queued clips play when nothing else does.</summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        readonly Queue<string> queued = new Queue<string>();

        public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
        public bool isPlaying { get { return states.Any(s => s.playing); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.Add(new AnimationState { name = newName, length = clip.length });
        }

        public bool IsPlaying(string name) { var s = this[name]; return s != null && s.playing; }

        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null) return false;
            foreach (var s in states) s.playing = false;
            state.playing = true;
            return true;
        }

        public void PlayQueued(string animation)
        {
            if (isPlaying) queued.Enqueue(animation);
            else Play(animation);
        }

        public void CrossFadeQueued(string animation) { PlayQueued(animation); }

        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

        internal override void Tick(float deltaTime)
        {
            foreach (var s in states.Where(s => s.playing))
            {
                s.time += deltaTime * s.speed;
                if (s.time >= s.length) { s.playing = false; s.time = 0f; }
            }
            if (!isPlaying && queued.Count > 0)
            {
                var next = this[queued.Dequeue()];
                next.time = 0f;
                next.playing = true;
            }
        }
    }

    public sealed class AudioClip : Object
    {
        public float length = 1f; // own setter
    }

    /// <summary>Plays silently: Play with no clip plays nothing, Pause then Play resumes, a clip
    /// that does not loop stops at its length.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public float time;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; } // own

        public void Play()
        {
            if (clip == null) return;
            if (!isPaused) time = 0f;
            isPaused = false;
            isPlaying = true;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPlaying = isPaused = false;
            time = 0f;
        }

        internal override void Tick(float deltaTime)
        {
            if (!isPlaying) return;
            time += deltaTime;
            if (!loop && time >= clip.length) Stop();
        }
    }

    /// <summary>Play starts a burst from its start; a system that does not loop stops after its duration.</summary>
    public sealed class ParticleSystem : Component
    {
        public bool loop;
        public float duration = 1f; // own setter
        float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0f;
            isPlaying = true;
        }

        public void Stop(bool withChildren)
        {
            foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) p.isPlaying = false;
        }

        internal override void Tick(float deltaTime)
        {
            if (!isPlaying) return;
            time += deltaTime;
            if (!loop && time >= duration) isPlaying = false;
        }
    }

    public enum ForceMode { Force, Impulse }

    /// <summary>Forces change the velocity (a Force acts for one 0.02 s step); nothing moves the body.</summary>
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force * ((mode == ForceMode.Impulse ? 1f : 0.02f) / mass);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>A unit cube at the object's position under its localScale.</summary>
    public sealed class BoxCollider : Collider
    {
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider on an active object that the ray crosses.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue, distance;
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && Crosses(origin, direction, c.transform.position, c.transform.localScale, out distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit(c);
                }
            return hitInfo.collider != null;
        }

        static bool Crosses(Vector3 origin, Vector3 direction, Vector3 centre, Vector3 size, out float distance)
        {
            float near = 0f, far = float.MaxValue;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float low = centre[i] - Math.Abs(size[i]) / 2f, high = centre[i] + Math.Abs(size[i]) / 2f;
                if (direction[i] == 0f)
                {
                    if (origin[i] < low || origin[i] > high) return false;
                    continue;
                }
                float a = (low - origin[i]) / direction[i], b = (high - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
                if (near > far) return false;
            }
            distance = near;
            return true;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = { new Material() };
        public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
        public Material[] materials { get { return sharedMaterials; } }
        public Material material { get { return sharedMaterials[0]; } }

        /// <summary>A unit cube at the object's position under its localScale: its centre is that position.</summary>
        public Bounds bounds { get { return new Bounds(transform.position); } }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class MeshFilter : Component
    {
    }

    public sealed class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }
}
