// Stand-in for the game's server: answers the client's login and player requests on 127.0.0.1 and
// pushes the hall messages that console commands ask for. Frames are [ushort payload length]
// [ushort NetMessage][payload], little-endian; each record is written in the order the client's
// Read consumes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TH;

namespace GameServer
{
    public class Server
    {
        public const uint STARTING_TANK_KIND = 1;
        public const uint STARTING_CREW_KIND = 1;
        public const uint STARTING_AMMO = 30;
        public const string COMMANDS = "commands: create NAME, add-vehicle KIND, remove-vehicle ID, select-tank ID, select-crew ID";

        protected List<Account> mAccounts;
        protected TcpListener mListener;
        protected Thread mAcceptThread;
        protected int mPort;
        /// <summary>
        /// Guards the accounts, the client and its stream: the connection thread and Execute
        /// both take it.
        /// </summary>
        protected object mLock = new object();
        /// <summary>
        /// The one connected client (a new connection replaces it) and the account it logged in
        /// with; both null when there is none.
        /// </summary>
        protected TcpClient mClient;
        protected Account mAccount;

        public Server(string accountsPath) : this(Account.Load(accountsPath))
        {
        }

        public Server(List<Account> accounts)
        {
            mAccounts = accounts;
        }

        /// <summary>
        /// accounts.json beside the program (the build copies it there).
        /// </summary>
        public static string GetDefaultAccountsPath()
        {
            return Path.Combine(AppContext.BaseDirectory, "accounts.json");
        }

        public List<Account> GetAccounts()
        {
            return mAccounts;
        }

        /// <summary>
        /// The bound port, known once Start has run (Start(0) picks a free one).
        /// </summary>
        public int GetPort()
        {
            return mPort;
        }

        public void Start(int port)
        {
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();
            mPort = ((IPEndPoint)mListener.LocalEndpoint).Port;
            mAcceptThread = new Thread(Accept);
            mAcceptThread.IsBackground = true;
            mAcceptThread.Start();
        }

        public void Stop()
        {
            mListener.Stop();
            mAcceptThread.Join();
            lock (mLock)
            {
                Drop();
            }
        }

