using System;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Alarm and DO commands of the I-7080 (DCON).
    /// </summary>
    public static partial class DIOProtocol
    {
        /// <summary>
        /// Reads the alarm mode and the DO (@AADI, reply !AASOO00: S 0 disabled, 1 momentary,
        /// 2 latched; OO the DO bits).
        /// </summary>
        public static short GetAlarmStatus_7080(CIO io, ref CmdDebug debug, ref short alarmMode, ref uint doValue)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "DI", ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 3) return IOAPI.InvalidReply;
            alarmMode = Convert.ToInt16(data.Substring(0, 1), 16);
            doValue = Convert.ToUInt32(data.Substring(1, 2), 16);
            return status;
        }

        /// <summary>
        /// Reads the alarm limit of counter 0 (@AARP) or 1 (@AARA), reply !AA(8 hex).
        /// </summary>
        public static short GetAlarmLimit_7080(CIO io, ref CmdDebug debug, short channel, ref uint limit)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + (channel == 0 ? "RP" : "RA"), ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 8) return IOAPI.InvalidReply;
            limit = Convert.ToUInt32(data.Substring(0, 8), 16);
            return status;
        }
    }
}
