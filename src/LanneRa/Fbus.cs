/*
 * Wraps calls to the shared test object's CallIfs in typed methods, grouped into Interp, CanRes
 * and HwRes. Each method packs its arguments into a byte buffer of 4-byte little-endian slots,
 * taking the parameters in reverse of their declared order. It also builds a len array giving 4
 * for every slot, and passes both with its own constant identifier, a result byte count and the
 * slot count. Any returned value is rebuilt low byte first from the array CallIfs gives back. The
 * classes keep no state besides the test reference from their constructor, and no call order is
 * enforced here.
 */
using System;

namespace LanneRa
{
	/// <summary>
	/// Wrappers for the Px_ calls, whose identifiers all fall between 131744 and 131816; each call
	/// builds its own buffers and is independent of the others.
	/// </summary>
	public class Interp
	{
		
		/// <summary>
		/// Set only by the constructor and used by every method; it is not null-checked, so a null
		/// surfaces as a NullReferenceException on the first call.
		/// </summary>
		private test MainCsNg;
		
		/// <summary>
		/// Stores the reference as given; SystemNg hands this class, CanRes and HwRes the same
		/// instance.
		/// </summary>
		public Interp(test Cs)
		{
			MainCsNg = Cs;
		}
		
		/// <summary>
		/// Sends eight slots (32 bytes) and returns the single result byte.
		/// </summary>
		public byte Px_Moveto(int Vel, byte Ferma, int PosX, int PosY, int PosZ, int PosA, int PosB, int PosC)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[8];
			len[7] = 4;
			len[6] = 4;
			len[5] = 4;
			len[4] = 4;
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			// Offsets: PosC 0-3, PosB 4-7, PosA 8-11, PosZ 12-15, PosY 16-19, PosX 20-23, Ferma
			// 24-27, Vel 28-31, which is the signature read backwards.
			byte[] par = new byte[32];
			// Each int is split lowest byte first with shifts, so PosC = 1000 (0x3E8) gives E8 03
			// 00 00 and PosC = -1 gives FF FF FF FF.
			par[0] = (byte)PosC;
			par[1] = (byte)(PosC >> 8);
			par[2] = (byte)(PosC >> 16);
			par[3] = (byte)(PosC >> 24);
			par[4] = (byte)PosB;
			par[5] = (byte)(PosB >> 8);
			par[6] = (byte)(PosB >> 16);
			par[7] = (byte)(PosB >> 24);
			par[8] = (byte)PosA;
			par[9] = (byte)(PosA >> 8);
			par[10] = (byte)(PosA >> 16);
			par[11] = (byte)(PosA >> 24);
			par[12] = (byte)PosZ;
			par[13] = (byte)(PosZ >> 8);
			par[14] = (byte)(PosZ >> 16);
			par[15] = (byte)(PosZ >> 24);
			par[16] = (byte)PosY;
			par[17] = (byte)(PosY >> 8);
			par[18] = (byte)(PosY >> 16);
			par[19] = (byte)(PosY >> 24);
			par[20] = (byte)PosX;
			par[21] = (byte)(PosX >> 8);
			par[22] = (byte)(PosX >> 16);
			par[23] = (byte)(PosX >> 24);
			// A byte argument takes the low byte of its slot and the upper three bytes are zeroed,
			// so Ferma = 5 gives 05 00 00 00.
			par[24] = Ferma;
			par[25] = 0;
			par[26] = 0;
			par[27] = 0;
			par[28] = (byte)Vel;
			par[29] = (byte)(Vel >> 8);
			par[30] = (byte)(Vel >> 16);
			par[31] = (byte)(Vel >> 24);
			// After the identifier come the result byte count (1), the slot count (8), the buffer
			// and the per-slot sizes; in every method the slot count equals len.Length and
			// par.Length / 4.
			val = MainCsNg.CallIfs(131750, 1, 8, par, len);
			// Only the first byte of the returned array is read, and it is returned unchanged.
			ret = val[0];
			return ret;
		}
		
