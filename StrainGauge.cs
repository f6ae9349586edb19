using System;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// Plugin entry point. It opens the strain-gauge / analog-input dialog modally for the given
	/// module and reports any failure to open it through EventCenter.
	/// </summary>
	public class StrainGauge : IPlugin
	{
		public void Execute(CIO io, bool ifOffline)
		{
			try
			{
				frmStrain_Gauge f1 = new frmStrain_Gauge(io, ifOffline);
				f1.ShowDialog();
				f1.Dispose();
			}
			catch (Exception x)
			{
				EventCenter.Raise(io.module.ID + "Load Form Failed", x.Message);
			}
		}
	}
}
