using System;
using System.IO;
using ControlFreak2;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// A fresh data folder and a fresh start of the game state, as a first run of the game; and
    /// what the player and Unity do to the objects of a scene.
    /// </summary>
    internal static class TestWorld
    {
        public static void FreshData()
        {
            Environment.SetEnvironmentVariable("XQ_DATA_DIR", Path.Combine(Path.GetTempPath(), "xq-tests-" + Guid.NewGuid().ToString("N")));
            // Affixes, merchant stock, names and potion picks roll this: seeded, every run rolls alike.
            XQGameContext.Rnd = new System.Random(7);
            Restart();
        }

        /// <summary>The program started again on the same data folder.</summary>
        public static void Restart()
        {
            FrameLoop.Reset();
            XQContext.ScenesStack.Clear();
            XQContext.IsInitialized = false;
            XQContext.Initialize();
        }

        /// <summary>A new object under parent (a prefab's part), with these components.</summary>
        public static GameObject Child(Transform parent, string name, params Type[] components)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            foreach (Type component in components)
            {
                go.AddComponent(component);
            }
            return go;
        }

        /// <summary>A rig button pressed for one frame, as the touch controls press it.</summary>
        public static void Press(string button)
        {
            CF2Input.SetButton(button, true);
            FrameLoop.Step();
            CF2Input.SetButton(button, false);
        }

        /// <summary>Unity's trigger message, as Unity sends it when collider enters receiver's trigger.</summary>
        public static void Enter(Component receiver, Collider collider)
        {
            foreach (MonoBehaviour behaviour in receiver.GetComponents<MonoBehaviour>())
            {
                for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    var message = type.GetMethod("OnTriggerEnter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                    if (message != null)
                    {
                        message.Invoke(behaviour, new object[] { collider });
                        break;
                    }
                }
            }
        }
    }
}
