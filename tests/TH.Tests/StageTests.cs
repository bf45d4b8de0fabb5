/*
 * Runs the client's stages without a real server. A TcpListener on a loopback port accepts the
 * client's connection, and the tests write raw frames to that socket to play the server's
 * messages. Payload writes little-endian fields, and Send adds the length and message id. Vehicle,
 * Crew, SendDepot and SendPlayer assemble the records the client parses. Tests either connect
 * directly and enter the hall through EnterHall, or let the login stage connect through the server
 * table. They then step frames and check which GUI entities are open and what they show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

namespace TH.Tests
{
    /// <summary>
    /// The stages as the game runs them: the Game behaviour driven by the frame loop, and frames
    /// sent to the client by a socket playing the server.
    /// </summary>
    [Collection("Global")]
    public class StageTests : GameTest
    {
        /// <summary>
        /// Port 0 gives the listener a free loopback port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// The accepted connection to the client. Connect or the test itself sets it, and Send
        /// needs it set.
        /// </summary>
        private Socket mServer;

        public StageTests()
        {
            mListener.Start();
        }

        public override void Dispose()
        {
            base.Dispose();
            mListener.Stop();
        }

        private static int Port(TcpListener listener)
        {
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        // ---- the server's side: frames [ushort length][ushort message][payload]

        private static byte[] Payload(params object[] fields)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stream);
            // Each field is written by its runtime type: ushort as 2 bytes, uint as 4, byte arrays
            // as raw bytes, and anything else is cast to string and written with the client's own
            // name writer. Literals must therefore carry their exact type, hence the (ushort)
            // casts and u suffixes throughout.
            foreach (object field in fields)
            {
                if (field is ushort) bw.Write((ushort)field);
                else if (field is uint) bw.Write((uint)field);
                else if (field is byte[]) bw.Write((byte[])field);
                else NetworkManager.WriteName(bw, (string)field);
            }
            return stream.ToArray();
        }

        private void Send(NetMessage message, params object[] fields)
        {
            byte[] payload = Payload(fields);
            // The length counts only the payload, not the four header bytes. An error reply
            // holding one ushort code becomes length 2, the message id, then the code.
            mServer.Send(Payload((ushort)payload.Length, (ushort)message, payload));
        }

        private void Connect()
        {
            NetworkManager.Instance.Connect("127.0.0.1", Port(mListener));
            // The client's connection waits in the listener's backlog until AcceptSocket takes it,
            // so connecting first on the same thread works.
            mServer = mListener.AcceptSocket();
        }

        // slot, kind, no modules, no exterior or badge, the three ammunition counts
        private static byte[] Vehicle(uint slot, uint kind, uint ammo)
        {
            // Only the first ammunition count varies. Vehicle 2 with ammo 0 later shows the hall's
            // ammunition warning, while vehicle 1 with 10 rounds does not.
            return Payload(slot, kind, (ushort)0, new byte[32], Defines.INVALID_ID, Defines.INVALID_ID, ammo, 0u, 0u);
        }

        private static byte[] Crew(uint slot)
        {
            // Crew kind 1 with the remaining seven bytes zeroed.
            return Payload(slot, 1u, new byte[7]);
        }

        private void SendDepot()
        {
            // Each list is a ushort count followed by its records. Here there are two vehicles
            // (slot 1 kind 1 with 10 rounds, slot 2 kind 2 with none), an empty list, two crews in
            // slots 3 and 4, then three more empty lists.
            Send(NetMessage.MSG_DEPOT_GET, (ushort)2, Vehicle(1, 1, 10), Vehicle(2, 2, 0), (ushort)0, (ushort)2, Crew(3), Crew(4), (ushort)0, (ushort)0, (ushort)0);
        }

        private void SendPlayer(PlayerState state, uint tank, GuideStep guide, uint hintFlags, uint report)
        {
            // In order: state, name, battle tank, the fixed crew 3 that the crew panel then shows,
            // guide step, hint flags and battle report id.
            Send(NetMessage.MSG_PLAYER_GET, (ushort)state, "Tester", tank, 3u, (ushort)guide, hintFlags, report);
        }

        /// <summary>
        /// 0x7E sets bits 1 to 6. Clearing one type's bit with ~(1u &lt;&lt; type) leaves exactly
        /// that hint due.
        /// </summary>
        private const uint AllHintsDone = 0x7E;

        private static StageHall EnterHall()
        {
            // The login stage gets frames to settle before the player is marked authenticated and
            // the stage switches to the hall.
            Frames(5);
            LocalPlayer.Instance.SetState(PlayerState.PS_AUTHENTICATED);
            Game.Instance.ChangeStage(new StageHall());
            Frames(5);
            Assert.Equal("THSceneHall", Application.loadedLevelName);
            Assert.Equal(new List<string> { "GUIEntityLoading" }, Open());
            // Progress 1 means the hall scene has loaded and only the loading panel remains until
            // player data arrives.
            Assert.Equal(1f, Get<GUIEntityLoading>().GetProgress());
            return (StageHall)Game.Instance.GetStage();
        }

        private static bool MusicPlaying()
        {
            return GameObject.Find("MusicPlayer").GetComponent<AudioSource>().isPlaying;
        }

        [Fact]
        public void LoginStageLoadsThroughItsPhasesToTheStandalonePanel()
        {
            List<float> progress = new List<float>();
            // Collection stops after ten progress samples, so a stage that never reaches the
            // standalone panel ends on the asserts.
            while (Get<GUIEntityLoginStandalone>() == null && progress.Count < 10)
            {
                Frames(1);
                if (Get<GUIEntityLoading>() != null)
                {
                    progress.Add(Get<GUIEntityLoading>().GetProgress());
                }
            }
            // Preloading ends at 0.1 and data loading at 0.1 + 0.2; the scene's 0.7 ends the stage.
            Assert.Equal(new float[] { 0.1f, 0.3f }, progress.GetRange(progress.Count - 2, 2).ToArray());
            Assert.Equal(new List<string> { "GUIEntityLoginStandalone" }, Open());
            Assert.Equal("THSceneLogin", Application.loadedLevelName);
        }

        [Fact]
        public void WebPlayerLogsInOnceWithItsArgumentsAndShowsTheErrorText()
        {
            // This stage opens the connection itself, so the server table must name the listener.
            ServerDataManager.Instance.Load("mKind\tmAddress\tmPort\n1\t127.0.0.1\t" + Port(mListener));
            Application.platform = RuntimePlatform.WindowsWebPlayer;
            // The %20 in the password is expected to arrive decoded as a space.
            Application.absoluteURL = "http://example.invalid/game.unity3d?account=Tester&password=se%20cret";
            Frames(5);
            mServer = mListener.AcceptSocket();
            Frames(3);

            // A login frame is 4 header bytes plus a 68-byte payload holding the two names as
            // WriteName writes them.
            byte[] frame = new byte[4 + 68];
            Assert.Equal(frame.Length, mServer.Receive(frame));
            Assert.Equal(Payload((ushort)68, (ushort)NetMessage.MSG_PLAYER_LOGIN, "Tester", "se cret"), frame);
            // No second frame and no arguments left, so later frames do not log in again.
            Assert.Equal(0, mServer.Available);
            Assert.Equal(0, Environment.Instance.GetNumArguments());

            // A login reply carrying only an error code is enough for the panel to show its text.
            Send(NetMessage.MSG_PLAYER_LOGIN, (ushort)NetErrorCode.ERR_ACCOUNT_AUTH_INCORRECT_PASSWORD);
            Frames(1);
            Assert.Equal("Incorrect password.", Get<GUIEntityLogin>().GetMessage());
            Assert.True(Game.Instance.GetStage() is StageLogin);
        }

        [Fact]
        public void HallWaitsForThePlayerThenOpensTheLobbyAtTheBattleTank()
        {
            Connect();
            StageHall hall = EnterHall();
            SendDepot();
            // Result 77 matches the report id in the player message sent later, so that report is
            // the one opened.
            Send(NetMessage.MSG_BATTLE_RESULT, 77u, new byte[142]);
            Send(NetMessage.MSG_PLATOON_STATUS, (ushort)1, new byte[2 + 4 + 34 + 2 + 8 + 2 + 4 + 4]);
            // Two applications: the approved one becomes a notification and the pending one stays
            // in the list, as the checks below show.
            Send(NetMessage.MSG_COMPANY_APPLICATIONS_GET, (ushort)2, 5u, "Approving", (ushort)CompanyApplicationStatus.CAS_APPROVED, new byte[8],
                6u, "Pending", (ushort)CompanyApplicationStatus.CAS_PENDING, new byte[8]);
            Frames(3);
            // None of these messages leaves the loading screen, because the hall waits for the
            // player message.
            Assert.Equal(new List<string> { "GUIEntityLoading" }, Open());

            // Every hint is done except HT_PVB, which is therefore the hint the hall shows.
            SendPlayer(PlayerState.PS_IDLE, 1, GuideStep.GS_COMPLETE, AllHintsDone & ~(1u << (int)HintType.HT_PVB), 77);
            Frames(3);
            Assert.Equal(1u, Get<GUIEntityTankSwitcher>().GetTank().GetID());
            Assert.Equal(1u, Get<GUIEntityTankPanel>().GetTank().GetID());
            Assert.Equal(1u, Get<GUIEntityTankNameBoard>().GetTank().GetID());
            Assert.Equal(3u, Get<GUIEntityCrewPanel>().GetCrew().GetID());
            Assert.False(Get<GUIEntityServiceBar>().IsAmmoWarningShown());
            Assert.Equal(77u, Get<GUIEntityBattleReport>().GetReport().GetResult().mBattle);
            // Once delivered, the undelivered report id goes back to INVALID_ID.
            Assert.Equal(Defines.INVALID_ID, LocalPlayer.Instance.GetUnDeliveredBattleReport());
            Assert.NotNull(Get<GUIEntityPlatoon>());
            Assert.Null(Get<GUIEntityGuide>());
            Assert.Equal(HintType.HT_PVB, Get<GUIEntityHint>().GetHintType());
            Assert.Null(Get<GUIEntityCreatePlayer>());
            Assert.Null(Get<GUIEntityLoading>());
            Assert.Equal(NotificationType.NT_COMPANY_APPROVED, LocalPlayer.Instance.GetNotifications()[LocalPlayer.Instance.GetNotifications().Count - 1].mType);
            Assert.Equal("Pending", LocalPlayer.Instance.GetSocial().GetApplications()[0].mName);
            Assert.True(MusicPlaying());
            Assert.Equal("Tank_GE_PzIV(Clone)", hall.GetGarage().GetTankEntity().GetGameObject().name);

            // The report is pushed once: the id it was pushed under is reset.
            GUISystem.Instance.RemoveEntity<GUIEntityBattleReport>();
            // A further frame does not reopen the report.
            Frames(1);
            Assert.Null(Get<GUIEntityBattleReport>());

            // Leaving removes every panel, stops the music and destroys the garage's tank.
            GameObject tank = hall.GetGarage().GetTankEntity().GetGameObject();
            Game.Instance.ChangeStage(new StageLogin());
            Assert.Equal(new List<string> { "GUIEntityLoading" }, Open());
            Assert.False(MusicPlaying());
            // Unity's overloaded == reports a destroyed object as null, which is why the check
            // uses == rather than Assert.Null.
            Assert.True(tank == null);
        }

        [Fact]
        public void UncreatedPlayerGetsTheCreatePanelAndTheGuideOnlyOnceCreated()
        {
            Connect();
            EnterHall();
            // An empty depot: six zero counts.
            Send(NetMessage.MSG_DEPOT_GET, (ushort)0, (ushort)0, (ushort)0, (ushort)0, (ushort)0, (ushort)0);
            Send(NetMessage.MSG_PLATOON_STATUS, (ushort)0);
            SendPlayer(PlayerState.PS_UNCREATED, Defines.INVALID_ID, GuideStep.GS_WELCOME, AllHintsDone, Defines.INVALID_ID);
            Frames(1);
            // An uncreated player gets only the create panel. The guide stays closed even at
            // GS_WELCOME, and hint, platoon and report are absent.
            Assert.NotNull(Get<GUIEntityCreatePlayer>());
            Assert.Null(Get<GUIEntityGuide>());
            Assert.Null(Get<GUIEntityHint>());
            Assert.Null(Get<GUIEntityPlatoon>());
            Assert.Null(Get<GUIEntityBattleReport>());

            // The server sends the new depot and player before the create reply.
            SendDepot();
            SendPlayer(PlayerState.PS_IDLE, 2, GuideStep.GS_WELCOME, AllHintsDone, Defines.INVALID_ID);
            // The create reply comes after the new depot and player, so the hall already has both
            // when it closes the create panel.
            Send(NetMessage.MSG_PLAYER_CREATE, (ushort)NetErrorCode.ERR_SUCCESSED);
            Frames(1);
            Assert.Null(Get<GUIEntityCreatePlayer>());
            Assert.Equal(2u, Get<GUIEntityTankPanel>().GetTank().GetID());
            Assert.Equal("Tester", Get<GUIEntityPlayerInfo>().GetName());
            // Tank 2 carries no ammunition, so the warning shows.
            Assert.True(Get<GUIEntityServiceBar>().IsAmmoWarningShown());
            // Exactly one guide panel opens after creation.
            Assert.Single(Open().FindAll(delegate(string name) { return name == "GUIEntityGuide"; }));
            Assert.Equal(GuideStep.GS_WELCOME, Get<GUIEntityGuide>().GetStep());
        }

        [Fact]
        public void HallMessagesReachTheirHandlersAndRepointTheOpenPanels()
        {
            Connect();
            StageHall hall = EnterHall();
            SendDepot();
            SendPlayer(PlayerState.PS_IDLE, 1, GuideStep.GS_COMPLETE, AllHintsDone, Defines.INVALID_ID);
            Frames(1);
            // The hand-added garage list is filled once, and from then on vehicle messages keep it
            // current.
            GUISystem.Instance.AddEntity<GUIEntityGarage>().HandleTankListChanged();
            GUISystem.Instance.AddEntity<GUIEntityAmmunition>();
            GUISystem.Instance.AddEntity<GUIEntityExterior>();

            // Slot 5 of kind 3 with one round brings the garage from two vehicles to three.
            Send(NetMessage.MSG_VEHICLE_ADD, Vehicle(5, 3, 1));
            Frames(1);
            Assert.Equal(3, Get<GUIEntityGarage>().GetVehicles().Count);

            // Both selections are queued before any frame runs and are handled in the order sent.
            Send(NetMessage.MSG_SELECT_BATTLE_TANK, 5u);
            Send(NetMessage.MSG_SELECT_BATTLE_CREW, 4u);
            Frames(3);
            Assert.Equal(5u, Get<GUIEntityTankSwitcher>().GetTank().GetID());
            Assert.Equal(5u, Get<GUIEntityAmmunition>().GetTank().GetID());
            Assert.Equal(5u, Get<GUIEntityGarage>().GetTank().GetID());
            Assert.Equal(4u, Get<GUIEntityCrewPanel>().GetCrew().GetID());
            // Kind 3 loads a different garage model than kind 1.
            Assert.Equal("Tank_US_M4(Clone)", hall.GetGarage().GetTankEntity().GetGameObject().name);

            // Removing the battle tank with a replacement repoints the panels at it.
            Send(NetMessage.MSG_VEHICLE_REMOVE, 5u, 2u);
            Frames(1);
            Assert.Equal(2u, Get<GUIEntityExterior>().GetTank().GetID());
            Assert.Equal(2, Get<GUIEntityGarage>().GetVehicles().Count);
            Assert.Equal(2u, Get<GUIEntityGarage>().GetTank().GetID());

            // With none left, the ammunition and exterior panels close.
            Send(NetMessage.MSG_VEHICLE_REMOVE, 2u, Defines.INVALID_ID);
            Frames(1);
            Assert.Null(Get<GUIEntityAmmunition>());
            Assert.Null(Get<GUIEntityExterior>());
            // Panels that stay open keep no tank.
            Assert.Null(Get<GUIEntityTankPanel>().GetTank());
            Assert.Null(Get<GUIEntityGarage>().GetTank());
        }

        [Fact]
        public void ClosingAPanelReopensTheHintOnTheNextFrameOnlyWhenDueAndNoPopupIsOpen()
        {
            Connect();
            EnterHall();
            SendDepot();
            // Only HT_BATTLE is due.
            SendPlayer(PlayerState.PS_IDLE, 1, GuideStep.GS_COMPLETE, AllHintsDone & ~(1u << (int)HintType.HT_BATTLE), Defines.INVALID_ID);
            Frames(1);

            GUISystem.Instance.RemoveEntity<GUIEntityHint>();
            // Removing the hint itself does not bring it back.
            Assert.Null(Get<GUIEntityHint>());
            GUISystem.Instance.RemoveEntity<GUIEntityChat>();
            // Closing another panel such as chat reopens the hint at once, with HT_INVALID until
            // the next frame picks the due type.
            Assert.Equal(HintType.HT_INVALID, Get<GUIEntityHint>().GetHintType());
            Frames(1);
            Assert.Equal(HintType.HT_BATTLE, Get<GUIEntityHint>().GetHintType());

            GUISystem.Instance.RemoveEntity<GUIEntityHint>();
            // The open battle report counts as a popup, so closing another panel does not reopen
            // the hint.
            GUISystem.Instance.AddEntity<GUIEntityBattleReport>();
            GUISystem.Instance.RemoveEntity<GUIEntityBubbles>();
            Assert.Null(Get<GUIEntityHint>());

            // With every hint done, closing the popup leaves no hint to show.
            LocalPlayer.Instance.GetHint().SetFlags(AllHintsDone);
            GUISystem.Instance.RemoveEntity<GUIEntityBattleReport>();
            Assert.Null(Get<GUIEntityHint>());
        }
    }
}
