using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using LanneRa;
using NgBoard;

// the RS232 tests count on their answers coming in time: one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LanneRa.Tests
{
    // The stand-in board, started once in process on free loopback ports, and components connected to it
    public static class Ng
    {
        /// <summary>
        /// The board is started once, on first use, and all tests share its memory. That is why
        /// each test works at addresses of its own.
        /// </summary>
        public static readonly Board Board = StartBoard();

        private static Board StartBoard()
        {
            // Port 0 lets the system choose free ports. The ports are read back from the listeners
            // after Start.
            Board board = new Board(0, 0);
            board.Start();
            return board;
        }

        public static test Ethernet()
        {
            return Ethernet(Board.EthernetPort);
        }

        public static test Ethernet(int port)
        {
            test ng = new test();
            ng.IpAddr = "127.0.0.1";
            ng.IPPort = port;
            ng.Connect();
            return ng;
        }

        // the component on COM<comPort>, which a Rs232Bridge must link first
        public static test Rs232(int comPort)
        {
            test ng = new test();
            ng.PortType = test.TpcCon.RS232;
            ng.ComPort = comPort;
            ng.Connect();
            return ng;
        }
    }

    // socat links a pseudo terminal as COM<n> in the working directory to a TCP port on 127.0.0.1
    public class Rs232Bridge : IDisposable
    {
        private Process Socat;
        private string Link;

        public Rs232Bridge(int comPort, int tcpPort)
        {
            Link = "COM" + comPort;
            // A link left from an earlier run is removed, so the wait below sees only the new one.
            File.Delete(Link);
            Socat = Process.Start("socat", "PTY,link=" + Link + ",raw,echo=0 TCP:127.0.0.1:" + tcpPort);
            // This waits at most 100 × 50 ms = 5 s for socat to make the link. If it never
            // appears, the wait just ends, and the Connect that follows fails.
            for (int i = 0; i < 100 && !File.Exists(Link); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            // socat is stopped and waited for before its link is deleted.
            Socat.Kill();
            Socat.WaitForExit();
            File.Delete(Link);
        }
    }

    // A TCP peer of the test's own: records what it receives and answers each packet as the test says (null: silence),
    // in segments of at most segment bytes, 50 ms apart
    public class Peer : IDisposable
    {
        private TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<byte> Received = new List<byte>();

        public Peer(Func<byte[], byte[]> answer, int segment = int.MaxValue)
        {
            Listener.Start();
            Task.Run(() =>
            {
                // Only the first connection is accepted and served.
                using (Socket s = Listener.AcceptSocket())
                {
                    byte[] buf = new byte[4096];
                    int n;
                    // Receive gives 0 when the other side closes, which ends the loop.
                    while ((n = s.Receive(buf)) > 0)
                    {
                        lock (Received)
                            Received.AddRange(buf[..n]);
                        byte[] reply = answer(buf[..n]);
                        for (int i = 0; reply != null && i < reply.Length; i += segment)
                        {
                            // The 50 ms gap lets each segment arrive on its own, so the reader
                            // must gather them into one answer.
                            if (i > 0)
                                Thread.Sleep(50);
                            s.Send(reply[i..Math.Min(i + segment, reply.Length)]);
                        }
                    }
                }
            });
        }

        public int Port
        {
            get { return ((IPEndPoint)Listener.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            Listener.Stop();
        }
    }
}
