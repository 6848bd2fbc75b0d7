/*
 * Checks writing a program into the board's flash, over Ethernet and over RS232. OpenDeviceFlash
 * sets the start address, each WriteFlash continues where the last one ended, and CloseDeviceFlash
 * ends the sequence. The misuse test shows that the component refuses a write or a close without
 * an open, and a second open before a close. The theory maps the byte the board answers to a write
 * onto the exception messages.
 */
using System;
using Xunit;

namespace LanneRa.Tests
{
    public class FlashTests
    {
        /// <summary>
        /// Byte i is (seed + i * 13) mod 256; for seed 1 the image starts 1, 14, 27.
        /// </summary>
        private static byte[] Program(int len, int seed)
        {
            byte[] pgm = new byte[len];
            for (int i = 0; i < len; i++)
                pgm[i] = (byte)(seed + i * 13);
            return pgm;
        }

        [Fact]
        public void Ethernet_OpenWriteClose_StoresTheProgram()
        {
            test ng = Ng.Ethernet();
            byte[] pgm = Program(300, 1);
            ng.OpenDeviceFlash(0x70000);
            // The count 20 takes only the first 20 bytes of the 300-byte array. The second write
            // continues at 0x70000 + 20, so together the two writes rebuild the whole image.
            ng.WriteFlash(20, pgm);
            ng.WriteFlash(280, pgm[20..]);
            ng.CloseDeviceFlash();
            ng.AutostartFlashPgm(0x70000);
            Assert.Equal(pgm, ng.ReadCharMemory(0x70000, 300));
            ng.Close();
        }

        [Fact]
        public void Rs232_OpenWriteClose_StoresTheProgram()
        {
            using (new Rs232Bridge(13, Ng.Board.Rs232Port))
            {
                test ng = Ng.Rs232(13);
                byte[] pgm = Program(40, 5);
                ng.OpenDeviceFlash(0x71000);
                ng.WriteFlash(25, pgm);
                ng.WriteFlash(15, pgm[25..]);
                ng.CloseDeviceFlash();
                Assert.Equal(pgm, ng.ReadCharMemory(0x71000, 40));
                Assert.Equal("FUNCTION NOT VALID FOR RS232", Assert.Throws<Exception>(() => ng.AutostartFlashPgm(0x71000)).Message);
                ng.Close();
            }
        }

        [Fact]
        public void Misuse_GivesDeviceNotOpenOrNotClosed()
        {
            test ng = Ng.Ethernet();
            // The board started by Ng answers every flash write and close with 0, so these
            // refusals come from the component's own open state.
            Assert.Equal("DEVICE NOT OPEN", Assert.Throws<Exception>(() => ng.WriteFlash(4, new byte[4])).Message);
            Assert.Equal("DEVICE NOT OPEN", Assert.Throws<Exception>(() => ng.CloseDeviceFlash()).Message);
            ng.OpenDeviceFlash(0x72000);
            Assert.Equal("DEVICE NOT CLOSED", Assert.Throws<Exception>(() => ng.OpenDeviceFlash(0x72000)).Message);
            ng.CloseDeviceFlash();
            ng.Close();
        }

        [Theory]
        [InlineData(2, "ERROR WRITE FLASH")]
        [InlineData(3, "ERROR OVERFLOAW FLASH")]
        [InlineData(4, "ERROR ALLOCATION FLASH")]
        [InlineData(76, "ERROR MULTICONDIVISION FLASH")]
        public void BoardAnswerCodes_BecomeExceptions(byte code, string message)
        {
            // the open message gets no answer; the write does
            using (Peer board = new Peer(packet => packet.Length == 8 && packet[0] == 6 ? null : new byte[] { code }))
            {
                test ng = Ng.Ethernet(board.Port);
                ng.OpenDeviceFlash(0x73000);
                // A code of 0, as the board started by Ng sends, lets a write pass; 2, 3, 4 and 76
                // each become the message given with them.
                Assert.Equal(message, Assert.Throws<Exception>(() => ng.WriteFlash(10, new byte[10])).Message);
                ng.Close();
            }
        }
    }
}
