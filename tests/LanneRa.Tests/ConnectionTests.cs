/*
 * Checks the component's settings and both transports. The settings test needs no board, and the
 * Ethernet tests connect through Ng to the board it started. The RS232 tests go through an
 * Rs232Bridge that links a COM name to a TCP port, either the board's RS232 port or a Peer whose
 * answers the test scripts. Each RS232 test uses its own COM number. Each single-value read there
 * is one 10-byte frame, and the Peer tests count on that.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace LanneRa.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void NewComponent_HoldsDesignerDefaults_AndSettersKeepTheirRules()
        {
            test ng = new test();
            Assert.Equal(test.TpcCon.ETHERNET, ng.PortType);
            Assert.Equal("10.0.0.80", ng.IpAddr);
            Assert.Equal(6000, ng.IPPort);
            Assert.Equal(5000, ng.EthernetTimeOut);
            Assert.Equal(115200, ng.BaudRate);
            Assert.Equal(1, ng.ComPort);
            Assert.Equal(5000, ng.RS232TimeOut);
            Assert.Equal(1, ng.NumBlockOnEvent);

            ng.IpAddr = "127.0.0.1";
            ng.BaudRate = 9600;
            ng.ComPort = 3;
            Assert.Equal("127.0.0.1", ng.IpAddr);
            Assert.Equal(9600, ng.BaudRate);
            Assert.Equal(3, ng.ComPort);

            ng.IpAddr = "";
            ng.BaudRate = 12345;
            ng.ComPort = 0;
            ng.IPPort = 0;
            ng.EthernetTimeOut = 0;
            ng.RS232TimeOut = 0;
            ng.NumBlockOnEvent = 0;
            Assert.Equal("10.0.0.80", ng.IpAddr);
            Assert.Equal(115200, ng.BaudRate);
            Assert.Equal(1, ng.ComPort);
            Assert.Equal(6000, ng.IPPort);
            Assert.Equal(5000, ng.EthernetTimeOut);
            Assert.Equal(5000, ng.RS232TimeOut);
            Assert.Equal(1, ng.NumBlockOnEvent);
            Assert.Equal("NO TYPE", Assert.Throws<Exception>(() => ng.PortType = (test.TpcCon)2).Message);
        }

        [Fact]
        public void Ethernet_ConnectsToIpAddrAndPort_AndCloses()
        {
            test ng = Ng.Ethernet();
            ng.WriteInt32(0x20000, 7);
            Assert.Equal(7, ng.ReadInt32(0x20000));
            ng.Close();
            // After Close there is no connection left, so any read throws.
            Assert.ThrowsAny<Exception>(() => ng.ReadInt32(0x20000));
        }

        [Fact]
        public void Ethernet_CloseBeforeConnect_AndNoListener_Throw()
        {
            Assert.Equal("NO CONNECT", Assert.Throws<Exception>(() => new test().Close()).Message);

            // A listener started on port 0 gets a free port; stopping it leaves that port with
            // nothing listening, so Connect must fail.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.Throws<Exception>(() => Ng.Ethernet(port));
        }

        [Fact]
        public void Rs232_FramesMemoryAndCalls_ThroughSerialLine()
        {
            // The bridge links COM11 to the board's RS232 port, and the component then opens COM11
            // as its serial line.
            using (new Rs232Bridge(11, Ng.Board.Rs232Port))
            {
                test ng = Ng.Rs232(11);
                byte[] data = new byte[255];
                for (int i = 0; i < data.Length; i++)
                    data[i] = (byte)(200 - i);
                ng.WriteCharMemory(0x21000, data.Length, data);
                Assert.Equal(data, ng.ReadCharMemory(0x21000, data.Length));
                // a read asks for its length in one byte
                Assert.Equal("MAX LEN DATA", Assert.Throws<Exception>(() => ng.ReadCharMemory(0x21000, 256)).Message);

                ng.WriteInt32(0x21100, -123456789);
                Assert.Equal(-123456789, ng.ReadInt32(0x21100));

                // The board answers a call to 132560 with the 2 bytes stored at that address, so
                // storing 0x34, 0x12 there makes Ng_Adc answer 0x1234, low byte first.
                ng.WriteCharMemory(132560, 2, new byte[] { 0x34, 0x12 });
                Assert.Equal(0x1234, ng.BoardNg.Hardware.Ng_Adc(1));
                // Px_Init is only expected to return without an exception.
                ng.BoardNg.Interpola.Px_Init();
                ng.Close();
            }
        }

        [Fact]
        public void Rs232_AnswerWithWrongChecksum_IsAskedForAgain()
        {
            // each answer comes first with a byte changed on the line, then as the board sent it
            Queue<byte[]> answers = new Queue<byte[]>();
            foreach (byte[] data in new[] { new byte[] { 0x15, 0xCD, 0x5B, 0x07 }, new byte[] { 0x42 } })
            {
                // Each answer is framed as the board frames it: 90, the data, then the NOT of the
                // byte sum. For the data 0x42 the sum is 0x5A + 0x42 = 0x9C, so the checksum is
                // 0x63.
                byte[] answer = [90, .. data, 0];
                for (int i = 0; i < answer.Length - 1; i++)
                    answer[^1] += answer[i];
                answer[^1] = (byte)~answer[^1];
                byte[] changed = (byte[])answer.Clone();
                // Flipping a bit of the first data byte leaves the frame's checksum unmatched.
                changed[1] ^= 0x10;
                answers.Enqueue(changed);
                answers.Enqueue(answer);
            }
            int got = 0;
            // A read request is one 10-byte frame: sync, sequence, count and flags, id, 4 address
            // bytes, length and checksum. So the peer answers each time its running count of
            // received bytes reaches a multiple of 10, however the bytes are split on the way.
            using (Peer board = new Peer(packet => (got += packet.Length) % 10 != 0 ? null : answers.Dequeue()))
            using (new Rs232Bridge(14, board.Port))
            {
                test ng = Ng.Rs232(14);
                // The bytes 0x15, 0xCD, 0x5B, 0x07, low byte first, make 0x075BCD15, which is
                // 123456789.
                Assert.Equal(123456789, ng.ReadInt32(0x21300));
                Assert.Equal(0x42, ng.ReadByte(0x21310));
                ng.Close();
                // the same frame, with the same sequence number, again
                Assert.Equal(board.Received.GetRange(0, 10), board.Received.GetRange(10, 10));
            }
        }

        [Fact]
        public void Rs232_SilentBoard_IsRetriedThenTimesOut()
        {
            using (Peer silent = new Peer(packet => null))
            using (new Rs232Bridge(12, silent.Port))
            {
                test ng = new test();
                ng.PortType = test.TpcCon.RS232;
                ng.ComPort = 12;
                ng.RS232TimeOut = 100;
                ng.Connect();
                // No answer ever comes: the read sends its 10-byte frame, waits 100 ms, sends it
                // three more times and then throws. The peer's 40 bytes are those four frames.
                Assert.Equal("RS232 TIMEOUT RX", Assert.Throws<Exception>(() => ng.ReadInt32(0x21200)).Message);
                ng.Close();
                Assert.Equal(4 * 10, silent.Received.Count);
            }
        }
    }
}
