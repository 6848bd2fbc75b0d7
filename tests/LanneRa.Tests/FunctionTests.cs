/*
 * Checks the function wrappers of BoardNg over Ethernet. A call goes out as a header (id 4, answer
 * length and the function's address), followed by its parameters, and the answer is decoded low
 * byte first. The first test presets the answers in the board's memory at the function addresses.
 * The second lets a Peer record exactly what is sent.
 */
using System;
using Xunit;

namespace LanneRa.Tests
{
    public class FunctionTests
    {
        [Fact]
        public void Wrappers_DecodeTheBoardsAnswer()
        {
            test ng = Ng.Ethernet();
            // The board answers a call with the bytes stored at the function's address: 0xCD, 0xAB
            // at 132560 make Ng_Adc answer 0xABCD.
            ng.WriteCharMemory(132560, 2, new byte[] { 0xCD, 0xAB });
            ng.WriteCharMemory(132188, 4, new byte[] { 0x78, 0x56, 0x34, 0x92 });
            ng.WriteCharMemory(131750, 1, new byte[] { 9 });
            Assert.Equal(0xABCD, ng.BoardNg.Hardware.Ng_Adc(2));
            Assert.Equal(unchecked((int)0x92345678), ng.BoardNg.CanOpen.ReadObj(1, 0x6064, 0, 4));
            Assert.Equal(9, ng.BoardNg.Interpola.Px_Moveto(100, 1, 1, 2, 3, 4, 5, 6));
            ng.Close();
        }

        [Fact]
        public void Parameters_ReachTheBoard_LastFirst_EachInItsWidth()
        {
            // Answers each packet with packet[2] zero bytes, the low length byte of a call header.
            using (Peer board = new Peer(packet => new byte[packet[2]]))
            {
                test ng = Ng.Ethernet(board.Port);
                ng.BoardNg.CanOpen.WriteObj(7, 0x6040, 2, 4, 0x11223344);
                // The header is id 4, answer length 1, and address 0x00020456 (132182) low byte
                // first. Then come the five parameters as 4 bytes each, last first: 0x11223344, 4,
                // 2, 0x6040, 7.
                Assert.Equal(new byte[] {
                    4, 0, 1, 0, 0x56, 0x04, 0x02, 0x00,
                    0x44, 0x33, 0x22, 0x11, 4, 0, 0, 0, 2, 0, 0, 0, 0x40, 0x60, 0, 0, 7, 0, 0, 0 }, board.Received);

                board.Received.Clear();
                byte[] par = new byte[12];
                BitConverter.GetBytes(-5).CopyTo(par, 0);
                BitConverter.GetBytes(1.5).CopyTo(par, 4);
                ng.CallIfs(1000, 2, 2, par, new byte[] { 4, 8 });
                // Address 1000 goes out as 0xE8, 0x03. The 12 parameter bytes, an Int32 and a
                // double as the widths 4 and 8 say, follow in the order given.
                Assert.Equal(new byte[] { 4, 0, 2, 0, 0xE8, 0x03, 0, 0 }, board.Received.GetRange(0, 8));
                Assert.Equal(par, board.Received.GetRange(8, board.Received.Count - 8));
                ng.Close();
            }
        }
    }
}
