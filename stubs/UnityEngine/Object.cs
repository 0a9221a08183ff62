// Stand-in for the Unity engine, which cannot run here: scene objects and components, holding only
// the members that src/ calls.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// No scene is ever unloaded here, so every object already outlives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    /// <summary>
    /// A scene object that holds components.
    /// </summary>
    public class GameObject : Object
    {
        public string name;

        public GameObject(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Makes the component, ties it to this object and runs its Awake, as the engine does; from
        /// then on each frame calls its Update.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            EngineLoop.Add(component);
            return component;
        }
    }

    /// <summary>
    /// Base of the scripts that the engine drives.
    /// </summary>
    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// Runs the routine at once up to its first yield; the frame loop resumes it from there.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.StartCoroutine(routine);
        }
    }
}
