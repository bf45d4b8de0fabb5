/*
 * Base for tests that run the whole game: each test object puts a Game component on a fresh
 * GameObject, and the helpers run frames and read the open GUI entities. The constructor points
 * data at TestData.Dir() and clears GUI entities an earlier test left; Dispose leaves the stage,
 * destroys the object, disconnects, and restores platform, URL and server data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TH.Tests
{
    /// <summary>
    /// The game as the player runs it: the Game behaviour on a new GameObject, driven by the
    /// stand-in's frame loop, on the repository's data.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        private readonly GameObject mGame = new GameObject("Game");

        protected GameTest()
        {
            Application.dataPath = TestData.Dir();
            Application.platform = RuntimePlatform.WindowsPlayer;
            GUISystem.Instance.RemoveEntity<GUIEntity>();
            mGame.AddComponent<Game>();
        }

        public virtual void Dispose()
        {
            Game.Instance.GetStage().Leave();
            UnityEngine.Object.Destroy(mGame);
            GUISystem.Instance.RemoveEntity<GUIEntity>();
            NetworkManager.Instance.Disconnect();
            Application.platform = RuntimePlatform.WindowsPlayer;
            Application.absoluteURL = "";
            // Puts the server table back to the test data's.
            ServerDataManager.Instance.Load(TestData.Table("ServerInfo"));
        }

        /// <summary>
        /// Each frame advances 1/30 s.
        /// </summary>
        protected static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                FrameLoop.RunFrame(1f / 30f);
            }
        }

        protected static List<string> Open()
        {
            return GUISystem.Instance.GetEntities().ConvertAll(delegate(GUIEntity e) { return e.GetType().Name; });
        }

        protected static T Get<T>() where T : GUIEntity
        {
            return GUISystem.Instance.GetEntity<T>();
        }
    }
}
