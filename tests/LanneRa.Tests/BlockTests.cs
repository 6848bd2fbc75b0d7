/*
 * Checks that PuthEthBlock sends an array to the board in 1024-byte pieces, each at the next
 * 1024-byte address, and that its events count bytes, not elements. Each test hooks the events
 * before sending, then reads the pieces back with the typed reads. The first two tests run with
 * and without a SynchronizationContext on the thread, and under RS232 the call is refused.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace LanneRa.Tests
{
    public class BlockTests
    {
        [Fact]
        public void Int32Block_Lands_AndReportsProgressInBytes()
        {
            // a form's thread has a SynchronizationContext: the events are sent through it
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            test ng = Ng.Ethernet();
            List<TxBlock> tx = new List<TxBlock>();
            List<TxBlock> end = new List<TxBlock>();
            ng.OnTxBlock += (s, e) => tx.Add(e);
            ng.OnEndBlock += (s, e) => end.Add(e);
            int[] data = new int[1000];
            for (int i = 0; i < data.Length; i++)
                data[i] = i * 3 - 1500;

            ng.PuthEthBlock(0x40000, data, data.Length);

            // 1000 Int32 values are 4000 bytes, sent as four 1024-byte pieces. 1024 of 4000 gives
            // 25 percent and 2048 gives 51, since the fraction is cut off. The last piece still
            // reports a whole 1024, so PartialTx reaches 4096 while PercentTx stops at 100, and
            // one more event repeats that final state.
            Assert.Equal(new[] { 25, 51, 76, 100, 100 }, tx.ConvertAll(e => e.PercentTx));
            Assert.Equal(new[] { 1024, 2048, 3072, 4096, 4096 }, tx.ConvertAll(e => e.PartialTx));
            Assert.All(tx, e => Assert.Equal(4000, e.TotalBytes));
            Assert.Single(end);
            Assert.Equal(100, end[0].PercentTx);
            // Piece k holds 256 values at 0x40000 + k * 1024; the last holds the 232 left over
            // from 1000.
            for (int k = 0; k < 4; k++)
                Assert.Equal(data[(k * 256)..Math.Min(k * 256 + 256, 1000)],
                             ng.ReadInt32Memory(0x40000 + k * 1024, Math.Min(256, 1000 - k * 256)));
            ng.Close();
        }

        [Fact]
        public void Int16AndByteBlocks_Land_WithTheirByteTotals()
        {
            // a console program's thread has none: the events are raised on the calling thread
            SynchronizationContext.SetSynchronizationContext(null);
            test ng = Ng.Ethernet();
            List<TxBlock> end = new List<TxBlock>();
            ng.OnEndBlock += (s, e) => end.Add(e);
            ng.NumBlockOnEvent = 2;
            Int16[] shorts = new Int16[600];
            byte[] bytes = new byte[1500];
            for (int i = 0; i < shorts.Length; i++)
                shorts[i] = (Int16)(-7 * i);
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = (byte)(i % 251);

            ng.PuthEthBlock(0x50000, shorts, shorts.Length);
            ng.PuthEthBlock(0x60000, bytes, bytes.Length);

            // TotalBytes counts bytes: 600 Int16 values give 1200, and 1500 bytes give 1500.
            Assert.Equal(new[] { 1200, 1500 }, end.ConvertAll(e => e.TotalBytes));
            // Each block splits at 1024 bytes, which is 512 Int16 values; the rest, 88 values or
            // 476 bytes, lands at the base + 0x400.
            Assert.Equal(shorts[..512], ng.ReadIntMemory(0x50000, 512));
            Assert.Equal(shorts[512..], ng.ReadIntMemory(0x50400, 88));
            Assert.Equal(bytes[..1024], ng.ReadCharMemory(0x60000, 1024));
            Assert.Equal(bytes[1024..], ng.ReadCharMemory(0x60400, 476));
            ng.Close();
        }

        [Fact]
        public void Block_UnderRs232_IsRefused()
        {
            // The component is never connected, so the port type alone makes the call fail.
            test ng = new test();
            ng.PortType = test.TpcCon.RS232;
            Assert.Equal("Function Only Ethernet Mode", Assert.Throws<Exception>(() => ng.PuthEthBlock(0x40000, new byte[10], 10)).Message);
        }
    }
}
