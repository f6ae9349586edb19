// Stand-in for an I-87084W 8-channel counter/frequency module on the serial line (simulated, not
// a real module). Counters count by elapsed time while enabled (channel i at 100*(i+1) pulses/s,
// the B channel of an up/down pair downwards), frequency channels report 1000*(i+1) Hz plus a
// drift, and the inputs read as digital inputs toggle at i+1 Hz. Settings written are read back.
using System;
using System.Diagnostics;
using System.Globalization;

namespace Simulator
{
    /// <summary>
    /// The I-87084W: per-channel type code, preset, maximum, low-pass filter time and overflow
    /// flag; one bit a channel for stop on overflow, counter enable, XOR, low-pass filter and
    /// high-speed frequency mode; a frequency timeout.
    /// </summary>
    public class Counter87084 : SimModule
    {
        public const int Channels = 8;
        public readonly int[] Types = { 0x50, 0x50, 0x50, 0x50, 0x50, 0x50, 0x50, 0x50 };
        public readonly uint[] Preset = new uint[Channels];
        public readonly uint[] Max = { uint.MaxValue, uint.MaxValue, uint.MaxValue, uint.MaxValue, uint.MaxValue, uint.MaxValue, uint.MaxValue, uint.MaxValue };
        public readonly int[] LpfTime = { 1, 1, 1, 1, 1, 1, 1, 1 };
        public readonly bool[] Overflow = new bool[Channels];
        public readonly double[] Count = new double[Channels];
        public int StopBits, EnableBits = 0xFF, XorBits, LpfBits, FreqModeBits, FreqTimeout = 10;

        readonly Stopwatch clock = Stopwatch.StartNew();
        double last;

        public static bool Serves(string id)
        {
            return id == "87084" || id == "87084W";
        }

        static bool Bit(int bits, int ch)
        {
            return ((bits >> ch) & 1) != 0;
        }

        /// <summary>
        /// Moves the counters on by the time since the last command.
        /// </summary>
        void Run()
        {
            double now = clock.Elapsed.TotalSeconds, dt = now - last;
            last = now;
            for (int i = 0; i < Channels; i++)
            {
                if (Types[i] == 0x51 || !Bit(EnableBits, i)) continue;
                double pulses = 100 * (i + 1) * dt;
                if (Types[i] != 0x50)
                {
                    Count[i] += i % 2 == 0 ? pulses : -pulses;
                    continue;
                }
                if (Overflow[i] && Bit(StopBits, i)) continue;
                Count[i] += pulses;
                if (Count[i] <= Max[i]) continue;
                Overflow[i] = true;
                double span = (double)Max[i] - Preset[i] + 1;
                Count[i] = Bit(StopBits, i) || span <= 0 ? Max[i] : Preset[i] + (Count[i] - Max[i] - 1) % span;
            }
        }

        /// <summary>
        /// A channel's value as #AAN gives it: signed decimal in engineering format, else 8 hex
        /// digits.
        /// </summary>
        string Value(int ch)
        {
            bool hex = (DataFormat & 3) != 0;
            if (Types[ch] == 0x51)
            {
                double f = 1000 * (ch + 1) + Math.Round(Math.Sin(last), 2);
                return hex ? ((uint)f).ToString("X8") : "+" + f.ToString("000000.00", CultureInfo.InvariantCulture);
            }
            long c = (long)Math.Floor(Count[ch]);
            if (hex) return unchecked((uint)c).ToString("X8");
            return (c < 0 ? "-" : "+") + Math.Abs(c).ToString("D10");
        }

        /// <summary>
        /// The inputs as digital inputs after XOR: each toggles at ch+1 Hz; filtered, it is seen
        /// the filter time late.
        /// </summary>
        int Inputs(bool filtered)
        {
            int v = 0;
            for (int i = 0; i < Channels; i++)
            {
                double t = last - (filtered && Bit(LpfBits, i) ? LpfTime[i] / 1e6 : 0);
                if ((((long)(t * 2 * (i + 1))) & 1) == 1) v |= 1 << i;
            }
            return v ^ XorBits;
        }

        static bool Hex(string s, out int v)
        {
            return int.TryParse(s, NumberStyles.HexNumber, null, out v);
        }

