using System;
using System.IO;
using TH;
using UnityEngine;
using Xunit;

namespace TH.Tests
{
    [Collection("Global")]
    public class DataTests : IDisposable
    {
        private readonly string mOldDataPath = Application.dataPath;

        public DataTests()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "data", "GameDataList.unity3d")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            Application.dataPath = Path.Combine(dir, "data");
        }

        public void Dispose()
        {
            Application.dataPath = mOldDataPath;
        }

        private static string Text(ResourceLoader loader, string name)
        {
            return ((TextAsset)loader.GetDataStream().Load(name, typeof(TextAsset))).text;
        }

        [Fact]
        public void ListenerFollowsOnlyTheLoadsBetweenBeginAndEndSources()
        {
            ResourceManager manager = ResourceManager.Instance;
            ResourceLoadingListener listener = new ResourceLoadingListener();
            listener.BeginSources();
            ResourceLoader map = manager.Load("MapData.unity3d");
            listener.EndSources();
            Assert.False(listener.IsCompleted());
            Assert.Equal(0f, listener.GetProgress());

            FrameLoop.RunFrame(0.1f);
            listener.BeginSources();
            manager.Load("CompanySkill.unity3d");
            listener.EndSources();
            Assert.Equal(0.5f, listener.GetProgress());
            Assert.False(listener.IsCompleted());

            FrameLoop.RunFrame(0.1f);
            ResourceLoader outside = manager.Load("BlockedText.unity3d");
            Assert.False(outside.IsDone());
            Assert.True(listener.IsCompleted());
            Assert.Equal(1f, listener.GetProgress());
            Assert.Same(map, manager.Load("MapData.unity3d"));
            Assert.StartsWith("mKind\tmName", Text(map, "MapData"));

            manager.Unload("MapData.unity3d", true);
            manager.Unload("CompanySkill.unity3d", true);
            manager.Unload("BlockedText.unity3d", true);
            Assert.Null(manager.Retrieve("MapData.unity3d"));
        }

        [Fact]
        public void TableCellsAreReadByFieldType()
        {
            DataTable<QuestData> quests = new DataTable<QuestData>();
            quests.Load("mKind\tmName\tmHidden\tmConditions\r\n5\tTen wins\ttrue\t20:1:10;21:2:3,4\r\n\r\n6\t\t0\t\r\n");
            QuestData quest = quests.Find(5);
            Assert.Equal("Ten wins", quest.mName);
            Assert.True(quest.mHidden);
            Assert.Equal(Defines.QUEST_CONDITION_COUNT, quest.mConditions.Length);
            Assert.Equal(21u, quest.mConditions[1].mType);
            Assert.Equal(new uint[] { 3, 4, 0, 0 }, quest.mConditions[1].mData);
            Assert.Null(quest.mConditions[2]);
            Assert.Null(quests.Find(6).mName);
            Assert.False(quests.Find(6).mHidden);
            Assert.Equal(2, quests.GetRows().Count);

            TankDataManager tanks = new TankDataManager();
            tanks.LoadTankData("mKind\tmAmmo\tmGunPitchSpeed\n7\t71,72\t2.5\n");
            Assert.Equal(new uint[] { 71, 72, 0 }, tanks.GetTankData(7).mAmmo);
            Assert.Equal(2.5f, tanks.GetTankData(7).mGunPitchSpeed);
            Assert.False(tanks.IsTankVisualDataLoaded());

            TextDataManager texts = new TextDataManager();
            texts.Load("mKind\tmText\n3547\tUnknown account.\n");
            Assert.Equal("Unknown account.", texts.GetText(TextKind.TEXT_ACCOUNT_AUTH_UNKNOWN_ACCOUNT));

            Assert.Throws<FormatException>(delegate { new DataTable<MapData>().Load("mKind\tmTypo\n1\tx\n"); });
        }

        [Fact]
        public void ModuleUpgradeIsFoundByTankGradeAndModuleGrade()
        {
            ModuleDataManager modules = new ModuleDataManager();
            modules.LoadUpgradeData("mTankGrade\tmModuleGrade\tmSilver\n1\t2\t100\n1\t3\t300\n2\t2\t200\n");
            Assert.Equal(100ul, modules.GetUpgradeData(1, 2).mSilver);
            Assert.Equal(300ul, modules.GetUpgradeData(1, 3).mSilver);
            Assert.Equal(200ul, modules.GetUpgradeData(2, 2).mSilver);
            Assert.Null(modules.GetUpgradeData(2, 3));
        }

        [Fact]
        public void MissingBundlesAndAssetsGiveNull()
        {
            string dir = Path.Combine(Path.GetTempPath(), "th-data-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(dir, "sub", "Real.unity3d"));
            File.WriteAllText(Path.Combine(dir, "sub", "Real.unity3d", "Real.txt"), "text");
            Application.dataPath = dir;
            try
            {
                ResourceManager manager = new ResourceManager();
                manager.ReadResourceInfos("mName\tmPath\nListed.unity3d\tsub/Real.unity3d\n");
                ResourceLoader listed = manager.Load("Listed.unity3d");
                ResourceLoader unlisted = manager.Load("Real.unity3d");
                FrameLoop.RunFrame(0.1f);
                Assert.Equal("text", Text(listed, "Real"));
                Assert.Null(listed.GetDataStream().Load("Other", typeof(TextAsset)));
                Assert.Null(listed.GetDataStream().Load("Real", typeof(GameObject)));
                Assert.True(unlisted.IsDone());
                Assert.Null(unlisted.GetDataStream());
                Assert.Null(Resources.Load("Effect/None"));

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
    }
}
