using System;
using System.IO;

namespace TH.Tests
{
    /// <summary>
    /// The repository's data folder, as the player loads it.
    /// </summary>
    public static class TestData
    {
        public static string Dir()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "data", "GameDataList.unity3d")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return Path.Combine(dir, "data");
        }

        /// <summary>The text of table NAME in bundle NAME.unity3d.</summary>
        public static string Table(string name)
        {
            return File.ReadAllText(Path.Combine(Dir(), name + ".unity3d", name + ".txt"));
        }
    }
}
