// Stand-in for the NG board: plain memory behind the board's Ethernet and RS232 protocols,
// as the LanneRa.test component speaks them. One sparse byte store serves both ports;
// a function call answers the bytes stored at the function's address: over Ethernet as many as the call asks for,
// over RS232, where the call does not say, as many as the function answers (CallAnswer).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NgBoard
{
    public class Board
    {
        private const byte SYNC = 90;

        // The size of the answer of each of the board's functions (LanneRa's BoardNg) that does not answer 1 byte;
        // 0: no answer but the acknowledgement
        private static readonly Dictionary<uint, int> CallAnswer = new Dictionary<uint, int>
        {
            { 131744, 0 }, { 131786, 0 }, { 131792, 0 }, { 131804, 0 }, { 131816, 0 }, { 132128, 0 },
            { 132152, 0 }, { 132566, 0 }, { 132572, 0 }, { 132584, 0 }, { 132596, 0 }, { 132602, 0 },
            { 132098, 2 }, { 132158, 2 }, { 132560, 2 }, { 132578, 2 }, { 132188, 4 }
        };

        private readonly Dictionary<uint, byte> Memory = new Dictionary<uint, byte>();
        private uint FlashAddr;
        private TcpListener EthListener;
        private TcpListener Rs232Listener;

        public Board(int ethernetPort, int rs232Port)
        {
            EthListener = new TcpListener(IPAddress.Loopback, ethernetPort);
            Rs232Listener = new TcpListener(IPAddress.Loopback, rs232Port);
        }

        public int EthernetPort
        {
            get { return ((IPEndPoint)EthListener.LocalEndpoint).Port; }
        }

        public int Rs232Port
        {
            get { return ((IPEndPoint)Rs232Listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            Listen(EthListener, ServeEthernet);
            Listen(Rs232Listener, ServeRs232);
            Console.WriteLine("NG board stand-in: Ethernet on 127.0.0.1:" + EthernetPort + ", RS232 on 127.0.0.1:" + Rs232Port);
        }

        private static void Listen(TcpListener listener, Action<Socket> serve)
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Socket client = listener.AcceptSocket();
                    new Thread(() =>
                    {
                        try
                        {
                            using (client)
                                serve(client);
                        }
                        catch (SocketException)
                        {
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        // Ethernet: [id, 0, length low, length high, address (4 bytes)], then the data
        private void ServeEthernet(Socket s)
        {
            byte[] head = new byte[8];
            while (ReadAll(s, head))
            {
                int len = head[2] | (head[3] << 8);
                uint addr = BitConverter.ToUInt32(head, 4);
                switch (head[0])
                {
                    case 17:
                    case 19:
                    case 3:
                        Log("read", addr, len, null);
                        s.Send(Read(addr, len));
                        break;
                    case 16:
                    case 18:
                    case 2:
                        Log("write", addr, len, null);
                        Write(addr, Receive(s, len));
                        break;
                    case 4:
                        // the parameters came in the same packet as the header
                        byte[] par = Receive(s, s.Available);
                        Log("call", addr, len, par);
                        s.Send(Read(addr, len));
                        break;
                    case 6:
                        Log("open flash", addr, 0, null);
                        FlashAddr = addr;
                        break;
                    case 5:
                        Log("write flash", FlashAddr, len, null);
                        WriteFlash(Receive(s, len));
                        s.Send(new byte[] { 0 });
                        break;
                    case 7:
                        Log("close flash", FlashAddr, 0, null);
                        s.Send(new byte[] { 0 });
                        break;
                    case 100:
                        Log("autostart", addr, 0, null);
                        break;
                    default:
                        Log("unknown " + head[0], addr, len, null);
                        break;
                }
            }
        }

        // RS232: frames [90, sequence, n | flags, n data bytes, checksum]; flag 0x20 ends a message
        private void ServeRs232(Socket s)
        {
            List<byte> message = new List<byte>();
            byte[] sync = new byte[1];
            while (ReadAll(s, sync))
            {
                if (sync[0] != SYNC)
                    continue;
                byte[] head = Receive(s, 2);
                byte[] data = Receive(s, head[1] & 0x0F);
                byte[] frame = [SYNC, .. head, .. data];
                if (Checksum(frame) != Receive(s, 1)[0])
                    continue;
                message.AddRange(data);
                if ((head[1] & 0x20) == 0)
                {
                    s.Send(new byte[] { SYNC });
                    continue;
                }
                s.Send(Rs232Message(message.ToArray()));
                message.Clear();
            }
        }

        // A whole RS232 message: [id, address (4 bytes), ...]
        private byte[] Rs232Message(byte[] m)
        {
            uint addr = m.Length >= 5 ? BitConverter.ToUInt32(m, 1) : 0;
            byte[] rest = m.Length > 5 ? m[5..] : new byte[0];
            switch (m[0])
            {
                case 17:
                case 19:
                case 3:
                    Log("read", addr, rest[0], null);
                    return Reply(Read(addr, rest[0]));
                case 16:
                case 18:
                case 2:
                    Log("write", addr, rest.Length, null);
                    Write(addr, rest);
                    return new byte[] { SYNC };
                case 4:
                    int answer = CallAnswer.TryGetValue(addr, out int size) ? size : 1;
                    Log("call", addr, answer, rest);
                    return answer == 0 ? new byte[] { SYNC } : Reply(Read(addr, answer));
                case 6:
                    Log("open flash", addr, 0, null);
                    FlashAddr = addr;
                    return new byte[] { SYNC };
                case 5:
                    Log("write flash", FlashAddr, rest.Length, null);
                    WriteFlash(rest);
                    return Reply(new byte[] { 0 });
                case 7:
                    Log("close flash", FlashAddr, 0, null);
                    return Reply(new byte[] { 0 });
            }
            Log("unknown " + m[0], addr, rest.Length, null);
            return new byte[] { SYNC };
        }

        // [90, data, checksum]
        private static byte[] Reply(byte[] data)
        {
            byte[] ret = [SYNC, .. data, 0];
            ret[^1] = Checksum(ret[..^1]);
            return ret;
        }

        // bitwise NOT of the byte sum
        private static byte Checksum(byte[] bytes)
        {
            byte sum = 0;
            foreach (byte b in bytes)
                sum += b;
            return (byte)~sum;
        }

        private byte[] Read(uint addr, int len)
        {
            byte[] ret = new byte[len];
            lock (Memory)
            {
                for (int i = 0; i < len; i++)
                    Memory.TryGetValue(addr + (uint)i, out ret[i]);
            }
            return ret;
        }

        private void Write(uint addr, byte[] data)
        {
            lock (Memory)
            {
                for (int i = 0; i < data.Length; i++)
                    Memory[addr + (uint)i] = data[i];
            }
        }

        private void WriteFlash(byte[] data)
        {
            lock (Memory)
            {
                Write(FlashAddr, data);
                FlashAddr += (uint)data.Length;
            }
        }

        private static void Log(string what, uint addr, int len, byte[] par)
        {
            Console.WriteLine(what + " addr " + addr + " len " + len + (par == null ? "" : " par " + Convert.ToHexString(par)));
        }

        private static byte[] Receive(Socket s, int len)
        {
            byte[] ret = new byte[len];
            if (!ReadAll(s, ret))
                throw new SocketException((int)SocketError.ConnectionReset);
            return ret;
        }

        private static bool ReadAll(Socket s, byte[] buf)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int n = s.Receive(buf, got, buf.Length - got, SocketFlags.None);
                if (n == 0)
                    return false;
                got += n;
            }
            return true;
        }
    }
}
