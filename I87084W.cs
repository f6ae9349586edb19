using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Plugin entry point. It opens the I-87084W counter window modally for the given module and
    /// reports any failure to open it through EventCenter.
    /// </summary>
    public class I87084W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                CounterForm f1 = new CounterForm(io, ifOffline);
                f1.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes.
                f1.Dispose();
            }
            catch (Exception x)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", x.Message);
            }
        }
    }
}
