/*
 * Xunit facts for the battle code: the obstacle quad tree's split, tank blocking and ray hits,
 * then the tank visual's loading, turret and gun limits, position smoothing, death and respawn,
 * movement effects and hull adjusters. The quad tree facts build walls by hand and read private
 * fields through Field, which the visual facts reuse. The visual facts share global state
 * (Application.dataPath, the data managers, the frame loop), and each one calls Load before
 * anything else.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TH;
using UnityEngine;
using Xunit;

namespace TH.Tests
{
    public class ObstacleQuadTreeTests
    {
        // A wall 2 wide and 2 high in the plane z = 0; its normal is +z.
        private static Obstacle Wall(float x, float z, float yaw, ObstacleType type)
        {
            // With the info's position and yaw the wall spans x - 1 to x + 1 at the given z; yaw
            // 180 turns its normal to -z.
            ObstacleInfo info = new ObstacleInfo();
            info.mPosition = new Vector3(x, 0, z);
            info.mOrientation = Quaternion.AngleAxis(yaw, Vector3.up);
            info.mScale = Vector3.one;
            Vector3[] vertices = { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 2, 0), new Vector3(-1, 2, 0) };
            return new Obstacle(info, type, vertices, new ushort[] { 0, 1, 2, 0, 2, 3 });
        }

        /// <summary>
        /// A misspelt or renamed field makes GetField return null, and the call then fails with a
        /// NullReferenceException.
        /// </summary>
        internal static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Depth first; an obstacle held by several leaves shows up in each of their lists.
        /// </summary>
        private static void CollectLeaves(ObstacleQuadTreeNode node, List<List<Obstacle>> leaves)
        {
            if (node.IsLeaf())
            {
                leaves.Add((List<Obstacle>)Field(node, "mObstacles"));
                return;
            }
            foreach (ObstacleQuadTreeNode child in (ObstacleQuadTreeNode[])Field(node, "mChildren"))
            {
                CollectLeaves(child, leaves);
            }
        }

        [Fact]
        public void GridSplitsIntoLeavesAndSharesEdgeObstacles()
        {
            Obstacle edge = Wall(64, 32, 0, ObstacleType.OT_NON_DESTROYABLE);
            Obstacle corner = Wall(128, 128, 0, ObstacleType.OT_NON_DESTROYABLE);
            List<List<Obstacle>> leaves = new List<List<Obstacle>>();
            CollectLeaves(new ObstacleQuadTreeNode(new List<Obstacle> { edge, corner }, 0, 0, 256), leaves);

            // With 16 leaves over the 256 square, the edge wall at x 63 to 65 crosses the boundary
            // x = 64 and is in two leaves, and the corner wall at x 127 to 129 on the line z = 128
            // is in four.
            Assert.Equal(16, leaves.Count);
            Assert.Equal(2, leaves.FindAll(delegate(List<Obstacle> l) { return l.Contains(edge); }).Count);
            Assert.Equal(4, leaves.FindAll(delegate(List<Obstacle> l) { return l.Contains(corner); }).Count);
        }

        [Fact]
        public void TankIsBlockedOnlyByLiveNonDestroyableObstaclesItTouches()
        {
            Obstacle wall = Wall(32, 32, 0, ObstacleType.OT_NON_DESTROYABLE);
            Obstacle crate = Wall(160, 32, 0, ObstacleType.OT_DESTROYABLE);
            ObstacleQuadTreeNode tree = new ObstacleQuadTreeNode(new List<Obstacle> { wall, crate }, 0, 0, 256);
            TankCollisionData collision = new TankCollisionData();
            // Centred at y 1 with size 2, 2, 4, the box reaches 1 to each side and 2 ahead and
            // behind, so at (32, 0, 31) it covers z 29 to 33 and meets the wall's plane z = 32
            // between x 31 and 33.
            collision.mBox = new Bounds(new Vector3(0, 1, 0), new Vector3(2, 2, 4));
            Tank tank = new Tank(new Bot(1), new TankData(), collision);

            tank.SetPosition(new Vector3(32, 0, 31));
            Assert.True(tree.Intersects(tank));
            wall.SetAlive(false);
            Assert.False(tree.Intersects(tank));
            wall.SetAlive(true);

            // The crate overlaps the box the same way but is destroyable, so it does not block.
            tank.SetPosition(new Vector3(160, 0, 31));
            Assert.False(tree.Intersects(tank));

            // Turned 45 degrees, the box's world AABB reaches the wall but the box itself does not.
            tank.SetPosition(new Vector3(34.5f, 0, 29.9f));
            tank.SetDerivedOrientation(Quaternion.AngleAxis(45, Vector3.up));
            // At 45 degrees the box's half extents along x and z become (1 + 2) x 0.707 = 2.12, so
            // its AABB runs over x 32.38 to 36.62 and z 27.78 to 32.02, overlapping the wall's x
            // 31 to 33 at z 32.
            Assert.True(tank.GetWorldAABB().Intersects(wall.GetWorldAABB()));
            Assert.False(tree.Intersects(tank));
        }

        [Fact]
        public void RayGivesNearestHitWithItsNormal()
        {
            List<Obstacle> obstacles = new List<Obstacle>();
            obstacles.Add(Wall(32, 96, 0, ObstacleType.OT_NON_DESTROYABLE));
            obstacles.Add(Wall(32, 32, 180, ObstacleType.OT_NON_DESTROYABLE));
            obstacles.Add(Wall(32, 16, 0, ObstacleType.OT_NON_DESTROYABLE));
            obstacles[2].SetAlive(false);
            ObstacleQuadTreeNode tree = new ObstacleQuadTreeNode(obstacles, 0, 0, 256);
            // Along +z from z 0 the dead wall at z 16 is skipped, the wall at z 32 is the nearest
            // live hit at distance 32, and yaw 180 has turned its normal to -z.
            Ray ray = new Ray(new Vector3(32, 1, 0), Vector3.forward);

            Vector3 normal;
            KeyValuePair<bool, float> hit = tree.Intersects(ray, out normal);
            Assert.True(hit.Key);
            Assert.Equal(32f, hit.Value, 3);
            Assert.Equal(-1f, normal.z, 3);
            Assert.Equal(hit, tree.Intersects(ray));

            // A miss comes back as false with distance 0 and an up normal.
            hit = tree.Intersects(new Ray(new Vector3(32, 1, 0), new Vector3(0, 0, -1)), out normal);
            Assert.False(hit.Key);
            Assert.Equal(0f, hit.Value);
            Assert.Equal(Vector3.up, normal);
        }
    }

    /// <summary>
    /// Classes in one xunit collection never run in parallel, which these facts need because they
    /// change Application.dataPath, the global data managers and the frame loop.
    /// </summary>
    [Collection("Global")]
    public class TankVisualTests : IDisposable
    {
        private readonly string mOldDataPath = Application.dataPath;
        private Tank mTank;
        private TankVisual mVisual;
        private GameObject mModel;

        /// <summary>
        /// Climbs from the test binaries' folder to the first ancestor holding
        /// data/TankVisualData.unity3d; if none has it, GetDirectoryName reaches null and
        /// Path.Combine throws.
        /// </summary>
        public TankVisualTests()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "data", "TankVisualData.unity3d")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            Application.dataPath = Path.Combine(dir, "data");
            TankDataManager.Instance.LoadTankVisualData(Table("TankVisualData"));
            ExteriorDataManager.Instance.Load(Table("ExteriorData"));
            BadgeDataManager.Instance.Load(Table("BadgeData"));
        }

        public void Dispose()
        {
            if (mVisual != null)
            {
                // Only the visual from the latest Load is destroyed here.
                mVisual.Destroy();
            }
            Application.dataPath = mOldDataPath;
        }

        private static string Table(string name)
        {
            return File.ReadAllText(Path.Combine(Application.dataPath, name + ".unity3d", name + ".txt"));
        }

        // Tank kind 2 with signed turret limits of -30 and 30 and gun limits of -8 and 20.
        private void Load(Tanker tanker)
        {
            TankData data = new TankData();
            data.mKind = 2;
            data.mMinTurretYaw = -30;
            data.mMaxTurretYaw = 30;
            data.mMinGunPitch = -8;
            data.mMaxGunPitch = 20;
            data.mTurretYawSpeed = 45;
            mTank = new Tank(tanker, data, new TankCollisionData());
            mVisual = new TankVisual(mTank);
            // One zero-length frame of the frame loop runs between preparing and loading the
            // entity.
            mVisual.PrepareEntity();
            FrameLoop.RunFrame(0f);
            mVisual.LoadEntity();
            mModel = mVisual.GetTankEntity().GetGameObject();
        }

        private bool Playing(TankSoundID id)
        {
            // Indexes the audio sources by the id's numeric value, so the model must hold them in
            // TankSoundID order as found depth first: this object's components, then each child's.
            return mModel.GetComponentsInChildren<AudioSource>()[(int)id].isPlaying;
        }

        private bool Playing(TankAnimID id)
        {
            return mModel.GetComponent<Animation>().IsPlaying(id.ToString());
        }

        [Fact]
        public void LoadedModelIsNamedAfterItsTankerWithTheTanksDefaults()
        {
            Load(new Player(new PlayerBattleInfo(), 4001));

            // The name joins the tanker's kind and id; Field hands back boxed values, so the
            // expected kinds are uint literals, since a boxed int would not compare equal.
            Assert.Equal("Player_4001", mModel.name);
            Assert.Equal(102u, ObstacleQuadTreeTests.Field(mVisual.GetTankEntity(), "mExteriorKind"));
            Assert.Equal(202u, ObstacleQuadTreeTests.Field(mVisual.GetTankEntity(), "mBadgeKind"));

            // Destroyed before reloading because Dispose destroys only the last visual.
            mVisual.Destroy();
            Load(new Bot(4002));
            Assert.Equal("Bot_4002", mModel.name);
        }

        [Fact]
        public void TurretAndGunClampToSignedLimitsAndTurretTurnsAtItsSpeed()
        {
            PlayerBattleInfo info = new PlayerBattleInfo();
            info.mTankStatsModifier.Reset();
            info.mTankStatsModifier.mTurretYawSpeed = 2;
            Load(new Player(info, 4003));

            // With true the angle applies at once: 350 is -10, inside -30 to 30; 200 is -160 and
            // clamps to -30, shown as 330. Pitch 355 (-5) fits -8 to 20, while 340 (-20) clamps to
            // -8, shown as 352.
            mVisual.SetTurretYaw(350, true);
            Assert.Equal(350f, mVisual.GetTurretYaw());
            mVisual.SetTurretYaw(200, true);
            Assert.Equal(330f, mVisual.GetTurretYaw());
            mVisual.SetGunPitch(355, true);
            Assert.Equal(355f, mVisual.GetGunPitch());
            mVisual.SetGunPitch(340, true);
            Assert.Equal(352f, mVisual.GetGunPitch());

            // 45 degrees per second times the modifier's 2, along the shorter arc through 0.
            mVisual.SetTurretYaw(20, false);
            // From 330 the short way to 20 is 50 degrees; at 90 degrees per second, 0.25 s moves
            // 22.5 to 352.5, and the next second would move 90 but stops at 20.
            mVisual.Update(0.25f);
            Assert.Equal(352.5f, mVisual.GetTurretYaw(), 3);
            mVisual.Update(1f);
            Assert.Equal(20f, mVisual.GetTurretYaw(), 3);
        }

        [Fact]
        public void PositionSlidesTowardTheTankAndSnapsWhenFar()
        {
            Load(new Bot(4004));
            mTank.SetSpeed(4);
            mVisual.SpeedNeedUpdate();

            mTank.SetPosition(new Vector3(1, 0, 0));
            mVisual.PositionNeedUpdate();
            // At speed 4, a 0.1 s update moves the visual 0.4 toward the tank at x 1.
            mVisual.Update(0.1f);
            Assert.Equal(0.4f, mVisual.GetPosition().x, 4);

            mTank.SetPosition(new Vector3(20, 0, 0));
            mVisual.PositionNeedUpdate();
            // At 19.6 away the visual jumps straight to the tank, and the model's transform
            // follows.
            mVisual.Update(0.1f);
            Assert.Equal(20f, mVisual.GetPosition().x);
            Assert.Equal(20f, mModel.transform.position.x);

            // A sync takes a reversing tank's speed as a distance per second too.
            mTank.SetSpeed(-4);
            mTank.SetPosition(new Vector3(60, 0, 0));
            mVisual.SyncImmediately();
            // The sync put the visual at 60, so moving 0.4 toward 59 gives 59.6.
            mTank.SetPosition(new Vector3(59, 0, 0));
            mVisual.PositionNeedUpdate();
            mVisual.Update(0.1f);
            Assert.Equal(59.6f, mVisual.GetPosition().x, 4);
        }

        [Fact]
        public void DeathTintsStopsSoundsAndSmokesOnceAndRespawnRestores()
        {
            Load(new Bot(4005));
            Renderer renderer = mModel.GetComponent<Renderer>();
            Transform engine = mModel.transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0/Dummy_Animation_Hull/Dummy_Control_Hull_1/Dummy_Control_Engine");
            Assert.True(Playing(TankSoundID.ENGINE_IDLE));

            mTank.SetDestroyed(true);
            mVisual.SetDeath();
            // Called twice so that the smoke effect must still be spawned only once; the (Clone)
            // suffix comes from Instantiate.
            mVisual.SetDeath();
            Assert.Equal(TankVisual.DeathColor.r, renderer.material.color.r);
            Assert.False(Playing(TankSoundID.ENGINE_IDLE));
            Assert.Equal(1, engine.childCount);
            Assert.Equal("UBRES_EFFECT_TH_DESTROYED(Clone)", engine.GetChild(0).gameObject.name);
            // Shown again while dead, it stays silent.
            mVisual.SetVisible(false);
            mVisual.SetVisible(true);
            Assert.False(Playing(TankSoundID.ENGINE_IDLE));

            mTank.SetDestroyed(false);
            mVisual.Respawn();
            Assert.Equal(TankVisual.NormalColor.r, renderer.material.color.r);
            // Respawn leaves the engine dummy with one child and puts a shield under the model
            // root whose renderer stays on until the protection is removed.
            Assert.Equal(1, engine.childCount);
            Transform shield = mModel.transform.Find("UBRES_EFFECT_TH_INVINCIBLE(Clone)");
            Assert.True(shield.gameObject.GetComponent<Renderer>().enabled);
            mVisual.RemoveRespawnProtection();
            Assert.False(shield.gameObject.GetComponent<Renderer>().enabled);
        }

        [Fact]
        public void TrackAnimationAndEngineSoundsFollowMovement()
        {
            Load(new Bot(4006));

            mTank.SetMovingForward(true);
            mTank.SetSpeed(3);
            mVisual.StartMoveForward();
            Assert.True(Playing(TankAnimID.WHEELS_TURN_FORWARD));
            Assert.True(Playing(TankSoundID.ENGINE_RUN));
            Assert.True(Playing(TankSoundID.WHEELS_ROLL));
            Assert.False(Playing(TankSoundID.ENGINE_IDLE));

            // Coasting: no input but still moving keeps the wheels turning and rolling.
            mTank.SetMovingForward(false);
            mVisual.StopMoveForward();
            Assert.True(Playing(TankAnimID.WHEELS_TURN_FORWARD));
            Assert.True(Playing(TankSoundID.WHEELS_ROLL));
            Assert.True(Playing(TankSoundID.ENGINE_IDLE));
            Assert.False(Playing(TankSoundID.ENGINE_RUN));

            // Only once the speed is 0 and SetStopped runs do the wheel animation and rolling
            // sound stop.
            mTank.SetSpeed(0);
            mVisual.SetStopped();
            Assert.False(Playing(TankAnimID.WHEELS_TURN_FORWARD));
            Assert.False(Playing(TankSoundID.WHEELS_ROLL));
        }

        [Fact]
        public void HullAdjustersFollowTheTurretOnlyWhileFirePlays()
        {
            Load(new Bot(4007));
            Transform hull0 = mModel.transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0");
            Transform hull1 = hull0.Find("Dummy_Animation_Hull/Dummy_Control_Hull_1");
            mVisual.SetTurretYaw(20, true);
            mVisual.Update(0f);

            mVisual.Fire();
            mVisual.LateUpdate(0f);
            Assert.True(Playing(TankAnimID.FIRE));
            // While FIRE plays, the outer adjuster takes the turret's 20 degrees and the inner one
            // the opposite -20, shown as 340.
            Assert.Equal(20f, hull0.localRotation.eulerAngles.y, 3);
            Assert.Equal(340f, hull1.localRotation.eulerAngles.y, 3);

            // The blank placeholder clip lasts one second.
            FrameLoop.RunFrame(1f);
            mVisual.LateUpdate(0f);
            Assert.False(Playing(TankAnimID.FIRE));
            Assert.Equal(Quaternion.identity, hull0.localRotation);
            Assert.Equal(Quaternion.identity, hull1.localRotation);
        }
    }
}
