using System;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Counter/frequency commands of the I-7080 (DCON): the value of a channel and the counter
    /// configuration (input mode, maximum and preset values); see Protocol for the status codes.
    /// </summary>
    public static partial class CFProtocol
    {
        /// <summary>
        /// Reads the 8 hex digits at the start of data as a 32-bit value.
        /// </summary>
        static short Hex32_7080(string data, ref uint value)
        {
            if (data.Length < 8) return IOAPI.InvalidReply;
            value = Convert.ToUInt32(data.Substring(0, 8), 16);
            return IOAPI.NoError;
        }

        /// <summary>
        /// Reads the count, or the frequency in Hz, of a channel (#AAN, reply >(8 hex)); which of
        /// the two the module gives follows its type code.
        /// </summary>
        public static short ReadCounter_7080(CIO io, ref CmdDebug debug, short channel, ref uint value)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "#" + Protocol.Addr(io) + channel, ref data);
            return status != IOAPI.NoError ? status : Hex32_7080(data, ref value);
        }

        /// <summary>
        /// Reads a counter's maximum value ($AA3N, reply !AA(8 hex)).
        /// </summary>
        public static short GetMaxCounter_7080(CIO io, ref CmdDebug debug, short channel, ref uint value)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "3" + channel, ref data);
            return status != IOAPI.NoError ? status : Hex32_7080(data, ref value);
        }

        /// <summary>
        /// Reads a counter's preset value, the value it starts from when cleared (@AAGN, reply
        /// !AA(8 hex)).
        /// </summary>
        public static short GetPresetCounter_7080(CIO io, ref CmdDebug debug, short channel, ref uint value)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "G" + channel, ref data);
            return status != IOAPI.NoError ? status : Hex32_7080(data, ref value);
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
