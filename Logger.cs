/*
 * Runs as a plugin that shows a modal logger form and disposes it after it closes, raising an
 * EventCenter event if that fails, and declares a value type grouping one log's settings, timing
 * and counters.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    public class Logger : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frm_Logger f = new frm_Logger();

                if (f.ShowDialog() == DialogResult.OK)
                {

                }
                // Forms shown with ShowDialog are not disposed when closed, so this releases the
                // form's resources.
                f.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }
    }

    /// <summary>
    /// Being a struct, assigning it copies every field, so changing a copy's counters leaves the
    /// original unchanged.
    /// </summary>
    public struct LogPattern
    {
        public CIO io;
        public long preTicks;
        public long timespan;
        public short saveMode;
        public short saveInterval;
        public bool ifDefaultName;
        public string fileName;
        public string comparedStr;
        public bool compareMode;
        public CmdDebug cmdPtn;
        public Log useLog;
        public uint sendLoopCnt;
        public short errType;
        public uint timeoutCnt;
        public uint errorCnt;
        public string fileStamp;
    }

}
