/*
 * Checks resource loading, tab-separated data tables and the parsing of launch arguments, mostly
 * against data under TestData.Dir(). The constructor points Application.dataPath there and Dispose
 * restores the earlier value, so each test reads those bundles unless it points the path elsewhere
 * itself. Bundles are requested from a ResourceManager, finished by running a frame, and read back
 * as text assets whose contents feed the data managers' Load methods. The test that uses the
 * shared ResourceManager.Instance unloads what it loaded from it at the end.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace TH.Tests
{
    [Collection("Global")]
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the path, so Dispose can put it back.
        /// </summary>
        private readonly string mOldDataPath = Application.dataPath;

        public DataTests()
        {
            Application.dataPath = TestData.Dir();
        }

        public void Dispose()
        {
            Application.dataPath = mOldDataPath;
        }

        /// <summary>
        /// Loads the named asset as a TextAsset from the loader's data stream and returns its text;
        /// the cast throws if another type comes back, and a null stream or a null asset throws
        /// too.
        /// </summary>
        private static string Text(ResourceLoader loader, string name)
        {
            return ((TextAsset)loader.GetDataStream().Load(name, typeof(TextAsset))).text;
        }

        [Fact]
        public void ListenerFollowsOnlyTheLoadsBetweenBeginAndEndSources()
        {
            ResourceManager manager = ResourceManager.Instance;
            ResourceLoadingListener listener = new ResourceLoadingListener();
            // Only loads started between BeginSources and EndSources are followed; here that is
            // MapData.
            listener.BeginSources();
            ResourceLoader map = manager.Load("MapData.unity3d");
            listener.EndSources();

            // One 0.1 s frame lets the MapData load finish before the second bracket.
            FrameLoop.RunFrame(0.1f);
            listener.BeginSources();
            manager.Load("CompanySkill.unity3d");
            listener.EndSources();
            // The listener counts both brackets: MapData done, CompanySkill not yet, one of two is
            // 0.5.
            Assert.Equal(0.5f, listener.GetProgress());
            Assert.False(listener.IsCompleted());

            FrameLoop.RunFrame(0.1f);
            // Started outside any bracket, so the listener ignores it although it has not
            // finished.
            ResourceLoader outside = manager.Load("BlockedText.unity3d");
            Assert.False(outside.IsDone());
            Assert.True(listener.IsCompleted());
            // Loading a name already loaded returns the cached loader, not a new one.
            Assert.Same(map, manager.Load("MapData.unity3d"));

            // Unloads all three so the shared Instance no longer holds these bundles.
            manager.Unload("MapData.unity3d", true);
            manager.Unload("CompanySkill.unity3d", true);
            manager.Unload("BlockedText.unity3d", true);
        }

        [Fact]
        public void TableCellsAreReadByFieldType()
        {
            DataTable<QuestData> quests = new DataTable<QuestData>();
            // The header row names the fields; cells are tab-separated, rows end in CR LF and the
            // empty row is skipped. A condition cell splits conditions by ';', each condition's
            // parts by ':', and the last part's data list by ','.
            quests.Load("mKind\tmName\tmHidden\tmConditions\r\n5\tTen wins\ttrue\t20:1:10;21:2:3,4\r\n\r\n6\t\t0\t\r\n");
            QuestData quest = quests.Find(5);
            Assert.Equal("Ten wins", quest.mName);
            Assert.True(quest.mHidden);
            Assert.Equal(21u, quest.mConditions[1].mType);
            // Data is a fixed array of four; the two given values fill the front and the rest stay
            // 0.
            Assert.Equal(new uint[] { 3, 4, 0, 0 }, quest.mConditions[1].mData);
            // Only two conditions were given, so the third entry stays null.
            Assert.Null(quest.mConditions[2]);
            // An empty cell leaves a string field null rather than empty.
            Assert.Null(quests.Find(6).mName);

            TankDataManager tanks = new TankDataManager();
            // Rows here end in LF alone; the list 71,72 fills two slots of a three-slot array.
            tanks.LoadTankData("mKind\tmAmmo\n7\t71,72\n");
            Assert.Equal(new uint[] { 71, 72, 0 }, tanks.GetTankData(7).mAmmo);

            TextDataManager texts = new TextDataManager();
            texts.Load("mKind\tmText\n3547\tUnknown account.\n");
            // The kind column is matched against the TextKind value passed to GetText.
            Assert.Equal("Unknown account.", texts.GetText(TextKind.TEXT_ACCOUNT_AUTH_UNKNOWN_ACCOUNT));

            // A header naming a field the row type lacks makes Load throw FormatException.
            Assert.Throws<FormatException>(delegate { new DataTable<MapData>().Load("mKind\tmTypo\n1\tx\n"); });
        }

        [Fact]
        public void ModuleUpgradeIsFoundByTankGradeAndModuleGrade()
        {
            ModuleDataManager modules = new ModuleDataManager();
            // Rows are keyed by the pair of grades; sharing only the tank grade or only the module
            // grade does not select a row.
            modules.LoadUpgradeData("mTankGrade\tmModuleGrade\tmSilver\n1\t2\t100\n1\t3\t300\n2\t2\t200\n");
            Assert.Equal(100ul, modules.GetUpgradeData(1, 2).mSilver);
            Assert.Equal(300ul, modules.GetUpgradeData(1, 3).mSilver);
            Assert.Equal(200ul, modules.GetUpgradeData(2, 2).mSilver);
            // (2, 3) matches no row, so the lookup gives null rather than throwing.
            Assert.Null(modules.GetUpgradeData(2, 3));
        }

        [Fact]
        public void MissingBundlesAndAssetsGiveNull()
        {
            // A fresh directory under the temp path, unique per run, deleted in finally even when
            // an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "th-data-" + Guid.NewGuid());
            // Real.unity3d is a directory here, holding Real.txt, which loads as the asset Real.
            Directory.CreateDirectory(Path.Combine(dir, "sub", "Real.unity3d"));
            File.WriteAllText(Path.Combine(dir, "sub", "Real.unity3d", "Real.txt"), "text");
            Application.dataPath = dir;
            try
            {
                // A new manager rather than Instance, so the resource table read below affects
                // this test alone.
                ResourceManager manager = new ResourceManager();
                // Maps the name Listed.unity3d to the path sub/Real.unity3d; Real.unity3d is not
                // listed, and no directory of that name sits at the data root.
                manager.ReadResourceInfos("mName\tmPath\nListed.unity3d\tsub/Real.unity3d\n");
                ResourceLoader listed = manager.Load("Listed.unity3d");
                ResourceLoader unlisted = manager.Load("Real.unity3d");
                FrameLoop.RunFrame(0.1f);
                Assert.Equal("text", Text(listed, "Real"));
                // An asset name the bundle lacks, or the right name with the wrong type, gives
                // null.
                Assert.Null(listed.GetDataStream().Load("Other", typeof(TextAsset)));
                Assert.Null(listed.GetDataStream().Load("Real", typeof(GameObject)));
                // The unlisted load completes, but with no data stream.
                Assert.True(unlisted.IsDone());
                Assert.Null(unlisted.GetDataStream());

                // After the first sweep the listed loader is still held, as the same object.
                manager.UnloadUntouchedResources(true);
                Assert.Same(listed, manager.Retrieve("Listed.unity3d"));
                manager.UnloadUntouchedResources(true);
                Assert.NotNull(manager.Retrieve("Listed.unity3d"));
                Assert.Null(manager.Retrieve("Real.unity3d"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DataFolderTanksOfThreeNationsReferToTheirRows()
        {
            ResourceManager manager = new ResourceManager();
            TankDataManager tanks = new TankDataManager();
            TechDataManager techs = new TechDataManager();
            AmmoDataManager ammo = new AmmoDataManager();
            ExteriorDataManager exteriors = new ExteriorDataManager();
            BadgeDataManager badges = new BadgeDataManager();
            ModuleDataManager modules = new ModuleDataManager();
            ServerDataManager servers = new ServerDataManager();
            string[] names = { "TankData", "TankVisualData", "TechData", "AmmoData", "ExteriorData", "BadgeData", "ModuleUpgradeData", "ServerInfo" };
            // Each load method sits at the same index as its table name, so the two arrays must
            // stay in step.
            Action<string>[] loads = { tanks.LoadTankData, tanks.LoadTankVisualData, techs.Load, ammo.Load, exteriors.Load, badges.Load, modules.LoadUpgradeData, servers.Load };
            for (int i = 0; i < names.Length; ++i)
            {
                // All eight are requested before a single frame, which completes them together.
                manager.Load(names[i] + ".unity3d");
            }
            FrameLoop.RunFrame(0.1f);
            for (int i = 0; i < names.Length; ++i)
            {
                // The second Load returns the loader already requested; the asset named after the
                // table holds the table text.
                loads[i](Text(manager.Load(names[i] + ".unity3d"), names[i]));
            }
            Assert.Equal(9100, servers.GetServerData().mPort);

            int nations = 0;
            for (uint kind = 1; kind <= 3; ++kind)
            {
                TankData tank = tanks.GetTankData(kind);
                // Each tank's nation sets one bit; reaching 7 with three tanks means nations 0, 1
                // and 2 each appear once.
                nations |= 1 << techs.GetDataByTank(kind).mNation;
                Assert.All(tank.mAmmo, delegate(uint a) { Assert.NotNull(ammo.GetData(a)); });
                // Each tank's grade needs an upgrade row for module grade 2.
                Assert.NotNull(modules.GetUpgradeData(tank.mGrade, 2));
                ExteriorData exterior = exteriors.GetData(tanks.GetTankVisualData(kind).mDefaultExterior);
                BadgeData badge = badges.GetData(tanks.GetTankVisualData(kind).mDefaultBadge);
                // A tank's default exterior and badge must both belong to that same tank kind.
                Assert.Equal(kind, exterior.mTankKind);
                Assert.Equal(kind, badge.mTankKind);
                manager.Load(exterior.mFilename);
                manager.Load(badge.mFilename);
                // Both bundles are requested, then one frame completes them before their assets
                // are read.
                FrameLoop.RunFrame(0.1f);
                GameObject model = (GameObject)manager.Load(exterior.mFilename).GetDataStream().Load(exterior.mResourceName, typeof(GameObject));
                // The model must contain this exact chain of child transforms.
                Assert.NotNull(model.transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0/Dummy_Animation_Hull/Dummy_Control_Hull_1/Dummy_Control_Turret/Dummy_Control_Gun/Dummy_Animation_Gun/Dummy_Control_Muzzle"));
                Assert.NotNull(manager.Load(badge.mFilename).GetDataStream().Load(badge.mResourceName, typeof(Texture2D)));
            }
            Assert.Equal(7, nations);
            foreach (string effect in new string[] { "DESTROYED", "INVINCIBLE" })
            {
                // Effect prefabs come from Resources, not through the manager.
                Assert.NotNull(Resources.Load("Effect/UBRES_EFFECT_TH_" + effect + "/Prefabs/UBRES_EFFECT_TH_" + effect));
            }
            manager.UnloadUntouchedResources(true);
            manager.UnloadUntouchedResources(true);
        }

        [Fact]
        public void LaunchArgumentsComeDecodedFromTheQueryStringUntilCleared()
        {
            // account=a%20b decodes to "a b" and sign=x+y to "x y"; the fragment after # is not an
            // argument, so there are two.
            Application.absoluteURL = "http://host/play.html?account=a%20b&sign=x+y#top";
            Assert.Equal(2, Environment.Instance.GetNumArguments());
            Assert.Equal("a b", Environment.Instance.GetArgument("account"));
            Assert.Equal("x y", Environment.Instance.GetArgument("sign"));
            // Clearing empties the list even though absoluteURL still holds the query, so the
            // arguments are not parsed again from it.
            Environment.Instance.ClearArguments();
            Assert.Equal(0, Environment.Instance.GetNumArguments());
            // Reset so later tests see no query string.
            Application.absoluteURL = "";
        }
    }
}
