using System;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Module commands of the DCON protocol: each method builds the command for the module's
    /// address, sends it through IOAPI, checks and parses the reply and leaves the command and
    /// reply in the CmdDebug. 0 is success; other codes are those of IOAPI.
    /// </summary>
    public static partial class Protocol
    {
        public static string GetVersion()
        {
            return typeof(Protocol).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// Splits the low bitCount bits of value into bits[0..bitCount-1], one 0/1 byte each.
        /// </summary>
        public static void toBinary(uint value, int bitCount, byte[] bits)
        {
            for (int i = 0; i < bitCount; i++)
                bits[i] = (byte)((value >> i) & 1);
        }

        /// <summary>
        /// The module's address as the two hex digits of a command.
        /// </summary>
        internal static string Addr(CIO io)
        {
            return String.Format("{0:X2}", io.netAddress & 0xFF);
        }

        /// <summary>
        /// Sends cmd and gives the reply's data: what follows "!AA" or ">". A "?" reply gives
        /// IOAPI.InvalidCommand, any other reply IOAPI.InvalidReply.
        /// </summary>
        internal static short Exec(CIO io, ref CmdDebug debug, string cmd, ref string data)
        {
            string reply = string.Empty;
            short status = 0, recTime = 0;
            status = IOAPI.doDCONCmd(io, debug, ref status, cmd, ref reply, ref recTime);
            if (status != IOAPI.NoError) return status;
            if (reply.StartsWith("?")) return IOAPI.InvalidCommand;
            if (reply.StartsWith("!"))
            {
                data = reply.Length > 3 ? reply.Substring(3) : string.Empty;
                return IOAPI.NoError;
            }
            if (reply.StartsWith(">"))
            {
                data = reply.Substring(1);
                return IOAPI.NoError;
            }
            return IOAPI.InvalidReply;
        }

        /// <summary>
        /// Exec for a command whose reply carries no data.
        /// </summary>
        internal static short Exec(CIO io, ref CmdDebug debug, string cmd)
        {
            string data = string.Empty;
            return Exec(io, ref debug, cmd, ref data);
        }

        /// <summary>
        /// Reads the module's name ($AAM).
        /// </summary>
        public static short GetModuleName(CIO io, ref string id)
        {
            CmdDebug debug = new CmdDebug("GetModuleName");
            return Exec(io, ref debug, "$" + Addr(io) + "M", ref id);
        }

        /// <summary>
        /// Reads the name ($AAM) and firmware ($AAF) of the module that io points at (in the given
        /// slot, or -1 on a COM port) into io.module.
        /// </summary>
        public static short GetModuleName(short slot, ref CIO io)
        {
            string data = string.Empty;
            short status = GetModuleName(io, ref data);
            if (status != IOAPI.NoError) return status;
            io.module.ID = data;
            io.slotLocate = slot;
            CmdDebug debug = new CmdDebug("GetFirmware");
            if (Exec(io, ref debug, "$" + Addr(io) + "F", ref data) == IOAPI.NoError)
                io.module.Firmware = data;
            return IOAPI.NoError;
        }

        /// <summary>
        /// Reads a channel's type code ($AA8Ci, reply !AACiRrr).
        /// </summary>
        public static short GetChTypeCode(CIO io, ref CmdDebug debug, short channel, ref byte typeCode)
        {
            string data = string.Empty;
            short status = Exec(io, ref debug, "$" + Addr(io) + "8C" + channel, ref data);
            if (status == IOAPI.NoError)
            {
                int r = data.IndexOf('R');
                if (r < 0 || data.Length < r + 3) return IOAPI.InvalidReply;
                typeCode = Convert.ToByte(data.Substring(r + 1, 2), 16);
            }
            return status;
        }

        /// <summary>
        /// Sets a channel's type code ($AA7CiRrr).
        /// </summary>
        public static short SetChTypeCode(CIO io, ref CmdDebug debug, short channel, byte typeCode)
        {
            return Exec(io, ref debug, "$" + Addr(io) + "7C" + channel + "R" + String.Format("{0:X2}", typeCode));
        }

        /// <summary>
        /// Reads which channels are enabled ($AA6, reply !AAVV, one bit a channel).
        /// </summary>
        public static short GetChannelStatus(CIO io, ref CmdDebug debug, ref uint channelStatus)
        {
            string data = string.Empty;
            short status = Exec(io, ref debug, "$" + Addr(io) + "6", ref data);
            if (status == IOAPI.NoError) channelStatus = Convert.ToUInt32(data, 16);
            return status;
        }

        /// <summary>
        /// Enables the channels whose bits are set ($AA5VV).
        /// </summary>
        public static short SetChannelStatus(CIO io, ref CmdDebug debug, uint channelStatus)
        {
            return Exec(io, ref debug, "$" + Addr(io) + "5" + String.Format("{0:X2}", channelStatus));
        }
    }
}
