// Stand-in for the I-7080 and I-7080B counter/frequency modules on the serial line (simulated),
// not a real module. Two channels count pulses of a simulated input signal, or give its
// frequency, as the type code sets (0x50 counter, 0x51 frequency, 0x52 on the B: channel 0
// counts, channel 1 gives the frequency); the gate time is bit 2 of the data format; an enabled
// alarm sets DO n when channel n reaches its limit; plus the host watchdog.
using System;

namespace Simulator
{
    public class Counter7080 : SimModule
    {
        public static bool Serves(string id)
        {
            return id == "7080" || id == "7080B";
        }

        // The input signal of each channel, in Hz; the measured frequency drifts by up to 2 %.
        public double[] InputHz = { 1000, 250 };
        public uint[] Max = { 0xFFFFFFFF, 0xFFFFFFFF };
        public uint[] Preset = { 0, 0 };
        public uint[] AlarmLimit = { 5000, 0xFFFFFFFF };
        public int InputMode = 1;       // 0 isolated, 1 non-isolated (TTL)
        public int AlarmMode;           // 0 disabled, 1 momentary, 2 latched
        public int DO;                  // DO bits while the alarm is disabled
        readonly DateTime start = DateTime.UtcNow;
        readonly DateTime[] cleared = { DateTime.UtcNow, DateTime.UtcNow };
        int latched;

        public Counter7080()
        {
            TypeCode = 0x50;
        }

        public bool IsFrequency(int channel)
        {
            return TypeCode == 0x51 || (TypeCode == 0x52 && channel == 1);
        }

        /// <summary>
        /// The count: the preset plus the pulses since the last clear, wrapping after the maximum.
        /// </summary>
        public uint Count(int channel)
        {
            double seconds = (DateTime.UtcNow - cleared[channel]).TotalSeconds;
            long n = Preset[channel] + (long)(InputHz[channel] * seconds);
            return (uint)(n % ((long)Max[channel] + 1));
        }

        /// <summary>
        /// The frequency as the gate time measures it (pulses in the gate / gate time).
        /// </summary>
        public uint Frequency(int channel)
        {
            double gate = (DataFormat & 0x04) != 0 ? 1.0 : 0.1;
            double hz = InputHz[channel] * (1 + 0.02 * Math.Sin((DateTime.UtcNow - start).TotalSeconds));
            return (uint)(Math.Floor(hz * gate) / gate);
        }

        public uint Value(int channel)
        {
            return IsFrequency(channel) ? Frequency(channel) : Count(channel);
        }

        /// <summary>
        /// The DO: set by @AADO while the alarm is disabled, else bit n is on while channel n is at
        /// or above its limit (momentary) or since it first was (latched, until @AACA).
        /// </summary>
        public int Outputs()
        {
            if (AlarmMode == 0) return DO;
            int bits = 0;
            for (int i = 0; i < 2; i++)
                if (Value(i) >= AlarmLimit[i]) bits |= 1 << i;
            if (AlarmMode == 2)
            {
                latched |= bits;
                bits = latched;
            }
            return bits;
        }

        static int Channel(string body, int index)
        {
            return body.Length > index && (body[index] == '0' || body[index] == '1') ? body[index] - '0' : -1;
        }

        public override string Answer(string cmd)
        {
            string body = cmd.Substring(3);
            string ok = "!" + AA;
            int ch;
            switch (cmd[0])
            {
                case '#':
                    ch = Channel(body, 0);
                    if (body.Length == 1 && ch >= 0) return ">" + Value(ch).ToString("X8");
                    break;
                case '$':
                    ch = Channel(body, 1);
                    if (body == "B") return ok + InputMode;
                    if (body.Length == 2 && body[0] == 'A' && ch >= 0)
                    {
                        InputMode = ch;
                        return ok;
                    }
                    if (body.Length == 2 && body[0] == '3' && ch >= 0) return ok + Max[ch].ToString("X8");
                    if (body.Length == 10 && body[0] == '3' && ch >= 0)
                    {
                        Max[ch] = Convert.ToUInt32(body.Substring(2), 16);
                        return ok;
                    }
                    if (body.Length == 2 && body[0] == '6' && ch >= 0)
                    {
                        cleared[ch] = DateTime.UtcNow;
                        return ok;
                    }
                    break;
                case '@':
                    ch = Channel(body, 1);
                    if (body == "DI") return ok + AlarmMode + Outputs().ToString("X2") + "00";
                    if (body == "DA" || body == "EAM" || body == "EAL")
                    {
                        AlarmMode = body == "DA" ? 0 : body == "EAM" ? 1 : 2;
                        latched = 0;
                        return ok;
                    }
                    if (body == "CA")
                    {
                        latched = 0;
                        return ok;
                    }
                    if (body == "RP") return ok + AlarmLimit[0].ToString("X8");
                    if (body == "RA") return ok + AlarmLimit[1].ToString("X8");
                    if (body.Length == 10 && (body.StartsWith("PA") || body.StartsWith("SA")))
                    {
                        AlarmLimit[body[0] == 'P' ? 0 : 1] = Convert.ToUInt32(body.Substring(2), 16);
                        return ok;
                    }
                    if (body.Length == 2 && body[0] == 'G' && ch >= 0) return ok + Preset[ch].ToString("X8");
                    if (body.Length == 10 && body[0] == 'P' && ch >= 0)
                    {
                        Preset[ch] = Convert.ToUInt32(body.Substring(2), 16);
                        return ok;
                    }
                    if (body.Length == 4 && body.StartsWith("DO"))
                    {
                        if (AlarmMode != 0) return "?" + AA;
                        DO = Convert.ToInt32(body.Substring(2), 16) & 0x03;
                        return ok;
                    }
                    break;
                case '%':
                    // The type code must be one the module has.
                    if (body.Length == 8)
                    {
                        int tt = Convert.ToInt32(body.Substring(2, 2), 16);
                        if (tt < 0x50 || tt > (ID.EndsWith("B") ? 0x52 : 0x51)) return "?" + AA;
                    }
                    break;
            }
            return base.Answer(cmd);
        }
    }
}
