// Stand-in for the Unity engine, which cannot run here: the frame loop that the host drives, with
// coroutines, their yield instructions and keyboard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// The host's entry to the engine: it presses keys and runs frames. Each frame calls Update on
    /// the live components, then resumes every coroutine whose yield instruction is done.
    /// </summary>
    public static class EngineLoop
    {
        private static readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();
        private static readonly List<IEnumerator> _coroutines = new List<IEnumerator>();
        private static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// The key reads as down during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            _pressed.Add(key);
        }

        /// <summary>
        /// Runs at least one frame, then more until no coroutine is left or maxSeconds have passed.
        /// </summary>
        public static void RunFrames(float maxSeconds)
        {
            var deadline = DateTime.UtcNow.AddSeconds(maxSeconds);
            do
            {
                _keysDown = new HashSet<KeyCode>(_pressed);
                _pressed.Clear();
                foreach (var component in _components.ToArray())
                {
                    SendMessage(component, "Update");
                }
                _keysDown.Clear();
                foreach (var routine in _coroutines.ToArray())
                {
                    if (!(routine.Current is YieldInstruction instruction && instruction.KeepWaiting))
                    {
                        Step(routine);
                    }
                }
                Thread.Sleep(10);
            } while (_coroutines.Count > 0 && DateTime.UtcNow < deadline);
        }

        internal static bool IsKeyDown(KeyCode key)
        {
            return _keysDown.Contains(key);
        }

        internal static void Add(MonoBehaviour component)
        {
            SendMessage(component, "Awake");
            _components.Add(component);
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            _coroutines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// A routine that ends or throws is dropped; what it threw is logged, as the engine does.
        /// </summary>
        private static void Step(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception error)
            {
                Debug.LogError(error);
            }
            _coroutines.Remove(routine);
        }

        /// <summary>
        /// Calls the component's own message method, private or not, if it has one.
        /// </summary>
        private static void SendMessage(MonoBehaviour component, string message)
        {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException error)
            {
                Debug.LogError(error.InnerException);
            }
        }
    }

    /// <summary>
    /// What a coroutine may yield to wait before it is resumed.
    /// </summary>
    public abstract class YieldInstruction
    {
        internal abstract bool KeepWaiting { get; }
    }

    /// <summary>
    /// Waits in real time from the moment it is made.
    /// </summary>
    public class WaitForSeconds : YieldInstruction
    {
        private readonly DateTime _until;

        public WaitForSeconds(float seconds)
        {
            _until = DateTime.UtcNow.AddSeconds(seconds);
        }

        internal override bool KeepWaiting => DateTime.UtcNow < _until;
    }

    /// <summary>
    /// Waits until the background work it stands for has finished.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        private readonly Task _task;

        internal AsyncOperation(Task task)
        {
            _task = task;
        }

        internal override bool KeepWaiting => !_task.IsCompleted;
    }

    public enum KeyCode
    {
        A = 97,
        B = 98
    }

    public static class Input
    {
        /// <summary>
        /// True during the one frame after the host pressed the key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineLoop.IsKeyDown(key);
        }
    }
}
