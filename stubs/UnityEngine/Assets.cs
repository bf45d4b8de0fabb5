// Stand-in for the Unity engine: textures, text assets, bundles, resources, application and time.
using System;
using System.Collections.Generic;
using System.IO;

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

    /// <summary>
    /// A bundle is a folder <c>Name.unity3d</c>; an asset is the file <c>name.ext</c> in it, the
    /// extension chosen by the type asked for. A bundle stays loaded until Unload.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        private static readonly List<AssetBundle> sLoaded = new List<AssetBundle>();

        private readonly string mFolder;
        private readonly Dictionary<string, Object> mAssets = new Dictionary<string, Object>();

        internal AssetBundle(string folder)
        {
            mFolder = folder;
            sLoaded.Add(this);
        }

        /// <summary>The asset of that name and type, the same object on every call; null when absent.</summary>
        public Object Load(string name, Type type)
        {
            return AssetFiles.Load(mFolder, name, type, mAssets);
        }

        /// <summary>With true, the assets loaded from the bundle are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            sLoaded.Remove(this);
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in mAssets.Values)
                {
                    Destroy(asset);
                }
            }
            mAssets.Clear();
        }

        internal static bool HasScene(string name)
        {
            foreach (AssetBundle bundle in sLoaded)
            {
                if (File.Exists(Path.Combine(bundle.mFolder, name + ".unity")))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class AsyncOperation
    {
    }

    public sealed class Resources
    {
        private static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();

        /// <summary>The asset at <c>dataPath/Resources/path.ext</c>, whatever its type; null when absent.</summary>
        public static Object Load(string path)
        {
            return AssetFiles.Load(Path.Combine(Application.dataPath, "Resources"), path, typeof(Object), sAssets);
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
        private static string sDataPath = "data";
        private static string sAbsoluteURL = "";

        /// <summary>A setting of the player; a standalone player by default.</summary>
        public static RuntimePlatform platform { get { return sPlatform; } set { sPlatform = value; } }

        /// <summary>A setting of the player: the folder holding the bundles and Resources.</summary>
        public static string dataPath { get { return sDataPath; } set { sDataPath = value; } }

        /// <summary>A setting of the player: the web page URL, launch arguments in its query string.</summary>
        public static string absoluteURL { get { return sAbsoluteURL; } set { sAbsoluteURL = value; } }

        public static string loadedLevelName { get; private set; }

        /// <summary>True when a loaded bundle holds the scene file <c>levelName.unity</c>.</summary>
        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return AssetBundle.HasScene(levelName);
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    public sealed class Time
    {
        private static float sDeltaTime;

        /// <summary>The frame loop sets this once per frame, which also counts the frame.</summary>
        public static float deltaTime
        {
            get { return sDeltaTime; }
            internal set { sDeltaTime = value; sFrame++; time += value; }
        }

        internal static int sFrame;

        /// <summary>Seconds since the start: the sum of the frames' deltaTime.</summary>
        public static float time { get; private set; }
    }
}
