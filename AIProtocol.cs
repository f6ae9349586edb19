using System;
using System.Globalization;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Analog-input commands (DCON) of the strain-gauge modules: AI readings, alarm limits and
    /// modes with their DO/DI, power-on and safe DO values, LED, linear mapping, the 7016 channel
    /// switch, the 87016 bridge and sample rate; see Protocol for the status codes.
    /// </summary>
    public static class AIProtocol
    {
        // Full scale of type codes 0x00..0x06 in engineering units (mV, V, mA), and the decimals
        // of their engineering-format data.
        static readonly float[] FullScale = { 15f, 50f, 100f, 500f, 1f, 2.5f, 20f };
        static readonly int[] Decimals = { 3, 3, 2, 2, 4, 4, 3 };

        /// <summary>
        /// A value as DCON data: its sign, then the digits with the given decimals ("+15.000").
        /// </summary>
        static string Data(float value, int decimals)
        {
            string digits = Math.Abs(value).ToString("F" + decimals, CultureInfo.InvariantCulture);
            return (value < 0 ? "-" : "+") + digits;
        }

        /// <summary>
        /// The signed values that follow one another in data ("+1.5-2.000" gives 1.5 and -2).
        /// </summary>
        static float[] Values(string data)
        {
            System.Collections.Generic.List<float> values = new System.Collections.Generic.List<float>();
            int start = 0;
            for (int i = 1; i <= data.Length; i++)
            {
                if (i == data.Length || data[i] == '+' || data[i] == '-')
                {
                    values.Add(Single.Parse(data.Substring(start, i - start), CultureInfo.InvariantCulture));
                    start = i;
                }
            }
            return values.ToArray();
        }

        /// <summary>
        /// Reads an AI channel (#AAN, reply >(data)). Engineering and percent data give value;
        /// hex data (2's complement) gives hexValue and, through the type code's full scale, value
        /// in engineering units.
        /// </summary>
        public static short ReadAI(CIO io, ref CmdDebug debug, short channel, short dataFormat, short typeCode, ref float value, ref short hexValue)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "#" + Protocol.Addr(io) + channel, ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length == 0) return IOAPI.InvalidReply;
            if (data[0] == '+' || data[0] == '-')
                value = Single.Parse(data, CultureInfo.InvariantCulture);
            else
            {
                hexValue = (short)Convert.ToUInt16(data, 16);
                value = typeCode >= 0 && typeCode < FullScale.Length ? hexValue * FullScale[typeCode] / 32767f : hexValue;
            }
            return status;
        }

        /// <summary>
        /// Sets how the LED shows data ($AA8MF: M 1 module's reading, 2 host's data; F format).
        /// </summary>
        public static short SetLEDMode(CIO io, ref CmdDebug debug, short mode, short ledFormat)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "8" + mode + ledFormat);
        }

        /// <summary>
        /// Reads the LED mode and format ($AA8, reply !AAMF).
        /// </summary>
        public static short GetLEDMode(CIO io, ref CmdDebug debug, ref short mode, ref short ledFormat)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "8", ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 2) return IOAPI.InvalidReply;
            mode = Convert.ToInt16(data.Substring(0, 1));
            ledFormat = Convert.ToInt16(data.Substring(1, 1));
            return status;
        }

        /// <summary>
        /// Sends data to the LED ($AA9(data)); shown when the LED is in host mode.
        /// </summary>
        public static short SetLEDData(CIO io, ref CmdDebug debug, string data)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "9" + data);
        }

        /// <summary>
        /// Sets the power-on and safe DO values (~AA5PPSS).
        /// </summary>
        public static short SetPower_Safe_AI(CIO io, ref CmdDebug debug, ushort powerOn, ushort safe)
        {
            return Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "5" + String.Format("{0:X2}{1:X2}", powerOn & 0xFF, safe & 0xFF));
        }

        /// <summary>
        /// Reads the power-on and safe DO values (~AA4, reply !AAPPSS).
        /// </summary>
        public static short GetPower_Safe_AI(CIO io, ref CmdDebug debug, ref ushort powerOn, ref ushort safe)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "4", ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 4) return IOAPI.InvalidReply;
            powerOn = Convert.ToUInt16(data.Substring(0, 2), 16);
            safe = Convert.ToUInt16(data.Substring(2, 2), 16);
            return status;
        }

        /// <summary>
        /// Disables the alarm (@AADA); the alarm covers all channels, so limitType and channel are
        /// not sent.
        /// </summary>
        public static short DisableAI_Alarm(CIO io, ref CmdDebug debug, short limitType, short channel)
        {
            return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "DA");
        }

        /// <summary>
        /// Enables the alarm in momentary ("M") or latch ("L") mode (@AAEAT).
        /// </summary>
        public static short EnableSimpleAI_Alarm(CIO io, ref CmdDebug debug, string mode)
        {
            return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "EA" + mode);
        }

        /// <summary>
        /// Sets the high (@AAHI(data)) or low (@AALO(data)) alarm limit, in the engineering format
        /// of the type code.
        /// </summary>
        public static short SetSimpleAI_AlarmLimit(CIO io, ref CmdDebug debug, short typeCode, short limitType, float limit)
        {
            int decimals = typeCode >= 0 && typeCode < Decimals.Length ? Decimals[typeCode] : 3;
            string cmd = limitType == (short)Var.AlarmLimit.HighAlarm ? "HI" : "LO";
            return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + cmd + Data(limit, decimals));
        }

        /// <summary>
        /// Reads the high (@AARH) or low (@AARL) alarm limit (reply !AA(data)).
        /// </summary>
        public static short GetSimpleAI_AlarmLimit(CIO io, ref CmdDebug debug, short limitType, ref float limit)
        {
            string data = string.Empty;
            string cmd = limitType == (short)Var.AlarmLimit.HighAlarm ? "RH" : "RL";
            short status = Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + cmd, ref data);
            if (status == IOAPI.NoError) limit = Single.Parse(data, CultureInfo.InvariantCulture);
            return status;
        }

        /// <summary>
        /// Reads the alarm mode, DO and DI (@AADI, reply !AASOOII: S 0 disabled, 1 momentary,
        /// 2 latch; OO the DO bits; II the DI bits).
        /// </summary>
        public static short GetSimpleAI_AlarmStatus_DIO(CIO io, ref CmdDebug debug, ref short mode, ref short doBits, ref short diStatus)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "DI", ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 5) return IOAPI.InvalidReply;
            mode = Convert.ToInt16(data.Substring(0, 1));
            doBits = Convert.ToInt16(data.Substring(1, 2), 16);
            diStatus = Convert.ToInt16(data.Substring(3, 2), 16);
            return status;
        }

        /// <summary>
        /// Clears the latched alarm (@AACA); one command clears both limits of all channels.
        /// </summary>
        public static short ClearAI_AlarmLatch(CIO io, ref CmdDebug debug, short limitType, short channel)
        {
            return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "CA");
        }

        /// <summary>
        /// Writes the DO (@AADO(data)): doIndex -1 writes value as the whole DO word; a DO index
        /// sets that one output to value (0/1) and keeps the others as the module reports them.
        /// </summary>
        public static short SetAI_DOOutput(CIO io, ref CmdDebug debug, short doIndex, short value)
        {
            short word = value;
            if (doIndex >= 0)
            {
                short mode = 0, doBits = 0, di = 0;
                short status = GetSimpleAI_AlarmStatus_DIO(io, ref debug, ref mode, ref doBits, ref di);
                if (status != IOAPI.NoError) return status;
                word = (short)(value != 0 ? doBits | (1 << doIndex) : doBits & ~(1 << doIndex));
            }
            return Protocol.Exec(io, ref debug, "@" + Protocol.Addr(io) + "DO" + String.Format("{0:X2}", word & 0xFF));
        }

        /// <summary>
        /// Reads whether linear mapping is on ($AAA, reply !AAV: 1 on, 0 off).
        /// </summary>
        public static short GetLinearModeStatus(CIO io, ref CmdDebug debug, ref short status)
        {
            string data = string.Empty;
            short ret = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "A", ref data);
            if (ret == IOAPI.NoError) status = Convert.ToInt16(data);
            return ret;
        }

        /// <summary>
        /// Turns linear mapping on (1) or off (0) ($AAAV).
        /// </summary>
        public static short SetLinearModeStatus(CIO io, ref CmdDebug debug, short status)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "A" + status);
        }

        /// <summary>
        /// Reads a channel's mapping of source [a, b] onto target [c, d] ($AAKCi, reply
        /// !AA(a)(b)(c)(d)).
        /// </summary>
        public static short GetLinearMapConfig(CIO io, ref CmdDebug debug, short channel, ref float sourceLow, ref float sourceHigh, ref float targetLow, ref float targetHigh)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "KC" + channel, ref data);
            if (status != IOAPI.NoError) return status;
            float[] v = data.Length > 0 ? Values(data) : new float[0];
            if (v.Length != 4) return IOAPI.InvalidReply;
            sourceLow = v[0];
            sourceHigh = v[1];
            targetLow = v[2];
            targetHigh = v[3];
            return status;
        }

        /// <summary>
        /// Sets a channel's mapping ($AAKCi(a)(b)(c)(d)); the source values take the decimals of
        /// the channel's type code.
        /// </summary>
        public static short SetLinearMapConfig(CIO io, ref CmdDebug debug, short typeCode, short channel, float sourceLow, float sourceHigh, float targetLow, float targetHigh)
        {
            int decimals = typeCode >= 0 && typeCode < Decimals.Length ? Decimals[typeCode] : 3;
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "KC" + channel + Data(sourceLow, decimals)
                + Data(sourceHigh, decimals) + Data(targetLow, 3) + Data(targetHigh, 3));
        }

        /// <summary>
        /// Selects the channel that a 7016 reads in single-channel mode (~AACN).
        /// </summary>
        public static short Set7016ChannelSelect(CIO io, ref CmdDebug debug, short channel)
        {
            return Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "C" + channel);
        }

        /// <summary>
        /// Reads the 7016 channel mode (~AAC, reply !AAN: 0 or 1 the single channel, 2 both by
        /// the switch).
        /// </summary>
        public static short Get7016ChannelSelect(CIO io, ref CmdDebug debug, ref short channel)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "~" + Protocol.Addr(io) + "C", ref data);
            if (status == IOAPI.NoError) channel = Convert.ToInt16(data);
            return status;
        }

        /// <summary>
        /// Sets the 7016 to read both channels by the switch (~AAC2).
        /// </summary>
        public static short Set7016DualChannel(CIO io, ref CmdDebug debug)
        {
            return Set7016ChannelSelect(io, ref debug, 2);
        }

        /// <summary>
        /// Reads the bridge modes ($AAH, reply !AAVV: bit i set, channel i on half bridge).
        /// </summary>
        public static short GetAI_Bridge(CIO io, ref CmdDebug debug, ref short bridge)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "H", ref data);
            if (status == IOAPI.NoError) bridge = Convert.ToInt16(data, 16);
            return status;
        }

        /// <summary>
        /// Sets the bridge modes ($AAHVV).
        /// </summary>
        public static short SetAI_Bridge(CIO io, ref CmdDebug debug, byte bridge)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "H" + String.Format("{0:X2}", bridge));
        }

        /// <summary>
        /// Sets the sample rate ($AASV: 0 2 Hz, 1 10 Hz).
        /// </summary>
        public static short SetSampleConfig_AI(CIO io, ref CmdDebug debug, byte sampleRate)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "S" + sampleRate);
        }

        /// <summary>
        /// Reads the sample rate ($AAS, reply !AAV).
        /// </summary>
        public static short GetSampleConfig_AI(CIO io, ref CmdDebug debug, ref byte sampleRate)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "S", ref data);
            if (status == IOAPI.NoError) sampleRate = Convert.ToByte(data);
            return status;
        }
    }
}