        protected void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = mListener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                lock (mLock)
                {
                    Drop();
                    mClient = client;
                }
                Console.WriteLine("client connected");
                Thread thread = new Thread(Serve);
                thread.IsBackground = true;
                thread.Start(client);
            }
        }

        protected void Drop()
        {
            if (mClient != null)
            {
                mClient.Close();
                mClient = null;
                mAccount = null;
            }
        }

        protected void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                BinaryReader br = new BinaryReader(client.GetStream());
                while (true)
                {
                    ushort length = br.ReadUInt16();
                    NetMessage message = (NetMessage)br.ReadUInt16();
                    byte[] payload = br.ReadBytes(length);
                    if (payload.Length < length)
                    {
                        break;
                    }
                    lock (mLock)
                    {
                        if (client != mClient)
                        {
                            break;
                        }
                        Handle(message, new BinaryReader(new MemoryStream(payload)));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            lock (mLock)
            {
                if (client == mClient)
                {
                    Drop();
                }
            }
            Console.WriteLine("client disconnected");
        }

        protected void Handle(NetMessage message, BinaryReader br)
        {
            if (message == NetMessage.MSG_PLAYER_LOGIN)
            {
                string account = ReadName(br);
                string password = ReadName(br);
                NetErrorCode error = Login(account, password);
                BinaryWriter bw = Begin();
                bw.Write((ushort)error);
                Send(NetMessage.MSG_PLAYER_LOGIN, bw);
                Console.WriteLine("login " + account + ": " + error);
            }
            else if (message == NetMessage.MSG_PLAYER_GET && mAccount != null)
            {
                SendPlayer();
                Console.WriteLine("player sent");
            }
            else
            {
                Console.WriteLine("ignored " + message);
            }
        }

        protected NetErrorCode Login(string name, string password)
        {
            mAccount = null;
            foreach (Account account in mAccounts)
            {
                if (account.mAccount == name)
                {
                    if (account.mPassword != password)
                    {
                        return NetErrorCode.ERR_ACCOUNT_AUTH_INCORRECT_PASSWORD;
                    }
                    mAccount = account;
                    return NetErrorCode.ERR_SUCCESSED;
                }
            }
            return NetErrorCode.ERR_ACCOUNT_AUTH_UNKNOWN_ACCOUNT;
        }

        /// <summary>
        /// Runs one console line and returns what to print. Each command pushes its message to the
        /// logged-in client and keeps the server's player in step.
        /// </summary>
        public string Execute(string line)
        {
            string text = line.Trim();
            if (text.Length == 0)
            {
                return "";
            }
            string command = text;
            string argument = "";
            int space = text.IndexOfAny(new char[] { ' ', '\t' });
            if (space >= 0)
            {
                command = text.Substring(0, space);
                argument = text.Substring(space + 1).Trim();
            }
            lock (mLock)
            {
                if (mAccount == null)
                {
                    return "no client has logged in";
                }
                try
                {
                    return Run(command, argument);
                }
                catch (IOException)
                {
                    Drop();
                    return "the client has gone";
                }
                catch (ObjectDisposedException)
                {
                    Drop();
                    return "the client has gone";
                }
            }
        }

        protected string Run(string command, string argument)
        {
            PlayerData player = mAccount.mPlayer;
            BinaryWriter bw = Begin();
            if (command == "create")
            {
                if (player != null)
                {
                    return "the account already has a player";
                }
                if (argument.Length == 0 || argument.Length > Defines.MAX_PLAYER_NAME_WSTR)
                {
                    return "the name takes 1 to " + Defines.MAX_PLAYER_NAME_WSTR + " characters";
                }
                player = new PlayerData();
                player.mName = argument;
                VehicleInstance tank = player.AddVehicle(STARTING_TANK_KIND);
                tank.mAmmoAmount[0] = STARTING_AMMO;
                CrewInstance crew = new CrewInstance();
                crew.mSlot = player.GetFreeSlot();
                crew.mKind = STARTING_CREW_KIND;
                player.mCrews.Add(crew);
                player.mBattleTank = tank.mSlot;
                player.mBattleCrew = crew.mSlot;
                mAccount.mPlayer = player;
                SendDepot(player);
                SendPlayerRecord();
                bw.Write((ushort)NetErrorCode.ERR_SUCCESSED);
                Send(NetMessage.MSG_PLAYER_CREATE, bw);
                return "MSG_PLAYER_CREATE: player " + argument + ", tank " + tank.mSlot + ", crew " + crew.mSlot;
            }
            uint id;
            if (!uint.TryParse(argument, out id))
            {
                return COMMANDS;
            }
            if (player == null)
            {
                return "the account has no player yet: create NAME first";
            }
            if (command == "add-vehicle")
            {
                VehicleInstance vehicle = player.AddVehicle(id);
                WriteVehicle(bw, vehicle);
                Send(NetMessage.MSG_VEHICLE_ADD, bw);
                return "MSG_VEHICLE_ADD: vehicle " + vehicle.mSlot + " of kind " + id;
            }
            if (command == "remove-vehicle")
            {
                VehicleInstance vehicle = player.GetVehicle(id);
                if (vehicle == null)
                {
                    return "no vehicle " + id;
                }
                player.mVehicles.Remove(vehicle);
                if (player.mBattleTank == id)
                {
                    player.mBattleTank = player.mVehicles.Count > 0 ? player.mVehicles[0].mSlot : Defines.INVALID_ID;
                }
                bw.Write(id);
                bw.Write(player.mBattleTank);
                Send(NetMessage.MSG_VEHICLE_REMOVE, bw);
                return "MSG_VEHICLE_REMOVE: vehicle " + id + ", battle tank " + player.mBattleTank;
            }
            if (command == "select-tank")
            {
                if (player.GetVehicle(id) == null)
                {
                    return "no vehicle " + id;
                }
                player.mBattleTank = id;
                bw.Write(id);
                Send(NetMessage.MSG_SELECT_BATTLE_TANK, bw);
                return "MSG_SELECT_BATTLE_TANK: " + id;
            }
            if (command == "select-crew")
            {
                if (player.GetCrew(id) == null)
                {
                    return "no crew " + id;
                }
                player.mBattleCrew = id;
                bw.Write(id);
                Send(NetMessage.MSG_SELECT_BATTLE_CREW, bw);
                return "MSG_SELECT_BATTLE_CREW: " + id;
            }
            return COMMANDS;
        }

        protected PlayerData GetPlayerOrEmpty()
        {
            if (mAccount.mPlayer == null)
            {
                return new PlayerData();
            }
            return mAccount.mPlayer;
        }

        /// <summary>
        /// The answer to MSG_PLAYER_GET: depot, battle results, platoon, applications, and the
        /// player record last.
        /// </summary>
        protected void SendPlayer()
        {
            PlayerData player = GetPlayerOrEmpty();
            SendDepot(player);
            foreach (PlayerBattleResult result in player.mBattleResults)
            {
                BinaryWriter bw = Begin();
                WriteBattleResult(bw, result);
                Send(NetMessage.MSG_BATTLE_RESULT, bw);
            }

            BinaryWriter platoon = Begin();
            platoon.Write((ushort)player.mPlatoon.Count);
            foreach (PlatoonMemberInfo member in player.mPlatoon)
            {
                platoon.Write(member.mServerID);
                platoon.Write(member.mGUID);
                WriteName(platoon, member.mName, Defines.MAX_PLAYER_NAME_WSTR);
                platoon.Write(member.mRank);
                platoon.Write(member.mPremiumAccountExpireTime);
                platoon.Write(member.mStatus);
                platoon.Write(member.mQueueWeightBonus);
                platoon.Write(member.mTank);
            }
            Send(NetMessage.MSG_PLATOON_STATUS, platoon);

            BinaryWriter applications = Begin();
            applications.Write((ushort)player.mCompanyApplications.Count);
            foreach (CompanyApplicationInfo application in player.mCompanyApplications)
            {
                applications.Write(application.mCompanyID);
                WriteName(applications, application.mName, Defines.MAX_COMPANY_NAME_WSTR);
                applications.Write(application.mStatus);
                applications.Write(application.mTime);
            }
            Send(NetMessage.MSG_COMPANY_APPLICATIONS_GET, applications);

            SendPlayerRecord();
        }

        /// <summary>
        /// MSG_PLAYER_GET: an account without a player is PS_UNCREATED with an empty name and
        /// INVALID_ID or 0 values.
        /// </summary>
        protected void SendPlayerRecord()
        {
            PlayerData player = GetPlayerOrEmpty();
            BinaryWriter bw = Begin();
            bw.Write((ushort)(mAccount.mPlayer == null ? PlayerState.PS_UNCREATED : PlayerState.PS_IDLE));
            WriteName(bw, player.mName, Defines.MAX_PLAYER_NAME_WSTR);
            bw.Write(player.mBattleTank);
            bw.Write(player.mBattleCrew);
            bw.Write((ushort)player.mGuideStep);
            bw.Write(player.mHintFlags);
            bw.Write(player.mUnDeliveredBattleReport);
            Send(NetMessage.MSG_PLAYER_GET, bw);
        }

        protected void SendDepot(PlayerData player)
        {
            BinaryWriter bw = Begin();
            bw.Write((ushort)player.mVehicles.Count);
            foreach (VehicleInstance vehicle in player.mVehicles)
            {
                WriteVehicle(bw, vehicle);
            }
            bw.Write((ushort)player.mModules.Count);
            foreach (ModuleInstance module in player.mModules)
            {
                bw.Write(module.mSlot);
                bw.Write(module.mType);
                bw.Write(module.mGrade);
            }
            bw.Write((ushort)player.mCrews.Count);
            foreach (CrewInstance crew in player.mCrews)
            {
                bw.Write(crew.mSlot);
                bw.Write(crew.mKind);
                for (int ii = 0; ii < Defines.MAX_CREW_SKILLS; ii++)
                {
                    bw.Write(crew.mSkillPoint[ii]);
                }
                bw.Write(crew.mLocked);
            }
            bw.Write((ushort)player.mExteriors.Count);
            foreach (ExteriorInstance exterior in player.mExteriors)
            {
                bw.Write(exterior.mSlot);
                bw.Write(exterior.mKind);
                bw.Write(exterior.mExpireTime);
            }
            bw.Write((ushort)player.mBadges.Count);
            foreach (BadgeInstance badge in player.mBadges)
            {
                bw.Write(badge.mSlot);
                bw.Write(badge.mKind);
                bw.Write(badge.mExpireTime);
            }
            bw.Write((ushort)player.mSpeakers.Count);
            foreach (SpeakerInstance speaker in player.mSpeakers)
            {
                bw.Write(speaker.mSlot);
                bw.Write(speaker.mCount);
            }
            Send(NetMessage.MSG_DEPOT_GET, bw);
        }

        protected static void WriteVehicle(BinaryWriter bw, VehicleInstance vehicle)
        {
            bw.Write(vehicle.mSlot);
            bw.Write(vehicle.mKind);
            bw.Write(vehicle.mNumModuleSlots);
            for (int ii = 0; ii < Defines.MAX_MODULE_SLOTS; ii++)
            {
                bw.Write(vehicle.mModules[ii]);
            }
            bw.Write(vehicle.mExterior);
            bw.Write(vehicle.mBadge);
            for (int ii = 0; ii < Defines.MAX_AMMO_TYPE; ii++)
            {
                bw.Write(vehicle.mAmmoAmount[ii]);
            }
        }

        protected static void WriteBattleResult(BinaryWriter bw, PlayerBattleResult result)
        {
            bw.Write(result.mBattle);
            bw.Write(result.mMode);
            bw.Write(result.mVictoryCondition);
            bw.Write(result.mVictory);
            bw.Write(result.mMap);
            bw.Write(result.mTime);
            bw.Write(result.mDuration);
            bw.Write(result.mVehicle);
            bw.Write(result.mCrew);
            bw.Write(result.mPlatoonSize);
            bw.Write(result.mBattleWithCompanyMembers);
            bw.Write(result.mNumPlayers);
            PlayerBattleScore score = result.mBattleScore;
            bw.Write(score.mLeave);
            bw.Write(score.mSurvived);
            bw.Write(score.mDestructionTime);
            bw.Write(score.mDestructions);
            bw.Write(score.mShotsFired);
            bw.Write(score.mHits);
            bw.Write(score.mPenetrations);
            bw.Write(score.mHitsReceived);
            bw.Write(score.mPotentialDamageReceived);
            bw.Write(score.mDamageCaused);
            bw.Write(score.mDamageCausedToAllies);
            bw.Write(score.mEnemiesDetected);
            bw.Write(score.mEnemiesDestroyed);
            for (int ii = 0; ii < Defines.MAX_PLAYERS_PER_BATTLE_TEAM; ii++)
            {
                bw.Write(score.mDestroyedEnemies[ii]);
            }
            bw.Write(score.mEnemiesDestroyedUsingPremiumAmmo);
            bw.Write(score.mAlliesDestroyed);
            bw.Write(score.mBaseCapturePoints);
            bw.Write(score.mBaseDefensePoints);
            bw.Write(score.mTraveled);
            bw.Write(score.mFFAScore);
            bw.Write(score.mFFARank);
            bw.Write(score.mFFAPoint);
            bw.Write(score.mAchievements);
            bw.Write(score.mExperience);
            bw.Write(score.mSilver);
        }

        /// <summary>
        /// A fixed-width UTF-16LE block of (units + 1) * 2 bytes, NUL-padded; longer text is cut.
        /// </summary>
        protected static void WriteName(BinaryWriter bw, string name, int units)
        {
            byte[] block = new byte[(units + 1) * 2];
            byte[] text = Encoding.Unicode.GetBytes(name == null ? "" : name);
            Array.Copy(text, block, Math.Min(text.Length, units * 2));
            bw.Write(block);
        }

        protected static string ReadName(BinaryReader br)
        {
            string name = Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
            int end = name.IndexOf((char)0);
            return end < 0 ? name : name.Substring(0, end);
        }

        protected static BinaryWriter Begin()
        {
            return new BinaryWriter(new MemoryStream());
        }

        protected void Send(NetMessage message, BinaryWriter payload)
        {
            byte[] body = ((MemoryStream)payload.BaseStream).ToArray();
            MemoryStream frame = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(frame);
            bw.Write((ushort)body.Length);
            bw.Write((ushort)message);
            bw.Write(body);
            mClient.GetStream().Write(frame.GetBuffer(), 0, (int)frame.Length);
        }
    }
}
