// Stand-in for Unity's engine: the built-in components and static services that the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Component
    {
    }

    /// <summary>
    /// Each frame the engine moves the object by velocity × deltaTime.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public string sortingLayerName = "Default";
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
    }

    public static class LayerMask
    {
        /// <summary>
        /// The layer's index in the project's layer list, or -1 for a name that isn't there.
        /// </summary>
        public static int NameToLayer(string layerName) => Engine.layers.IndexOf(layerName);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// An integer from min up to but not including max.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);

        public static float value => (float)random.NextDouble();
    }

    public static class Application
    {
        /// <summary>
        /// Raised by Quit; the start ends the running game on it.
        /// </summary>
        public static event System.Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public enum KeyCode
    {
        W,
        A,
        S,
        D,
    }

    public static class Input
    {
        /// <summary>
        /// Whether the start holds the key down.
        /// </summary>
        public static bool GetKey(KeyCode key) => Engine.heldKeys.Contains(key);
    }
}
