/*
 * Builds Interp, CanRes and HwRes around the same test instance passed to the constructor.
 */
namespace LanneRa
{
	public class SystemNg
	{
		private test MainCsNg;
		public Interp Interpola;
		public CanRes CanOpen;
		public HwRes Hardware;
		
		public SystemNg(test Cs)
		{
			
			MainCsNg = Cs;
			
			Interpola = new Interp(Cs);
			CanOpen = new CanRes(Cs);
			Hardware = new HwRes(Cs);
		}
	}
}
