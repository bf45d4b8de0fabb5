// Stand-in for the Unity engine: textures, text assets, bundles, resources, application and time.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        private int mWidth;
        private int mHeight;

        public virtual int width { get { return mWidth; } set { mWidth = value; } }
        public virtual int height { get { return mHeight; } set { mHeight = value; } }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class TextAsset : Object
    {
        private readonly string mText;

        public TextAsset(string text)
        {
            mText = text;
        }

        public string text { get { return mText; } }
    }

    public sealed class AssetBundle : Object
    {
        public Object Load(string name, Type type)
        {
            return null;
        }
    }

    public class AsyncOperation
    {
    }

    public sealed class Resources
    {
        public static Object Load(string path)
        {
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public sealed class Application
    {
        private static RuntimePlatform sPlatform = RuntimePlatform.WindowsPlayer;

        /// <summary>A setting of the player; a standalone player by default.</summary>
        public static RuntimePlatform platform { get { return sPlatform; } set { sPlatform = value; } }

        public static string loadedLevelName { get; private set; }

        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return false;
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    public sealed class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
