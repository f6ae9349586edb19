using System;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Digital I/O, DI counter and host watchdog commands (DCON); see Protocol for the status
    /// codes.
    /// </summary>
    public static partial class DIOProtocol
    {
        /// <summary>
        /// Reads the counter of a DI channel (#AAN, reply !AA(data), decimal).
        /// </summary>
        public static short ReadDICnt(CIO io, ref CmdDebug debug, int channel, ref uint count)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "#" + Protocol.Addr(io) + channel, ref data);
            if (status == IOAPI.NoError) count = Convert.ToUInt32(data);
            return status;
        }

        /// <summary>
        /// Clears the counter of a DI channel ($AACN).
        /// </summary>
        public static short ClearDICnt(CIO io, ref CmdDebug debug, int channel)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "C" + channel);
        }
    }
}