		public void Px_Init()
		{
			// With no arguments, the buffer and sizes are null, the slot count is 0, and the
			// result count is 0 because nothing is read back.
			MainCsNg.CallIfs(131744, 0, 0, null, null);
		}
		
		/// <summary>
		/// Two single-byte slots: Ax2 at offset 0, Ax1 at offset 4.
		/// </summary>
		public byte Px_SetPiano(byte Ax1, byte Ax2)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			par[0] = Ax2;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			par[4] = Ax1;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			val = MainCsNg.CallIfs(131756, 1, 2, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Same layout as Px_Moveto without the Ferma slot, so Vel moves to offsets 24-27 and the
		/// buffer is 28 bytes.
		/// </summary>
		public byte Px_LineTo(int Vel, int PosX, int PosY, int PosZ, int PosA, int PosB, int PosC)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[7];
			len[6] = 4;
			len[5] = 4;
			len[4] = 4;
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[28];
			par[0] = (byte)PosC;
			par[1] = (byte)(PosC >> 8);
			par[2] = (byte)(PosC >> 16);
			par[3] = (byte)(PosC >> 24);
			par[4] = (byte)PosB;
			par[5] = (byte)(PosB >> 8);
			par[6] = (byte)(PosB >> 16);
			par[7] = (byte)(PosB >> 24);
			par[8] = (byte)PosA;
			par[9] = (byte)(PosA >> 8);
			par[10] = (byte)(PosA >> 16);
			par[11] = (byte)(PosA >> 24);
			par[12] = (byte)PosZ;
			par[13] = (byte)(PosZ >> 8);
			par[14] = (byte)(PosZ >> 16);
			par[15] = (byte)(PosZ >> 24);
			par[16] = (byte)PosY;
			par[17] = (byte)(PosY >> 8);
			par[18] = (byte)(PosY >> 16);
			par[19] = (byte)(PosY >> 24);
			par[20] = (byte)PosX;
			par[21] = (byte)(PosX >> 8);
			par[22] = (byte)(PosX >> 16);
			par[23] = (byte)(PosX >> 24);
			par[24] = (byte)Vel;
			par[25] = (byte)(Vel >> 8);
			par[26] = (byte)(Vel >> 16);
			par[27] = (byte)(Vel >> 24);
			val = MainCsNg.CallIfs(131762, 1, 7, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Ten slots: CentroY 0-3, CentroX 4-7, PosC down to PosX at 8-31, Senso as a zero-padded
		/// byte at 32-35, and Vel at 36-39.
		/// </summary>
		public byte Px_ArcTo(int Vel, byte Senso, int PosX, int PosY, int PosZ, int PosA, int PosB, int PosC, int CentroX, int CentroY)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[10];
			len[9] = 4;
			len[8] = 4;
			len[7] = 4;
			len[6] = 4;
			len[5] = 4;
			len[4] = 4;
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[40];
			par[0] = (byte)CentroY;
			par[1] = (byte)(CentroY >> 8);
			par[2] = (byte)(CentroY >> 16);
			par[3] = (byte)(CentroY >> 24);
			par[4] = (byte)CentroX;
			par[5] = (byte)(CentroX >> 8);
			par[6] = (byte)(CentroX >> 16);
			par[7] = (byte)(CentroX >> 24);
			par[8] = (byte)PosC;
			par[9] = (byte)(PosC >> 8);
			par[10] = (byte)(PosC >> 16);
			par[11] = (byte)(PosC >> 24);
			par[12] = (byte)PosB;
			par[13] = (byte)(PosB >> 8);
			par[14] = (byte)(PosB >> 16);
			par[15] = (byte)(PosB >> 24);
			par[16] = (byte)PosA;
			par[17] = (byte)(PosA >> 8);
			par[18] = (byte)(PosA >> 16);
			par[19] = (byte)(PosA >> 24);
			par[20] = (byte)PosZ;
			par[21] = (byte)(PosZ >> 8);
			par[22] = (byte)(PosZ >> 16);
			par[23] = (byte)(PosZ >> 24);
			par[24] = (byte)PosY;
			par[25] = (byte)(PosY >> 8);
			par[26] = (byte)(PosY >> 16);
			par[27] = (byte)(PosY >> 24);
			par[28] = (byte)PosX;
			par[29] = (byte)(PosX >> 8);
			par[30] = (byte)(PosX >> 16);
			par[31] = (byte)(PosX >> 24);
			par[32] = Senso;
			par[33] = 0;
			par[34] = 0;
			par[35] = 0;
			par[36] = (byte)Vel;
			par[37] = (byte)(Vel >> 8);
			par[38] = (byte)(Vel >> 16);
			par[39] = (byte)(Vel >> 24);
			val = MainCsNg.CallIfs(131768, 1, 10, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Like Px_ArcTo with Raggio added at offsets 0-3, which pushes every other slot four bytes
		/// later; 11 slots, 44 bytes.
		/// </summary>
		public byte Px_ArcTo1(int Vel, byte Senso, int PosX, int PosY, int PosZ, int PosA, int PosB, int PosC, int CentroX, int CentroY, int Raggio)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[11];
			len[10] = 4;
			len[9] = 4;
			len[8] = 4;
			len[7] = 4;
			len[6] = 4;
			len[5] = 4;
			len[4] = 4;
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[44];
			par[0] = (byte)Raggio;
			par[1] = (byte)(Raggio >> 8);
			par[2] = (byte)(Raggio >> 16);
			par[3] = (byte)(Raggio >> 24);
			par[4] = (byte)CentroY;
			par[5] = (byte)(CentroY >> 8);
			par[6] = (byte)(CentroY >> 16);
			par[7] = (byte)(CentroY >> 24);
			par[8] = (byte)CentroX;
			par[9] = (byte)(CentroX >> 8);
			par[10] = (byte)(CentroX >> 16);
			par[11] = (byte)(CentroX >> 24);
			par[12] = (byte)PosC;
			par[13] = (byte)(PosC >> 8);
			par[14] = (byte)(PosC >> 16);
			par[15] = (byte)(PosC >> 24);
			par[16] = (byte)PosB;
			par[17] = (byte)(PosB >> 8);
			par[18] = (byte)(PosB >> 16);
			par[19] = (byte)(PosB >> 24);
			par[20] = (byte)PosA;
			par[21] = (byte)(PosA >> 8);
			par[22] = (byte)(PosA >> 16);
			par[23] = (byte)(PosA >> 24);
			par[24] = (byte)PosZ;
			par[25] = (byte)(PosZ >> 8);
			par[26] = (byte)(PosZ >> 16);
			par[27] = (byte)(PosZ >> 24);
			par[28] = (byte)PosY;
			par[29] = (byte)(PosY >> 8);
			par[30] = (byte)(PosY >> 16);
			par[31] = (byte)(PosY >> 24);
			par[32] = (byte)PosX;
			par[33] = (byte)(PosX >> 8);
			par[34] = (byte)(PosX >> 16);
			par[35] = (byte)(PosX >> 24);
			par[36] = Senso;
			par[37] = 0;
			par[38] = 0;
			par[39] = 0;
			par[40] = (byte)Vel;
			par[41] = (byte)(Vel >> 8);
			par[42] = (byte)(Vel >> 16);
			par[43] = (byte)(Vel >> 24);
			val = MainCsNg.CallIfs(131774, 1, 11, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Like Px_ArcTo1 without the CentroX and CentroY slots: Raggio 0-3, PosC to PosX 4-27,
		/// Senso 28-31, Vel 32-35.
		/// </summary>
		public byte Px_ArcTo2(int Vel, byte Senso, int PosX, int PosY, int PosZ, int PosA, int PosB, int PosC, int Raggio)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[9];
			len[8] = 4;
			len[7] = 4;
			len[6] = 4;
			len[5] = 4;
			len[4] = 4;
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[36];
			par[0] = (byte)Raggio;
			par[1] = (byte)(Raggio >> 8);
			par[2] = (byte)(Raggio >> 16);
			par[3] = (byte)(Raggio >> 24);
			par[4] = (byte)PosC;
			par[5] = (byte)(PosC >> 8);
			par[6] = (byte)(PosC >> 16);
			par[7] = (byte)(PosC >> 24);
			par[8] = (byte)PosB;
			par[9] = (byte)(PosB >> 8);
			par[10] = (byte)(PosB >> 16);
			par[11] = (byte)(PosB >> 24);
			par[12] = (byte)PosA;
			par[13] = (byte)(PosA >> 8);
			par[14] = (byte)(PosA >> 16);
			par[15] = (byte)(PosA >> 24);
			par[16] = (byte)PosZ;
			par[17] = (byte)(PosZ >> 8);
			par[18] = (byte)(PosZ >> 16);
			par[19] = (byte)(PosZ >> 24);
			par[20] = (byte)PosY;
			par[21] = (byte)(PosY >> 8);
			par[22] = (byte)(PosY >> 16);
			par[23] = (byte)(PosY >> 24);
			par[24] = (byte)PosX;
			par[25] = (byte)(PosX >> 8);
			par[26] = (byte)(PosX >> 16);
			par[27] = (byte)(PosX >> 24);
			par[28] = Senso;
			par[29] = 0;
			par[30] = 0;
			par[31] = 0;
			par[32] = (byte)Vel;
			par[33] = (byte)(Vel >> 8);
			par[34] = (byte)(Vel >> 16);
			par[35] = (byte)(Vel >> 24);
			val = MainCsNg.CallIfs(131780, 1, 9, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Px_Stop and Px_Stop1 differ only in the identifier; neither sends arguments nor reads
		/// anything back.
		/// </summary>
		public void Px_Stop()
		{
			MainCsNg.CallIfs(131786, 0, 0, null, null);
		}
		
		public void Px_Stop1()
		{
			MainCsNg.CallIfs(131792, 0, 0, null, null);
		}
		
		public byte Px_Move()
		{
			byte ret;
			// Requests one result byte with no arguments and returns it.
			byte[] val = MainCsNg.CallIfs(131798, 1, 0, null, null);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Six position slots in the same reverse order as Px_LineTo, with no Vel slot and no
		/// result read.
		/// </summary>
		public void Px_Preset(int PosX, int PosY, int PosZ, int PosA, int PosB, int PosC)
		{
			byte[] len = new byte[6];
			len[5] = 4;
			len[4] = 4;
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[24];
			par[0] = (byte)PosC;
			par[1] = (byte)(PosC >> 8);
			par[2] = (byte)(PosC >> 16);
			par[3] = (byte)(PosC >> 24);
			par[4] = (byte)PosB;
			par[5] = (byte)(PosB >> 8);
			par[6] = (byte)(PosB >> 16);
			par[7] = (byte)(PosB >> 24);
			par[8] = (byte)PosA;
			par[9] = (byte)(PosA >> 8);
			par[10] = (byte)(PosA >> 16);
			par[11] = (byte)(PosA >> 24);
			par[12] = (byte)PosZ;
			par[13] = (byte)(PosZ >> 8);
			par[14] = (byte)(PosZ >> 16);
			par[15] = (byte)(PosZ >> 24);
			par[16] = (byte)PosY;
			par[17] = (byte)(PosY >> 8);
			par[18] = (byte)(PosY >> 16);
			par[19] = (byte)(PosY >> 24);
			par[20] = (byte)PosX;
			par[21] = (byte)(PosX >> 8);
			par[22] = (byte)(PosX >> 16);
			par[23] = (byte)(PosX >> 24);
			MainCsNg.CallIfs(131804, 0, 6, par, len);
		}
		
		public void Px_Cmd(short Comando)
		{
			byte[] len = new byte[1];
			len[0] = 4;
			byte[] par = new byte[4];
			// Only the two low bytes carry Comando and the upper two are zeroed rather than
			// sign-extended, so Comando = -1 gives FF FF 00 00, not the FF FF FF FF that an int -1
			// would give.
			par[0] = (byte)Comando;
			par[1] = (byte)(Comando >> 8);
			par[2] = 0;
			par[3] = 0;
			MainCsNg.CallIfs(131816, 0, 1, par, len);
		}
	}
	
	/// <summary>
	/// Wrappers for the Pxco, object read/write and CAN counter calls; results of one, two or four
	/// bytes are rebuilt low byte first.
	/// </summary>
	public class CanRes
	{
		
		/// <summary>
		/// As in Interp, this is set once by the constructor and used unchecked by every method.
		/// </summary>
		private test MainCsNg;
		
		public CanRes(test Cs)
		{
			MainCsNg = Cs;
		}
		
		public byte Pxco_Init(int Par1, short Par2)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			// Par2, a short, fills offsets 0-1 with 2-3 zeroed; Par1 takes the full slot at 4-7.
			par[0] = (byte)Par2;
			par[1] = (byte)(Par2 >> 8);
			par[2] = 0;
			par[3] = 0;
			par[4] = (byte)Par1;
			par[5] = (byte)(Par1 >> 8);
			par[6] = (byte)(Par1 >> 16);
			par[7] = (byte)(Par1 >> 24);
			val = MainCsNg.CallIfs(132080, 1, 2, par, len);
			ret = val[0];
			return ret;
		}
		
		public byte Pxco_Slowpx(byte Par1)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[1];
			len[0] = 4;
			byte[] par = new byte[4];
			par[0] = Par1;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			val = MainCsNg.CallIfs(132086, 1, 1, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Par2 fills 0-3 and Par1 is a zero-padded byte at 4-7; Pxco_Cfg1 uses the identical
		/// layout with a different identifier.
		/// </summary>
		public byte Pxco_Cfg(byte Par1, int Par2)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			par[0] = (byte)Par2;
			par[1] = (byte)(Par2 >> 8);
			par[2] = (byte)(Par2 >> 16);
			par[3] = (byte)(Par2 >> 24);
			par[4] = Par1;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			val = MainCsNg.CallIfs(132092, 1, 2, par, len);
			ret = val[0];
			return ret;
		}
		
		public ushort Pxco(byte Par1)
		{
			ushort ret;
			byte[] val;
			byte[] len = new byte[1];
			len[0] = 4;
			byte[] par = new byte[4];
			par[0] = Par1;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			val = MainCsNg.CallIfs(132098, 2, 1, par, len);
			// Two result bytes are requested and combined low byte first, so val[0] = 0x34 and
			// val[1] = 0x12 give 0x1234 = 4660.
			ret = val[1];
			ret <<= 8;
			ret += val[0];
			return ret;
		}
		
		public byte Pxco_Nmt(byte Par1, byte Par2)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			par[0] = Par2;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			par[4] = Par1;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			val = MainCsNg.CallIfs(132104, 1, 2, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Five slots in reverse order: Dato 0-3, Len 4-7, SubIndex 8-11, Index 12-15, Node 16-19.
		/// </summary>
		public byte WriteObj(byte Node, ushort Index, sbyte SubIndex, int Len, int Dato)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[5];
			len[4] = 4;
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[20];
			par[0] = (byte)Dato;
			par[1] = (byte)(Dato >> 8);
			par[2] = (byte)(Dato >> 16);
			par[3] = (byte)(Dato >> 24);
			par[4] = (byte)Len;
			par[5] = (byte)(Len >> 8);
			par[6] = (byte)(Len >> 16);
			par[7] = (byte)(Len >> 24);
			// The sbyte is cast to byte, so SubIndex = -1 becomes FF followed by three zero bytes
			// rather than a sign-extended slot.
			par[8] = (byte)SubIndex;
			par[9] = 0;
			par[10] = 0;
			par[11] = 0;
			// Index, a ushort, fills only the low two bytes of its slot.
			par[12] = (byte)Index;
			par[13] = (byte)(Index >> 8);
			par[14] = 0;
			par[15] = 0;
			par[16] = Node;
			par[17] = 0;
			par[18] = 0;
			par[19] = 0;
			val = MainCsNg.CallIfs(132182, 1, 5, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Same layout as WriteObj without the Dato slot, so Len moves to offset 0; four result
		/// bytes are requested.
		/// </summary>
		public int ReadObj(byte Node, ushort Index, sbyte SubIndex, int Len)
		{
			int ret;
			byte[] val;
			byte[] len = new byte[4];
			len[3] = 4;
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[16];
			par[0] = (byte)Len;
			par[1] = (byte)(Len >> 8);
			par[2] = (byte)(Len >> 16);
			par[3] = (byte)(Len >> 24);
			par[4] = (byte)SubIndex;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			par[8] = (byte)Index;
			par[9] = (byte)(Index >> 8);
			par[10] = 0;
			par[11] = 0;
			par[12] = Node;
			par[13] = 0;
			par[14] = 0;
			par[15] = 0;
			val = MainCsNg.CallIfs(132188, 4, 4, par, len);
			// Rebuilds the int low byte first with unchecked shifts, so FF FF FF FF yields -1 and
			// 10 00 00 00 yields 16.
			ret = val[3];
			ret <<= 8;
			ret += val[2];
			ret <<= 8;
			ret += val[1];
			ret <<= 8;
			ret += val[0];
			return ret;
		}
		
		/// <summary>
		/// AddrDati fills 0-3, Len is a zero-padded byte at 4-7, and Id uses two bytes at 8-9 with
		/// 10-11 zeroed; the address is sent as a plain int value.
		/// </summary>
		public byte Pxco_Send(short Id, byte Len, int AddrDati)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[3];
			len[2] = 4;
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[12];
			par[0] = (byte)AddrDati;
			par[1] = (byte)(AddrDati >> 8);
			par[2] = (byte)(AddrDati >> 16);
			par[3] = (byte)(AddrDati >> 24);
			par[4] = Len;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			par[8] = (byte)Id;
			par[9] = (byte)(Id >> 8);
			par[10] = 0;
			par[11] = 0;
			val = MainCsNg.CallIfs(132122, 1, 3, par, len);
			ret = val[0];
			return ret;
		}
		
		public void Read_SdoAc()
		{
			// No arguments and no result read.
			MainCsNg.CallIfs(132128, 0, 0, null, null);
		}
		
		public byte Read_Emcy()
		{
			byte ret;
			// No arguments; returns the first result byte.
			byte[] val = MainCsNg.CallIfs(132140, 1, 0, null, null);
			ret = val[0];
			return ret;
		}
		
		public byte Pxco_Cfg1(byte Par1, int Par2)
		{
			byte ret;
			byte[] val;
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			par[0] = (byte)Par2;
			par[1] = (byte)(Par2 >> 8);
			par[2] = (byte)(Par2 >> 16);
			par[3] = (byte)(Par2 >> 24);
			par[4] = Par1;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			val = MainCsNg.CallIfs(132146, 1, 2, par, len);
			ret = val[0];
			return ret;
		}
		
		/// <summary>
		/// Two full int slots, Par2 then Par1, with nothing read back.
		/// </summary>
		public void Pxco_CfgTo(int Par1, int Par2)
		{
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			par[0] = (byte)Par2;
			par[1] = (byte)(Par2 >> 8);
			par[2] = (byte)(Par2 >> 16);
			par[3] = (byte)(Par2 >> 24);
			par[4] = (byte)Par1;
			par[5] = (byte)(Par1 >> 8);
			par[6] = (byte)(Par1 >> 16);
			par[7] = (byte)(Par1 >> 24);
			MainCsNg.CallIfs(132152, 0, 2, par, len);
		}
		
		public short Can_Error_Cnt(byte NumCan)
		{
			short ret;
			byte[] val;
			byte[] len = new byte[1];
			len[0] = 4;
			byte[] par = new byte[4];
			par[0] = NumCan;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			val = MainCsNg.CallIfs(132158, 2, 1, par, len);
			// The compound shift and add narrow back to short without overflow checks, so val[1] =
			// 0x80 and val[0] = 0x00 give -32768 rather than 32768.
			ret = val[1];
			ret <<= 8;
			ret += val[0];
			return ret;
		}
	}
	
	/// <summary>
	/// Wrappers for the Ng_ calls; every channel or card argument occupies a single zero-padded
	/// byte.
	/// </summary>
	public class HwRes
	{
		
		/// <summary>
		/// As in Interp, this is set once by the constructor and used unchecked by every method.
		/// </summary>
		private test MainCsNg;
		
		public HwRes(test Cs)
		{
			MainCsNg = Cs;
		}
		
		public ushort Ng_Adc(byte Canale)
		{
			ushort ret;
			byte[] val;
			byte[] len = new byte[1];
			len[0] = 4;
			byte[] par = new byte[4];
			par[0] = Canale;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			val = MainCsNg.CallIfs(132560, 2, 1, par, len);
			// The two result bytes are combined low byte first into an unsigned value, so the
			// range is 0-65535.
			ret = val[1];
			ret <<= 8;
			ret += val[0];
			return ret;
		}
		
		/// <summary>
		/// Valore fills 0-3 and Canale fills 4-7; Ng_Dac_Cal packs the same way under another
		/// identifier.
		/// </summary>
		public void Ng_Dac(byte Canale, int Valore)
		{
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			par[0] = (byte)Valore;
			par[1] = (byte)(Valore >> 8);
			par[2] = (byte)(Valore >> 16);
			par[3] = (byte)(Valore >> 24);
			par[4] = Canale;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			MainCsNg.CallIfs(132566, 0, 2, par, len);
		}
		
		public void Ng_Dac_Cal(byte Canale, int Valore)
		{
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			par[0] = (byte)Valore;
			par[1] = (byte)(Valore >> 8);
			par[2] = (byte)(Valore >> 16);
			par[3] = (byte)(Valore >> 24);
			par[4] = Canale;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			MainCsNg.CallIfs(132602, 0, 2, par, len);
		}
		
		public void Ng_Do(byte Card, short Valore)
		{
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			// Valore's two low bytes go to offsets 0-1 with 2-3 zeroed, so a negative short is not
			// sign-extended; Card follows at offset 4.
			par[0] = (byte)Valore;
			par[1] = (byte)(Valore >> 8);
			par[2] = 0;
			par[3] = 0;
			par[4] = Card;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			MainCsNg.CallIfs(132584, 0, 2, par, len);
		}
		
		public ushort Ng_Di(byte Card)
		{
			ushort ret;
			byte[] val;
			byte[] len = new byte[1];
			len[0] = 4;
			byte[] par = new byte[4];
			par[0] = Card;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			val = MainCsNg.CallIfs(132578, 2, 1, par, len);
			// Read back the same way as Ng_Adc: two bytes, low byte first.
			ret = val[1];
			ret <<= 8;
			ret += val[0];
			return ret;
		}
		
		public void Ng_Enc(sbyte Canale, int AddrVar)
		{
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			// AddrVar is sent as a plain int at 0-3, and Canale, cast from sbyte, as a byte at 4.
			par[0] = (byte)AddrVar;
			par[1] = (byte)(AddrVar >> 8);
			par[2] = (byte)(AddrVar >> 16);
			par[3] = (byte)(AddrVar >> 24);
			par[4] = (byte)Canale;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			MainCsNg.CallIfs(132572, 0, 2, par, len);
		}
		
		public sbyte Ng_T0(sbyte Canale)
		{
			sbyte ret;
			byte[] val;
			byte[] len = new byte[1];
			len[0] = 4;
			byte[] par = new byte[4];
			par[0] = (byte)Canale;
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			val = MainCsNg.CallIfs(132590, 1, 1, par, len);
			// The byte is reinterpreted as signed without a check, so 0xFF returns -1 and 0x80
			// returns -128.
			ret = ((sbyte) (val[0]));
			return ret;
		}
		
		public void Ng_Rele(sbyte Canale, sbyte Stato)
		{
			byte[] len = new byte[2];
			len[1] = 4;
			len[0] = 4;
			byte[] par = new byte[8];
			// Both sbytes are cast to byte, so -1 travels as FF followed by three zero bytes;
			// Stato comes first at offset 0.
			par[0] = ((byte) (Stato));
			par[1] = 0;
			par[2] = 0;
			par[3] = 0;
			par[4] = (byte)Canale;
			par[5] = 0;
			par[6] = 0;
			par[7] = 0;
			MainCsNg.CallIfs(132596, 0, 2, par, len);
		}
	}
}
