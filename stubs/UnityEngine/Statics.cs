// Stand-in for Unity 4's static services (UnityEngine.dll): input, time, random, log, application,
// screen and immediate-mode GUI. Members marked "own" are the stand-in's: the host sets the input
// for one frame, and tests may change the platform.
using System;

namespace UnityEngine
{
    public enum TouchPhase { Began }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        static bool mouseDown;
        static KeyCode keyUp;

        public static int touchCount { get; private set; }
        public static Vector3 mousePosition { get; private set; }

        public static Touch GetTouch(int index) { return new Touch { phase = TouchPhase.Began }; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyUp(KeyCode key) { return key == keyUp; }

        /// <summary>Own: a one-finger tap (touch Began, mouse down) at a screen point for the next frame.</summary>
        public static void Tap(Vector2 point)
        {
            touchCount = 1;
            mouseDown = true;
            mousePosition = new Vector3(point.x, point.y, 0f);
        }

        /// <summary>Own: a key released in the next frame.</summary>
        public static void ReleaseKey(KeyCode key) { keyUp = key; }

        internal static void Clear()
        {
            touchCount = 0;
            mouseDown = false;
            keyUp = KeyCode.None;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random(1);

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public static class Application
    {
        /// <summary>The app's device; the setter is own.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; }
        public static bool quitRequested; // own

        public static void Quit() { quitRequested = true; }

        /// <summary>The level is loaded at the end of the frame, by the builder the host registered.</summary>
        public static void LoadLevel(string name) { Engine.pending = name; }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public sealed class GUIStyle
    {
        public static GUIStyle none { get; } = new GUIStyle();
    }

    public static class GUI
    {
        /// <summary>True when the mouse went down in this frame inside the rect (GUI y counts from the top).</summary>
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}
