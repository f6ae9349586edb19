/*
 * Plugin entry that shows a modal form for the given CIO, titled with its module ID and slot, and
 * raises an EventCenter event if the form fails.
 */
using System;
using System.Windows.Forms;
using pac8024WNet;

namespace LANNOTRA 
{
    public class I8024W : IPlugin
    {

        #region IPlugin 成员

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI8024W frm = new frmI8024W(io);
                frm.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                frm.ShowDialog();
                // ShowDialog blocks until the form closes, and a closed modal form is not disposed
                // automatically, so it is released here.
                frm.Dispose();                
            }
            catch (Exception e)
            {
                EventCenter.Raise(io.module.ID + " Load Form Failed", e.Message);
            }                       
        }

        #endregion
    }
}
