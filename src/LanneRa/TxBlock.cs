using System;

namespace LanneRa
{
	public class TxBlock : System.EventArgs
	{
		
		private int partial;
		
		private int total;
		
		private double a;
		
		private double b;
		
		private double time;
		
		public TxBlock(int total, int partial, double time)
		{
			this.partial = partial;
			this.total = total;
			this.time = time;
		}
		
		public int PercentTx
		{
			get
			{
				a = partial;
				b = total;
				a = (a / b) * 100;
				if (a > 100) {
					a = 100;
				}
				return ((int) (a));
			}
		}
		
		public double TotalTimeMs
		{
			get
			{
				return time;
			}
		}
		
		public int PartialTx
		{
			get
			{
				return partial;
			}
		}
		
		public int TotalBytes
		{
			get
			{
				return total;
			}
		}
	}
}
