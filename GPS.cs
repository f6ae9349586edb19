/*
 * Plugin entry point: shows the GPS form modally for the given module, disposes it, and reports
 * load failures through EventCenter.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
	public class GPS :IPlugin
	{
		public void Execute(CIO io, bool ifOffline)
		{
			try
			{
				frmGPS f1 = new frmGPS(io, ifOffline);
				if (f1.ShowDialog () == DialogResult.OK) 
				{
				}
				f1.Dispose();
			}
			catch(Exception x)
			{
				EventCenter.Raise(io.module.ID + "Load Form Failed", x.Message);
			}
		}
	}
}
