/*
 * TCP client that frames outgoing messages and splits incoming bytes back into messages. Send
 * writes the header and payload in one flush. Poll drains the socket into a buffer, dispatches
 * each complete frame in arrival order and keeps any partial tail for the next Poll. The handler
 * table holds one handler per message and persists across connections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace TH
{
    /// <summary>
    /// The reader covers exactly one frame's payload, so reading past it throws rather than running
    /// into the next frame.
    /// </summary>
    public delegate void NetMessageHandler(BinaryReader br);

    /// <summary>
    /// The connection to the game's server. A frame is [ushort payload length][ushort NetMessage]
    /// [payload], little-endian. Poll, called once a frame, hands each whole frame received to the
    /// handler registered for its message.
    /// </summary>
    public class NetworkManager
    {
        private static NetworkManager sInstance = new NetworkManager();

        protected TcpClient mClient;
        protected NetworkStream mStream;
        protected MemoryStream mReceived = new MemoryStream();
        protected Dictionary<NetMessage, NetMessageHandler> mHandlers = new Dictionary<NetMessage, NetMessageHandler>();

        public static NetworkManager Instance
        {
            get { return sInstance; }
        }

        public void Connect(string address, int port)
        {
            // Closing first also empties the receive buffer, so bytes from an earlier connection
            // never mix with the new one's frames.
            Disconnect();
            mClient = new TcpClient();
            mClient.Connect(address, port);
            mStream = mClient.GetStream();
        }

        public void Disconnect()
        {
            if (mClient != null)
            {
                mClient.Close();
                mClient = null;
                mStream = null;
            }
            mReceived.SetLength(0);
        }

        public void RegisterHandler(NetMessage message, NetMessageHandler handler)
        {
            mHandlers[message] = handler;
        }

        public void Send(NetMessage message, byte[] payload)
        {
            BinaryWriter bw = new BinaryWriter(mStream);
            bw.Write((ushort)payload.Length);
            bw.Write((ushort)message);
            bw.Write(payload);
            bw.Flush();
        }

        /// <summary>
        /// Writes a name as a fixed-width UTF-16 block of MAX_PLAYER_NAME_WSTR + 1 units, NUL
        /// padded, as the records read it.
        /// </summary>
        public static void WriteName(BinaryWriter bw, string name)
        {
            byte[] block = new byte[(Defines.MAX_PLAYER_NAME_WSTR + 1) * 2];
            byte[] text = Encoding.Unicode.GetBytes(name ?? "");
            // At most block.Length - 2 bytes are copied, so the last UTF-16 unit is always NUL and
            // longer names are cut off.
            Array.Copy(text, block, Math.Min(text.Length, block.Length - 2));
            bw.Write(block);
        }

        public void Poll()
        {
            if (mStream == null)
            {
                return;
            }
            byte[] buffer = new byte[4096];
            // Drains the bytes the socket already holds before parsing.
            while (mClient.Available > 0)
            {
                int read = mStream.Read(buffer, 0, buffer.Length);
                mReceived.Seek(0, SeekOrigin.End);
                mReceived.Write(buffer, 0, read);
            }

            byte[] data = mReceived.ToArray();
            int offset = 0;
            while (data.Length - offset >= 4)
            {
                int length = BitConverter.ToUInt16(data, offset);
                // Stops at a partial frame: with 10 bytes buffered and a header giving length 3,
                // that frame takes 7 bytes, and the 3 left over are fewer than a header, so they
                // wait.
                if (data.Length - offset - 4 < length)
                {
                    break;
                }
                NetMessage message = (NetMessage)BitConverter.ToUInt16(data, offset + 2);
                BinaryReader br = new BinaryReader(new MemoryStream(data, offset + 4, length));
                // The offset advances before the handler runs, so a message with no handler is
                // still consumed and dropped.
                offset += 4 + length;
                NetMessageHandler handler;
                if (mHandlers.TryGetValue(message, out handler))
                {
                    handler(br);
                }
            }
            // Keeps only the unconsumed tail, which becomes the start of the next Poll's data.
            mReceived = new MemoryStream();
            mReceived.Write(data, offset, data.Length - offset);
        }
    }
}
