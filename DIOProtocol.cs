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
        /// Reads the counter of a DI channel (#AAN, reply !AA(data), decimal). On an AI module,
        /// where #AAN reads an AI channel, it is the DI event counter (@AARE, @AAREN with more
        /// than one DI).
        /// </summary>
        public static short ReadDICnt(CIO io, ref CmdDebug debug, int channel, ref uint count)
        {
            string data = string.Empty;
            string cmd = io.module.aiCh > 0 ? "@" + Protocol.Addr(io) + "RE" + EventCh(io, channel) : "#" + Protocol.Addr(io) + channel;
            short status = Protocol.Exec(io, ref debug, cmd, ref data);
            if (status == IOAPI.NoError) count = Convert.ToUInt32(data);
            return status;
        }

        /// <summary>
        /// Clears the counter of a DI channel ($AACN; on an AI module @AACE, @AACEN with more than
        /// one DI).
        /// </summary>
        public static short ClearDICnt(CIO io, ref CmdDebug debug, int channel)
        {
            if (io.module.aiCh > 0)
                return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "CE" + EventCh(io, channel));
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "C" + channel);
        }

        /// <summary>
        /// The channel digit of an AI module's event-counter command: none with a single DI.
        /// </summary>
        static string EventCh(CIO io, int channel)
        {
            return io.module.diCh > 1 ? channel.ToString() : string.Empty;
        }

        /// <summary>
        /// Hex digits of a DO value: two up to 8 channels, four above.
        /// </summary>
        static string DOHex(CIO io, uint value)
        {
            return value.ToString(io.module.doCh > 8 ? "X4" : "X2");
        }

        /// <summary>
        /// Reads a DO value from the first hex digits of data into value and bits.
        /// </summary>
        static short ParseDO(CIO io, string data, ref uint value, byte[] bits)
        {
            int digits = io.module.doCh > 8 ? 4 : 2;
            if (data.Length < digits) return IOAPI.InvalidReply;
            value = Convert.ToUInt32(data.Substring(0, digits), 16);
            Protocol.toBinary(value, bits.Length, bits);
            return IOAPI.NoError;
        }

        /// <summary>
        /// Writes the DO channels (@AA(data), reply >).
        /// </summary>
        public static short WriteDO(CIO io, ref CmdDebug debug, uint value)
        {
            return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + DOHex(io, value));
        }

        /// <summary>
        /// Reads the DO channels (@AA, reply >(DO)(DI)).
        /// </summary>
        public static short ReadDO(CIO io, ref CmdDebug debug, ref uint value, byte[] bits)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io), ref data);
            return status != IOAPI.NoError ? status : ParseDO(io, data, ref value, bits);
        }

        /// <summary>
        /// Reads the power-on DO value (~AA4P, reply !AA(data)).
        /// </summary>
        public static short GetDOPowerON(CIO io, ref CmdDebug debug, ref uint value, byte[] bits)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "4P", ref data);
            return status != IOAPI.NoError ? status : ParseDO(io, data, ref value, bits);
        }

        /// <summary>
        /// Reads the safe DO value (~AA4S, reply !AA(data)).
        /// </summary>
        public static short GetDOSafeValue(CIO io, ref CmdDebug debug, ref uint value, byte[] bits)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "4S", ref data);
            return status != IOAPI.NoError ? status : ParseDO(io, data, ref value, bits);
        }

        /// <summary>
        /// Makes the present DO value the power-on value (~AA5P: the command carries no data, so
        /// value is not sent).
        /// </summary>
        public static short SetDOPowerON(CIO io, ref CmdDebug debug, uint value)
        {
            return Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "5P");
        }

        /// <summary>
        /// Makes the present DO value the safe value (~AA5S: the command carries no data, so value
        /// is not sent).
        /// </summary>
        public static short SetSafeValue(CIO io, ref CmdDebug debug, uint value)
        {
            return Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "5S");
        }

        /// <summary>
        /// Reads the host watchdog (~AA2, reply !AAEVV: E enabled, VV timeout in 0.1 s).
        /// </summary>
        public static short GetWDTTimer(CIO io, ref CmdDebug debug, ref short timeout, ref short enable)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "2", ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 3) return IOAPI.InvalidReply;
            enable = Convert.ToInt16(data.Substring(0, 1), 16);
            timeout = Convert.ToInt16(data.Substring(1, 2), 16);
            return status;
        }

        /// <summary>
        /// Sets the host watchdog (~AA3EVV).
        /// </summary>
        public static short SetWDTTimer(CIO io, ref CmdDebug debug, short timeout, short enable)
        {
            return Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "3" + enable + String.Format("{0:X2}", timeout & 0xFF));
        }

        /// <summary>
        /// Reads whether the host watchdog timed out (~AA0, reply !AASS, bit 2 of SS).
        /// </summary>
        public static short GetWDTStatus(CIO io, ref CmdDebug debug, ref bool timeoutStatus)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "0", ref data);
            if (status == IOAPI.NoError) timeoutStatus = (Convert.ToInt32(data, 16) & 0x04) != 0;
            return status;
        }

        /// <summary>
        /// Clears the host watchdog's timeout status (~AA1).
        /// </summary>
        public static short ResetWDT(CIO io, ref CmdDebug debug)
        {
            return Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "1");
        }

        /// <summary>
        /// Tells every module that the host is alive (~**, no reply).
        /// </summary>
        public static short HostOK(CIO io, ref CmdDebug debug)
        {
            return IOAPI.doDCONCmdNoReply(io, debug, "~**");
        }
    }
}