        public override string Answer(string cmd)
        {
            Run();
            string body = cmd.Substring(3), ok = "!" + AA;
            int ch = -1, v;
            // Channel commands: $AA8Ci, $AA7CiRrr (type code), $AA3N, $AAJN, @AAGN, @AAPN[data]
            int at = body.Length >= 2 && body[1] == 'C' ? 2 : 1;
            if (body.Length > at && body[at] >= '0' && body[at] < '0' + Channels && (at == 2 ? "78" : "3JGP").IndexOf(body[0]) >= 0)
                ch = body[at] - '0';
            string data = ch >= 0 ? body.Substring(at + 1) : string.Empty;
            if (ch >= 0 && (cmd[0] == '$' || cmd[0] == '@'))
            {
                switch (cmd[0] + body.Substring(0, 1))
                {
                    case "$8":
                        if (data.Length == 0) return ok + "C" + ch + "R" + Types[ch].ToString("X2");
                        break;
                    case "$7":
                        if (data.Length == 3 && data[0] == 'R' && Hex(data.Substring(1), out v) && (v == 0x50 || v == 0x51 || (v >= 0x54 && v <= 0x56)))
                        {
                            SetType(ch, v);
                            return ok;
                        }
                        break;
                    case "@G":
                        if (data.Length == 0) return ok + Preset[ch].ToString("X8");
                        break;
                    case "@P":
                        if (data.Length == 8 && Hex(data, out v))
                        {
                            Preset[ch] = unchecked((uint)v);
                            return ok;
                        }
                        break;
                    case "$3":
                        if (data.Length == 0) return ok + Max[ch].ToString("X8");
                        if (data.Length == 8 && Hex(data, out v))
                        {
                            Max[ch] = unchecked((uint)v);
                            return ok;
                        }
                        break;
                    case "$J":
                        if (data.Length == 0) return ok + LpfTime[ch].ToString("X4");
                        if (data.Length == 4 && Hex(data, out v) && v > 0)
                        {
                            LpfTime[ch] = v;
                            return ok;
                        }
                        break;
                }
                return base.Answer(cmd);
            }
            switch (cmd[0])
            {
                case '#':
                    if (body.Length == 1 && body[0] >= '0' && body[0] < '0' + Channels)
                        return ">" + Value(body[0] - '0');
                    break;
                case '@':
                    if (body.Length == 0) return ">" + Inputs(false).ToString("X2") + Inputs(true).ToString("X2");
                    break;
                case '$':
                    if (body.Length == 2 && body[0] == 'C' && body[1] >= '0' && body[1] < '0' + Channels)
                    {
                        ch = body[1] - '0';
                        Count[ch] = Preset[ch];
                        Overflow[ch] = false;
                        return ok;
                    }
                    if (body == "B")
                    {
                        int o = 0;
                        for (int i = 0; i < Channels; i++) if (Overflow[i]) o |= 1 << i;
                        return ok + o.ToString("X2");
                    }
                    if (body == "6") return ok + EnableBits.ToString("X2");
                    if (body.Length == 1 && "OXHLT".IndexOf(body[0]) >= 0) return ok + Setting(body[0]).ToString("X2");
                    if (body.Length == 3 && "5OXHLT".IndexOf(body[0]) >= 0 && Hex(body.Substring(1), out v))
                    {
                        switch (body[0])
                        {
                            case '5': EnableBits = v; break;
                            case 'O': StopBits = v; break;
                            case 'X': XorBits = v; break;
                            case 'H': FreqModeBits = v; break;
                            case 'L': LpfBits = v; break;
                            case 'T': FreqTimeout = v; break;
                        }
                        return ok;
                    }
                    break;
            }
            return base.Answer(cmd);
        }

        int Setting(char c)
        {
            switch (c)
            {
                case 'O': return StopBits;
                case 'X': return XorBits;
                case 'H': return FreqModeBits;
                case 'L': return LpfBits;
                default: return FreqTimeout;
            }
        }

        /// <summary>
        /// Sets a channel's type; the up/down, pulse/direction and A/B phase types take the
        /// channel's pair (A0/B0 ... A3/B3), and leaving them frees the partner as an up counter.
        /// </summary>
        void SetType(int ch, int type)
        {
            int partner = ch ^ 1;
            if (type >= 0x54) SetOne(partner, type);
            else if (Types[partner] >= 0x54) SetOne(partner, 0x50);
            SetOne(ch, type);
        }

        void SetOne(int ch, int type)
        {
            Types[ch] = type;
            Count[ch] = Preset[ch];
            Overflow[ch] = false;
        }
    }
}
