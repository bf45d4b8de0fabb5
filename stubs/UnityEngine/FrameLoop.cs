// Stand-in for the Unity engine: the frame loop that the player and tests drive. It calls the
// Unity messages of every live MonoBehaviour by reflection, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();

        internal static void Register(MonoBehaviour behaviour)
        {
            sBehaviours.Add(behaviour);
            Send(behaviour, "Awake");
        }

        /// <summary>Runs one frame: Start once, then Update, LateUpdate and OnGUI.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            GUI.BeginFrame();
            foreach (MonoBehaviour b in Live())
            {
                if (!b.mStarted)
                {
                    b.mStarted = true;
                    Send(b, "Start");
                }
            }
            foreach (string message in new string[] { "Update", "LateUpdate", "OnGUI" })
            {
                foreach (MonoBehaviour b in Live())
                {
                    Send(b, message);
                }
            }
        }

        /// <summary>Ends the run: OnApplicationQuit on every live behaviour, which are then dropped.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Live())
            {
                Send(b, "OnApplicationQuit");
            }
            sBehaviours.Clear();
        }

        private static List<MonoBehaviour> Live()
        {
            sBehaviours.RemoveAll(delegate(MonoBehaviour b) { return b == null; });
            return sBehaviours.FindAll(delegate(MonoBehaviour b) { return b.enabled; });
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            if (behaviour == null)
            {
                return;
            }
            for (Type t = behaviour.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(behaviour, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }
}
