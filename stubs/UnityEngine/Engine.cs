// Stand-in for Unity's engine: the frame loop, the loaded scene and the build list, which the start drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Every GameObject of the loaded scene.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The build list: scene name to the code that builds the scene.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The project's layers; a layer's number is its index here.</summary>
        public static readonly List<string> layers = new List<string>();
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static string sceneName;
        internal static string pendingScene;

        /// <summary>
        /// Drops the loaded scene's objects and builds the named scene at once.
        /// </summary>
        public static void Load(string scene)
        {
            foreach (var obj in objects.ToArray())
            {
                Object.Destroy(obj);
            }
            sceneName = scene;
            scenes[scene]();
        }

        /// <summary>
        /// One frame: Start once, then Update, on each MonoBehaviour active in the hierarchy; then the bodies move
        /// and a scene load asked for during the frame is carried out.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (!behaviour || !behaviour.gameObject.activeInHierarchy) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                body.transform.position += new Vector3(body.velocity.x * deltaTime, body.velocity.y * deltaTime, 0);
            }
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        private static void Call(MonoBehaviour behaviour, string methodName)
        {
            behaviour.GetType().GetMethod(methodName, Flags, Type.EmptyTypes)?.Invoke(behaviour, null);
        }
    }
}
