// Plain stand-in for the Unity engine, not Unity's own code: input, time, quitting and logging,
// driven by the frame step in Escena.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, W, S, LeftArrow, RightArrow, UpArrow, DownArrow, Escape
    }

    /// <summary>
    /// The keys held in this frame and in the one before it.
    /// </summary>
    public static class Input
    {
        static HashSet<KeyCode> ahora = new HashSet<KeyCode>();
        static HashSet<KeyCode> antes = new HashSet<KeyCode>();

        internal static void Tomar(params KeyCode[] teclas)
        {
            antes = ahora;
            ahora = new HashSet<KeyCode>(teclas);
        }

        public static bool anyKey { get { return ahora.Count > 0; } }

        public static bool GetKey(KeyCode key)
        {
            return ahora.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return ahora.Contains(key) && !antes.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Application
    {
        /// <summary>
        /// Set once Quit is called; the start ends the run on it.
        /// </summary>
        public static bool cerrada;

        public static void Quit()
        {
            cerrada = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
