using System;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Counter/frequency commands of the I-7080 (DCON): the value of a channel and the input
    /// mode (its maximum and preset values are read as the I-87084W's); see Protocol for the
    /// status codes.
    /// </summary>
    public static partial class CFProtocol
    {
        /// <summary>
        /// Reads the count, or the frequency in Hz, of a channel (#AAN, reply >(8 hex)); which of
        /// the two the module gives follows its type code.
        /// </summary>
        public static short ReadCounter_7080(CIO io, ref CmdDebug debug, short channel, ref uint value)
        {
            return ReadChValue(io, ref debug, "#" + Protocol.Addr(io) + channel, ref value);
        }

        /// <summary>
        /// Reads the input signal mode ($AAB, reply !AAS: 0 isolated, 1 non-isolated TTL).
        /// </summary>
        public static short GetInputMode_7080(CIO io, ref CmdDebug debug, ref short mode)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "B", ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 1) return IOAPI.InvalidReply;
            mode = Convert.ToInt16(data.Substring(0, 1), 16);
            return status;
        }
    }
}
