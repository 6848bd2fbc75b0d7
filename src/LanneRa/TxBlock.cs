/*
 * Carries transfer progress as event data, with a percentage derived from the byte counts.
 */
using System;

namespace LanneRa
{
	public class TxBlock : System.EventArgs
	{
		
		private int partial;
		
		private int total;
		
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
				// Capped at 100, and the cast truncates, so 150 of 400 bytes gives 37.5, returned
				// as 37.
				double percent = ((double) partial / total) * 100;
				if (percent > 100) {
					percent = 100;
				}
				return ((int) (percent));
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
