// Stand-in for the Unity engine: WWW downloads of asset bundles, and the asset files of bundles and
// Resources folders (a .txt is a TextAsset, a .prefab lists node paths, a .png is a blank image
// whose IHDR gives its size, an .ogg is an empty AudioClip).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Opens a bundle folder from a path or file:// URL. The download finishes at the first frame
    /// after the request: until then isDone is false and progress 0, afterwards isDone is true,
    /// progress 1, and either assetBundle or error is set.
    /// </summary>
    public sealed class WWW
    {
        private readonly string mPath;
        private readonly int mFrame;
        private AssetBundle mAssetBundle;

        public WWW(string url)
        {
            mPath = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            mFrame = Time.sFrame;
        }

        public bool isDone { get { return Time.sFrame > mFrame; } }

        public float progress { get { return isDone ? 1f : 0f; } }

        public string error
        {
            get
            {
                if (!isDone || Directory.Exists(mPath))
                {
                    return null;
                }
                return "Couldn't open file " + mPath;
            }
        }

        /// <summary>Loads the bundle on first use once done; the same bundle afterwards.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (mAssetBundle == null && isDone && error == null)
                {
                    mAssetBundle = new AssetBundle(mPath);
                }
                return mAssetBundle;
            }
        }
    }

    internal static class AssetFiles
    {
        private static readonly string[] Extensions = { ".txt", ".prefab", ".png", ".ogg" };
        private static readonly Type[] Types = { typeof(TextAsset), typeof(GameObject), typeof(Texture2D), typeof(AudioClip) };

        /// <summary>
        /// The first file <c>folder/name.ext</c> whose asset type fits <paramref name="type"/>,
        /// kept in <paramref name="cache"/> so a second load returns the same object.
        /// </summary>
        internal static Object Load(string folder, string name, Type type, Dictionary<string, Object> cache)
        {
            for (int i = 0; i < Extensions.Length; ++i)
            {
                string path = Path.Combine(folder, name + Extensions[i]);
                if (!type.IsAssignableFrom(Types[i]) || !File.Exists(path))
                {
                    continue;
                }
                Object asset;
                if (!cache.TryGetValue(path, out asset) || asset == null)
                {
                    asset = Read(path, Types[i]);
                    asset.name = Path.GetFileName(name);
                    cache[path] = asset;
                }
                return asset;
            }
            return null;
        }

        private static Object Read(string path, Type type)
        {
            if (type == typeof(TextAsset))
            {
                return new TextAsset(File.ReadAllText(path, Encoding.UTF8));
            }
            if (type == typeof(GameObject))
            {
                GameObject root = new GameObject(Path.GetFileNameWithoutExtension(path));
                // The blank mesh of the placeholder: one renderer on the root.
                root.AddComponent<Renderer>();
                foreach (string line in File.ReadAllLines(path))
                {
                    Transform parent = root.transform;
                    foreach (string part in line.Trim().Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Transform child = parent.Find(part);
                        if (child == null)
                        {
                            child = new GameObject(part).transform;
                            child.parent = parent;
                        }
                        parent = child;
                    }
                }
                return root;
            }
            if (type == typeof(Texture2D))
            {
                byte[] png = File.ReadAllBytes(path);
                return new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
            }
            return new AudioClip();
        }

        private static int BigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }
    }
}
