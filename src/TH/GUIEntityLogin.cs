using System;
using System.IO;
using System.Net.Sockets;

namespace TH
{
    /// <summary>
    /// The login panel. RequestLogin connects to the server of the ServerInfo table and sends the
    /// launch arguments' account and password; an error reply shows the text of the TextKind of
    /// the same name.
    /// </summary>
    public class GUIEntityLogin : GUIEntity
    {
        protected string mMessage;

        public string GetMessage()
        {
            return mMessage;
        }

        public void RequestLogin()
        {
            ServerData server = ServerDataManager.Instance.GetServerData();
            try
            {
                NetworkManager.Instance.Connect(server.mAddress, server.mPort);
            }
            catch (SocketException)
            {
                mMessage = TextDataManager.Instance.GetText(TextKind.TEXT_LS_CONNECT_FAILED);
                return;
            }
            NetworkManager.Instance.RegisterHandler(NetMessage.MSG_PLAYER_LOGIN, HandleLogin);

            MemoryStream payload = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(payload);
            NetworkManager.WriteName(bw, Environment.Instance.GetArgument("account"));
            NetworkManager.WriteName(bw, Environment.Instance.GetArgument("password"));
            NetworkManager.Instance.Send(NetMessage.MSG_PLAYER_LOGIN, payload.ToArray());
        }

        protected void HandleLogin(BinaryReader br)
        {
            NetErrorCode error = (NetErrorCode)br.ReadUInt16();
            if (error == NetErrorCode.ERR_SUCCESSED)
            {
                LocalPlayer.Instance.SetState(PlayerState.PS_AUTHENTICATED);
                Game.Instance.ChangeStage(new StageHall());
                NetworkManager.Instance.Send(NetMessage.MSG_PLAYER_GET, new byte[0]);
                return;
            }

            // ERR_X shows the text of TEXT_X.
            object kind;
            if (Enum.TryParse(typeof(TextKind), "TEXT_" + error.ToString().Substring("ERR_".Length), out kind))
            {
                mMessage = TextDataManager.Instance.GetText((TextKind)kind);
            }
            else
            {
                mMessage = error.ToString();
            }
        }
    }

    public class GUIEntityLoginWebPlayer : GUIEntityLogin
    {
    }

    /// <summary>
    /// The standalone panel has no account fields, so it never logs in by itself.
    /// </summary>
    public class GUIEntityLoginStandalone : GUIEntityLogin
    {
    }
}
