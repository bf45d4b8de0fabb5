/*
 * Runs the client end to end against an in-process GameServer.Server. Each test's constructor
 * starts the server and points the server table at it. Each test then logs in by loading a
 * web-player page whose URL carries the account and password, and steps the frame loop with
 * FramesUntil until an expected panel appears. It then inspects the GUI entities and LocalPlayer,
 * and some tests send console commands to the server with Execute so the client sees the account
 * change. Dispose tears down the game base before stopping the server.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

namespace TH.Tests
{
    /// <summary>
    /// The whole run from login to hall against the server stand-in, hosted in-process on a free
    /// port that a ServerInfo row names.
    /// </summary>
    [Collection("Global")]
    public class ServerTests : GameTest
    {
        private readonly GameServer.Server mServer = new GameServer.Server(GameServer.Server.GetDefaultAccountsPath());

        public ServerTests()
        {
            // Port 0 lets the server take a free port, which GetPort reads back for the server
            // table row.
            mServer.Start(0);
            // Tab-separated text: a header row of field names, then one row with kind 1, the
            // loopback address and this server's port, so the client connects here.
            ServerDataManager.Instance.Load("mKind\tmAddress\tmPort\n1\t127.0.0.1\t" + mServer.GetPort());
        }

        public override void Dispose()
        {
            // The base is disposed first, so the client side is torn down while the server is
            // still running.
            base.Dispose();
            mServer.Stop();
        }

        /// <summary>Runs frames until the condition holds, for two seconds at most.</summary>
        private static void FramesUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The loop ends when the condition holds or after 2000 ms of wall time. The final
            // assert checks the condition again, so a timeout fails the test instead of returning
            // quietly.
            while (!condition() && watch.ElapsedMilliseconds < 2000)
            {
                Frames(1);
                // The short sleep gives the server time to answer between frames.
                Thread.Sleep(5);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Static, so it keeps increasing across tests and every LogIn URL in the process differs.
        /// </summary>
        private static int sPage;

        // The arguments are read again only when the page's URL changes, so each run has its own.
        private static void LogIn(string account, string password)
        {
            // The web-player platform makes the client read its login from the URL query instead
            // of showing the standalone login panel.
            Application.platform = RuntimePlatform.WindowsWebPlayer;
            Application.absoluteURL = "http://localhost/" + (++sPage) + "/th.unity3d?account=" + account + "&password=" + password;
        }

        private static uint PanelTank()
        {
            GUIEntityTankPanel panel = Get<GUIEntityTankPanel>();
            // INVALID_ID when the panel is closed or shows no tank, so callers can compare ids
            // without a null check.
            return panel != null && panel.GetTank() != null ? panel.GetTank().GetID() : Defines.INVALID_ID;
        }

        [Fact]
        public void LoginReachesTheHallWithTheLobbyAtTheBattleTank()
        {
            LogIn("tanker", "armour");
            // The hint panel is awaited as the sign that the hall has opened its panels.
            FramesUntil(delegate { return Get<GUIEntityHint>() != null; });
            StageHall hall = (StageHall)Game.Instance.GetStage();
            Assert.Equal(0u, Get<GUIEntityTankSwitcher>().GetTank().GetID());
            Assert.Equal(0u, Get<GUIEntityTankNameBoard>().GetTank().GetID());
            Assert.Equal(0u, PanelTank());
            Assert.Equal(9u, Get<GUIEntityCrewPanel>().GetCrew().GetID());
            Assert.Equal(1002u, Get<GUIEntityBattleReport>().GetReport().GetResult().mBattle);
            Assert.NotNull(Get<GUIEntityPlatoon>());
            Assert.Equal(HintType.HT_CREW_TRAIN, Get<GUIEntityHint>().GetHintType());
            Assert.Equal("Tanker", Get<GUIEntityPlayerInfo>().GetName());
            // The garage model may appear later than the panels, so it is awaited before its name
            // is read.
            FramesUntil(delegate { return hall.GetGarage().GetTankEntity().GetGameObject() != null; });
            Assert.Equal("Tank_GE_PzIV(Clone)", hall.GetGarage().GetTankEntity().GetGameObject().name);
        }

        [Fact]
        public void WrongPasswordShowsItsTextAndStaysInTheLoginStage()
        {
            LogIn("tanker", "wrong");
            FramesUntil(delegate { return Get<GUIEntityLogin>() != null && Get<GUIEntityLogin>().GetMessage() != null; });
            // Extra frames check that the message stays and the stage does not move on after the
            // error.
            Frames(3);
            Assert.Equal("Incorrect password.", Get<GUIEntityLogin>().GetMessage());
            Assert.True(Game.Instance.GetStage() is StageLogin);
        }

        [Fact]
        public void CreatingThePlayerClosesTheCreatePanelAndPointsTheLobbyAtTheNewTank()
        {
            LogIn("rookie", "recruit");
            FramesUntil(delegate { return Get<GUIEntityCreatePlayer>() != null; });
            Assert.Equal(Defines.INVALID_ID, PanelTank());
            // The player is created through the server's console, not through the create panel.
            mServer.Execute("create Rookie");
            FramesUntil(delegate { return Get<GUIEntityCreatePlayer>() == null; });
            Assert.Equal(LocalPlayer.Instance.GetBattleTank(), PanelTank());
            Assert.Equal(GameServer.Server.STARTING_TANK_KIND, Get<GUIEntityTankPanel>().GetTank().GetKind());
        }

        [Fact]
        public void AddingAndRemovingVehiclesChangesTheGaragesList()
        {
            LogIn("tanker", "armour");
            FramesUntil(delegate { return Get<GUIEntityTankPanel>() != null; });
            GUIEntityGarage garage = GUISystem.Instance.AddEntity<GUIEntityGarage>();
            // A hand-added garage panel has an empty list until it is filled once.
            garage.HandleTankListChanged();
            Assert.Equal(3, garage.GetVehicles().Count);

            mServer.Execute("add-vehicle 3");
            // Each console change reaches the client only as a message, so the count is polled
            // until it updates.
            FramesUntil(delegate { return garage.GetVehicles().Count == 4; });
            mServer.Execute("remove-vehicle 0");
            FramesUntil(delegate { return garage.GetVehicles().Count == 3; });
            // Slot 0 was the battle tank (see the first test), so removing it moves the panel to
            // another tank and empties that depot slot.
            Assert.NotEqual(0u, PanelTank());
            Assert.Null(LocalPlayer.Instance.GetDepot().GetItem(0));
        }
    }
}
