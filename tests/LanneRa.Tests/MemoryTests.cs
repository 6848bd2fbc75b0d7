/*
 * Checks memory reads and writes over Ethernet against the board started by Ng, except one test
 * that uses a Peer to split an answer. The tests cover typed single values, and arrays of 1-, 2-
 * and 4-byte elements up to the 1024-byte limit. They also cover that limit itself, and the named
 * variables of SystemVar and Generic, which read and write the board at their addresses.
 */
using System;
using Xunit;

namespace LanneRa.Tests
{
    public class MemoryTests
    {
        [Fact]
        public void TypedValues_AreWrittenAndReadBack()
        {
            test ng = Ng.Ethernet();
            // The addresses are 16 bytes apart, so no value, the 8-byte double included, overlaps
            // the next one.
            ng.WriteInt32(0x30000, -2000000000);
            ng.WriteInt16(0x30010, -1234);
            ng.WriteUint16(0x30020, 54321);
            ng.WriteByte(0x30030, 250);
            ng.WriteSbyte(0x30040, -100);
            ng.WriteDouble(0x30050, -3.25e10);
            Assert.Equal(-2000000000, ng.ReadInt32(0x30000));
            Assert.Equal(-1234, ng.ReadInt16(0x30010));
            Assert.Equal(54321, ng.ReadUint16(0x30020));
            Assert.Equal(250, ng.ReadByte(0x30030));
            Assert.Equal(-100, ng.ReadSbyte(0x30040));
            Assert.Equal(-3.25e10, ng.ReadDouble(0x30050));

            // the board holds an Int32 low byte first, a double high byte first
            Assert.Equal(BitConverter.GetBytes(-2000000000), ng.ReadCharMemory(0x30000, 4));
            byte[] dbl = BitConverter.GetBytes(-3.25e10);
            Array.Reverse(dbl);
            Assert.Equal(dbl, ng.ReadCharMemory(0x30050, 8));
            ng.Close();
        }

        [Fact]
        public void Arrays_OfEachWidth_AreWrittenAndReadBack()
        {
            test ng = Ng.Ethernet();
            // 1024 bytes, 512 Int16 values and 256 Int32 values are each exactly 1024 bytes, the
            // most one call takes.
            byte[] bytes = new byte[1024];
            Int16[] shorts = new Int16[512];
            Int32[] ints = new Int32[256];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = (byte)(i * 7);
            for (int i = 0; i < shorts.Length; i++)
                shorts[i] = (Int16)(i * -61);
            for (int i = 0; i < ints.Length; i++)
                ints[i] = i * -1000003;
            ng.WriteCharMemory(0x31000, bytes.Length, bytes);
            // the caller's arrays are left as they are: they are compared with what the board holds
            ng.WriteIntMemory(0x32000, shorts.Length, shorts);
            ng.WriteInt32Memory(0x33000, ints.Length, ints);
            Assert.Equal(bytes, ng.ReadCharMemory(0x31000, bytes.Length));
            Assert.Equal(shorts, ng.ReadIntMemory(0x32000, shorts.Length));
            Assert.Equal(ints, ng.ReadInt32Memory(0x33000, ints.Length));
            ng.Close();
        }

        [Fact]
        public void AnswerInSeveralSegments_IsReadWhole()
        {
            byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8 };
            // The peer sends the 8 bytes as 3, 3 and 2, 50 ms apart, so the read must keep
            // receiving until it has all 8.
            using (Peer board = new Peer(packet => data, 3))
            {
                test ng = Ng.Ethernet(board.Port);
                Assert.Equal(data, ng.ReadCharMemory(0x34000, data.Length));
                ng.Close();
            }
        }

        [Fact]
        public void OverTheLengthLimit_GivesMaxLenData()
        {
            test ng = Ng.Ethernet();
            // Each length is one past 1024 bytes: 1025 bytes, 513 Int16 values or 257 Int32
            // values; writes are held to the same limit.
            Assert.Equal("MAX LEN DATA", Assert.Throws<Exception>(() => ng.ReadCharMemory(0x31000, 1025)).Message);
            Assert.Equal("MAX LEN DATA", Assert.Throws<Exception>(() => ng.ReadIntMemory(0x31000, 513)).Message);
            Assert.Equal("MAX LEN DATA", Assert.Throws<Exception>(() => ng.WriteInt32Memory(0x31000, 257, new Int32[257])).Message);
            ng.Close();
        }

        [Fact]
        public void NamedVariables_LandAtTheirAddresses()
        {
            test ng = Ng.Ethernet();
            // Setting a named variable writes the board at its address, as the reads by address
            // show. _SYSTEM_STRING[5] is the byte at its base address + 5.
            ng.SystemVar._SYSTEM_PXC = -987654;
            ng.SystemVar._SYSTEM_STRING[5] = -42;
            ng.Generic.TIMERSCAN = 60000;
            Assert.Equal(-987654, ng.ReadInt32(ng.SystemVar.GetAddr_SYSTEM_PXC()));
            Assert.Equal(-42, ng.ReadSbyte(ng.SystemVar.GetAddr_SYSTEM_STRING() + 5));
            Assert.Equal(60000, ng.ReadUint16(ng.Generic.GetAddrTIMERSCAN()));

            // The property sees a write made by address, so a get reads the board rather than
            // returning a value kept from the last set.
            ng.WriteInt32(ng.SystemVar.GetAddr_SYSTEM_PXC(), 31337);
            Assert.Equal(31337, ng.SystemVar._SYSTEM_PXC);
            Assert.Equal(-42, ng.SystemVar._SYSTEM_STRING[5]);
            Assert.Equal(60000, ng.Generic.TIMERSCAN);
            ng.Close();
        }
    }
}
