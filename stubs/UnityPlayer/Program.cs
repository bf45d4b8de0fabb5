// Stand-in for the Unity player: it does the host's part. It adds the game's start behaviour to a
// new GameObject, runs frames at 1/30 s in real time, and prints a line whenever what is on
// screen changes.
using System;
using System.Collections.Generic;
using System.Threading;
using TH;
using UnityEngine;

namespace UnityPlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int frames = -1;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                {
                    Application.dataPath = args[i + 1];
                }
                else if (args[i] == "--webplayer")
                {
                    Application.platform = RuntimePlatform.WindowsWebPlayer;
                    Application.absoluteURL = args[i + 1];
                }
                else if (args[i] == "--frames")
                {
                    frames = int.Parse(args[i + 1]);
                }
                else
                {
                    Console.Error.WriteLine("usage: UnityPlayer [--data DIR] [--webplayer URL] [--frames N]");
                    return 2;
                }
            }

            bool quit = false;
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                quit = true;
            };

            new GameObject("Game").AddComponent<Game>();
            string shown = null;
            for (int frame = 0; !quit && frame != frames; frame++)
            {
                // Each frame gets a fixed 1/30 s step whatever time actually passed, unlike Unity,
                // where the frame time is measured.
                FrameLoop.RunFrame(1f / 30f);
                string screen = DescribeScreen();
                if (screen != shown)
                {
                    Console.WriteLine(screen);
                    shown = screen;
                }
                Thread.Sleep(1000 / 30);
            }
            FrameLoop.Quit();
            return 0;
        }

        /// <summary>
        /// The loaded level, the open GUI entities, the loading progress and a login message.
        /// </summary>
        private static string DescribeScreen()
        {
            List<string> parts = new List<string>();
            parts.Add("level: " + (Application.loadedLevelName ?? "-"));
            List<string> names = new List<string>();
            foreach (GUIEntity entity in GUISystem.Instance.GetEntities())
            {
                names.Add(entity.GetType().Name);
            }
            parts.Add("entities: " + string.Join(" ", names.ToArray()));
            GUIEntityLoading loading = GUISystem.Instance.GetEntity<GUIEntityLoading>();
            if (loading != null)
            {
                parts.Add("loading: " + (int)Math.Round(loading.GetProgress() * 100) + "%");
            }
            GUIEntityLogin login = GUISystem.Instance.GetEntity<GUIEntityLogin>();
            if (login != null && login.GetMessage() != null)
            {
                parts.Add("message: " + login.GetMessage());
            }
            return string.Join(" | ", parts.ToArray());
        }
    }
}
