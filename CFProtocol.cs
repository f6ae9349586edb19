using System;
using System.Globalization;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Counter/frequency commands of the I-87084W (DCON): 8 channels, each an up counter (type
    /// 50), a frequency input (51) or, with its partner channel, an up/down, pulse/direction or
    /// A/B phase counter (54, 55, 56). Settings that cover every channel are one hex byte, bit i
    /// for channel i. See Protocol for the status codes.
    /// </summary>
    public static partial class CFProtocol
    {
        /// <summary>
        /// What #AAN reads.
        /// </summary>
        public enum CNT_DATA_TYPE
        {
            READ_CNT = 0
        }

        /// <summary>
        /// Reads a channel's value (#AAN, reply >(data)): signed decimal in engineering format
        /// (a frequency in Hz may have a fraction), 8 hex digits in the hex formats.
        /// </summary>
        static short ReadValue(CIO io, ref CmdDebug debug, short channel, ref double value)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "#" + Protocol.Addr(io) + channel, ref data);
            if (status != IOAPI.NoError) return status;
            double d;
            if (data.StartsWith("+") || data.StartsWith("-"))
            {
                if (!double.TryParse(data, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return IOAPI.InvalidReply;
            }
            else
            {
                uint u;
                if (!uint.TryParse(data, NumberStyles.HexNumber, null, out u)) return IOAPI.InvalidReply;
                d = u;
            }
            value = d;
            return status;
        }

        /// <summary>
        /// Reads a frequency channel's value in Hz (#AAN).
        /// </summary>
        public static short FloatFreq_CF(CIO io, ref CmdDebug debug, short channel, ref float frequency)
        {
            double d = 0;
            short status = ReadValue(io, ref debug, channel, ref d);
            if (status == IOAPI.NoError) frequency = (float)d;
            return status;
        }

        /// <summary>
        /// Reads a channel's counter, or a frequency channel's value in whole Hz (#AAN); a count
        /// above Int32.MaxValue comes back as its 32 bits.
        /// </summary>
        public static short GetCounter_Freq_CF(CIO io, ref CmdDebug debug, short channel, short dataType, ref int value)
        {
            double d = 0;
            short status = ReadValue(io, ref debug, channel, ref d);
            if (status == IOAPI.NoError) value = unchecked((int)(long)d);
            return status;
        }

        /// <summary>
        /// Reads a setting that covers every channel (reply !AAVV) into bits.
        /// </summary>
        static short ReadBits(CIO io, ref CmdDebug debug, string cmd, ref short bits)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + cmd, ref data);
            if (status != IOAPI.NoError) return status;
            int v;
            if (!int.TryParse(data, NumberStyles.HexNumber, null, out v)) return IOAPI.InvalidReply;
            bits = (short)v;
            return status;
        }

        /// <summary>
        /// Writes a setting that covers every channel ($AA(cmd)VV).
        /// </summary>
        static short WriteBits(CIO io, ref CmdDebug debug, string cmd, short bits)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + cmd + String.Format("{0:X2}", bits & 0xFF));
        }

        /// <summary>
        /// Reads a channel's setting (reply !AA(hex digits)).
        /// </summary>
        static short ReadChValue(CIO io, ref CmdDebug debug, string cmd, ref uint value)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, cmd, ref data);
            if (status != IOAPI.NoError) return status;
            uint v;
            if (!uint.TryParse(data, NumberStyles.HexNumber, null, out v)) return IOAPI.InvalidReply;
            value = v;
            return status;
        }

        /// <summary>
        /// Reads the overflow flags of every channel ($AAB, reply !AAVV); the module gives them
        /// all at once, so channel and dataType choose nothing.
        /// </summary>
        public static short Get_CF_Overflow(CIO io, ref CmdDebug debug, short channel, short dataType, ref short overflow)
        {
            return ReadBits(io, ref debug, "B", ref overflow);
        }

        /// <summary>
        /// Reads a channel's preset value, the value it starts from when cleared (@AAGN, reply
        /// !AA(8 hex digits)).
        /// </summary>
        public static short GetPresetCounterValue_CF(CIO io, ref CmdDebug debug, short channel, ref uint value)
        {
            return ReadChValue(io, ref debug, "@" + Protocol.Addr(io) + "G" + channel, ref value);
        }

        /// <summary>
        /// Sets a channel's preset value (@AAPN(8 hex digits)).
        /// </summary>
        public static short SetPresetCounterValue_CF(CIO io, ref CmdDebug debug, short channel, uint value)
        {
            return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "P" + channel + value.ToString("X8"));
        }

        /// <summary>
        /// Reads a channel's maximum count ($AA3N, reply !AA(8 hex digits)).
        /// </summary>
        public static short GetMaxCounter_CF(CIO io, ref CmdDebug debug, short channel, ref uint value)
        {
            return ReadChValue(io, ref debug, "$" + Protocol.Addr(io) + "3" + channel, ref value);
        }

        /// <summary>
        /// Sets a channel's maximum count ($AA3N(8 hex digits)).
        /// </summary>
        public static short SetMaxCounter_CF(CIO io, ref CmdDebug debug, short channel, uint value)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "3" + channel + value.ToString("X8"));
        }

        /// <summary>
        /// Sets which counters stop at their maximum instead of going on from the preset ($AAOVV).
        /// </summary>
        public static short SetStopCntOnOvflow_CF(CIO io, ref CmdDebug debug, short bits)
        {
            return WriteBits(io, ref debug, "O", bits);
        }

        /// <summary>
        /// Reads which counters stop on overflow ($AAO).
        /// </summary>
        public static short GetStopCntOnOvflow_CF(CIO io, ref CmdDebug debug, ref short bits)
        {
            return ReadBits(io, ref debug, "O", ref bits);
        }

        /// <summary>
        /// Enables the counters whose bits are set ($AA5VV); bits covers every channel, which the
        /// callers mark with channel -1.
        /// </summary>
        public static short SetCounterStatus_CF(CIO io, ref CmdDebug debug, short channel, short bits)
        {
            return WriteBits(io, ref debug, "5", bits);
        }

        /// <summary>
        /// Reads which counters are enabled ($AA6).
        /// </summary>
        public static short GetCounterStatus_CF(CIO io, ref CmdDebug debug, short channel, ref short bits)
        {
            return ReadBits(io, ref debug, "6", ref bits);
        }

        /// <summary>
        /// Sets which inputs are inverted ($AAXVV).
        /// </summary>
        public static short SetXOR_CF(CIO io, ref CmdDebug debug, short bits)
        {
            return WriteBits(io, ref debug, "X", bits);
        }

        /// <summary>
        /// Reads which inputs are inverted ($AAX).
        /// </summary>
        public static short GetXOR_CF(CIO io, ref CmdDebug debug, ref short bits)
        {
            return ReadBits(io, ref debug, "X", ref bits);
        }

        /// <summary>
        /// Sets which frequency channels measure in high-speed mode ($AAHVV).
        /// </summary>
        public static short SetFreqMode_CF(CIO io, ref CmdDebug debug, short bits)
        {
            return WriteBits(io, ref debug, "H", bits);
        }

        /// <summary>
        /// Reads which frequency channels measure in high-speed mode ($AAH).
        /// </summary>
        public static short GetFreqMode_CF(CIO io, ref CmdDebug debug, ref short bits)
        {
            return ReadBits(io, ref debug, "H", ref bits);
        }

        /// <summary>
        /// Enables the low-pass filter of the inputs whose bits are set ($AALVV).
        /// </summary>
        public static short SetFilterStatus_CF(CIO io, ref CmdDebug debug, short bits)
        {
            return WriteBits(io, ref debug, "L", bits);
        }

        /// <summary>
        /// Reads which inputs are low-pass filtered ($AAL).
        /// </summary>
        public static short GetFilterStatus_CF(CIO io, ref CmdDebug debug, ref short bits)
        {
            return ReadBits(io, ref debug, "L", ref bits);
        }

        /// <summary>
        /// Sets a channel's low-pass filter time in us, 1 to 65535 ($AAJN(4 hex digits)).
        /// </summary>
        public static short SetLowPassFilter_CF(CIO io, ref CmdDebug debug, short channel, int filterTime)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "J" + channel + String.Format("{0:X4}", filterTime & 0xFFFF));
        }

        /// <summary>
        /// Reads a channel's low-pass filter time in us ($AAJN, reply !AA(4 hex digits)).
        /// </summary>
        public static short GetLowPassFilter_CF(CIO io, ref CmdDebug debug, short channel, ref int filterTime)
        {
            uint v = 0;
            short status = ReadChValue(io, ref debug, "$" + Protocol.Addr(io) + "J" + channel, ref v);
            if (status == IOAPI.NoError) filterTime = (int)v;
            return status;
        }

        /// <summary>
        /// Sets the time without pulses, in 100 ms, after which a frequency reads 0 ($AATVV).
        /// </summary>
        public static short SetFreqTimeout_CF(CIO io, ref CmdDebug debug, short timeout)
        {
            return WriteBits(io, ref debug, "T", timeout);
        }

        /// <summary>
        /// Reads the frequency timeout in 100 ms ($AAT).
        /// </summary>
        public static short GetFreqTimeout_CF(CIO io, ref CmdDebug debug, ref short timeout)
        {
            return ReadBits(io, ref debug, "T", ref timeout);
        }

        /// <summary>
        /// Sets a channel's counter back to its preset and clears its overflow flag ($AACN).
        /// </summary>
        public static short ClearCounter_CF(CIO io, ref CmdDebug debug, short channel)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "C" + channel);
        }

        /// <summary>
        /// Reads the inputs as digital inputs (@AA, reply >VVFF): VV the inputs and FF the
        /// low-pass filtered inputs, both after the XOR setting.
        /// </summary>
        public static short ReadDI_XOR_LPF(CIO io, ref CmdDebug debug, ref uint di, ref uint diFiltered, byte[] diXorBits, byte[] diFilteredXorBits)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io), ref data);
            if (status != IOAPI.NoError) return status;
            uint v, f;
            if (data.Length < 4 || !uint.TryParse(data.Substring(0, 2), NumberStyles.HexNumber, null, out v)
                || !uint.TryParse(data.Substring(2, 2), NumberStyles.HexNumber, null, out f))
                return IOAPI.InvalidReply;
            di = v;
            diFiltered = f;
            Protocol.toBinary(v, diXorBits.Length, diXorBits);
            Protocol.toBinary(f, diFilteredXorBits.Length, diFilteredXorBits);
            return status;
        }
    }
}
