// Stand-in for the strain-gauge / analog-input modules on the serial line (87016 and the 7016
// family), not a real module. An 87016 has two channels with their own type code, enable bit and
// bridge mode, a sample rate and an excitation output; a 7016 has one type code, a channel switch
// (one channel or both), an LED and an excitation output. Both have alarm limits driving DO0/DO1,
// DO with power-on/safe values, DI with event counters, linear mapping and the host watchdog.
// The AI values move with each reading; what is written is read back.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Simulator
{
    public class AnalogInput : SimModule
    {
        static readonly float[] FullScale = { 15f, 50f, 100f, 500f, 1f, 2.5f, 20f };
        static readonly int[] Decimals = { 3, 3, 2, 2, 4, 4, 3 };

        public int[] ChType = { 0x01, 0x01 };  // 87016 type code per channel
        public int ChEnable = 3;                // 87016 enable bits
        public int Bridge;                      // 87016 bit i: channel i on half bridge
        public int SampleRate;                  // 87016: 0 2 Hz, 1 10 Hz
        public int Select;                      // 7016: 0/1 the single channel, 2 both
        public int LedMode = 1, LedFormat;      // 7016
        public string LedData = string.Empty;
        public bool LinearOn;
        public float[,] Map = { { -15f, 15f, 0f, 100f }, { -15f, 15f, 0f, 100f } };  // a b c d
        public int AlarmMode;                   // 0 disabled, 1 momentary, 2 latch
        public float HiLimit = 10f, LoLimit = -10f;
        public bool HiAlarm, LoAlarm;
        public int DO, PowerOn, Safe, DI;
        public int[] Counter = new int[2];
        public float Excitation = 5f, ExcitationPowerOn = 5f;
        public float[] LastValue = new float[2];  // last reading in engineering units, unmapped
        readonly int[] reads = new int[2];
        int diReads;

        public static bool Serves(string id)
        {
            return id.Contains("7016");
        }

        public AnalogInput()
        {
            Firmware = "B107";
            TypeCode = 0x01;
        }

        bool Is87016 { get { return ID.Contains("87016"); } }

        int TT(int ch)
        {
            int tt = Is87016 ? ChType[ch] : TypeCode;
            return tt < FullScale.Length ? tt : 0;
        }

        static string Data(float value, int decimals)
        {
            return (value < 0 ? "-" : "+") + Math.Abs(value).ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        static List<float> Values(string data)
        {
            List<float> v = new List<float>();
            int start = 0;
            for (int i = 1; i <= data.Length; i++)
                if (i == data.Length || data[i] == '+' || data[i] == '-')
                {
                    v.Add(Single.Parse(data.Substring(start, i - start), CultureInfo.InvariantCulture));
                    start = i;
                }
            return v;
        }

        /// <summary>
        /// One reading of a channel in the module's data format (or mapped), moving each time.
        /// </summary>
        string Read(int ch)
        {
            double frac = 0.2 + 0.3 * ch + 0.1 * Math.Sin(reads[ch]++ * 0.5);
            float x = (float)(frac * FullScale[TT(ch)]);
            LastValue[ch] = x;
            if (ch == 0)
            {
                HiAlarm = x > HiLimit || (AlarmMode == 2 && HiAlarm);
                LoAlarm = x < LoLimit || (AlarmMode == 2 && LoAlarm);
            }
            if (LinearOn && Map[ch, 1] != Map[ch, 0])
                return Data(Map[ch, 2] + (x - Map[ch, 0]) * (Map[ch, 3] - Map[ch, 2]) / (Map[ch, 1] - Map[ch, 0]), 3);
            switch (DataFormat & 0x03)
            {
                case 1: return Data((float)(frac * 100), 2);
                case 2: return ((ushort)(short)Math.Round(frac * 32767)).ToString("X4");
                default: return Data(x, Decimals[TT(ch)]);
            }
        }

        /// <summary>
        /// The DO as the outputs stand: with the alarm on, DO0 is the high and DO1 the low alarm.
        /// </summary>
        int Outputs()
        {
            if (AlarmMode == 0) return DO;
            return (DO & ~3) | (HiAlarm ? 1 : 0) | (LoAlarm ? 2 : 0);
        }

        /// <summary>
        /// Reading the DI status sees the inputs toggle (DI0 each read, DI1 every second read);
        /// the event counters count their rising edges.
        /// </summary>
        int ReadDI()
        {
            int before = DI;
            DI = ++diReads & 3;
            for (int i = 0; i < 2; i++)
                if ((before & (1 << i)) == 0 && (DI & (1 << i)) != 0) Counter[i]++;
            return DI;
        }

        /// <summary>
        /// A malformed command is answered "?", as the module does.
        /// </summary>
        public override string Answer(string cmd)
        {
            try { return AnswerAI(cmd); }
            catch (FormatException) { return "?" + AA; }
        }

        string AnswerAI(string cmd)
        {
            string ok = "!" + AA, bad = "?" + AA;
            string body = cmd.Substring(3);
            int ch = body.Length > 2 ? body[2] - '0' : -1;
            bool chOK = ch == 0 || ch == 1;
            switch (cmd[0])
            {
                case '#':
                    if (body.Length == 0) body = (Select & 1).ToString();
                    int n = body.Length == 1 ? body[0] - '0' : -1;
                    if (n < 0 || n > 1 || (Is87016 && (ChEnable & (1 << n)) == 0) || (!Is87016 && Select != 2 && Select != n))
                        return bad;
                    return ">" + Read(n);
                case '$':
                    if (Is87016 && body == "6") return ok + ChEnable.ToString("X2");
                    if (Is87016 && body.Length == 3 && body[0] == '5') { ChEnable = Convert.ToInt32(body.Substring(1), 16) & 3; return ok; }
                    if (Is87016 && body.StartsWith("8C") && body.Length == 3 && chOK)
                        return ok + "C" + ch + "R" + ChType[ch].ToString("X2");
                    if (Is87016 && body.StartsWith("7C") && body.Length == 6 && chOK && body[3] == 'R')
                    {
                        int tt = Convert.ToInt32(body.Substring(4), 16);
                        if (tt >= FullScale.Length) return bad;
                        ChType[ch] = tt;
                        return ok;
                    }
                    if (Is87016 && body == "H") return ok + Bridge.ToString("X2");
                    if (Is87016 && body.Length == 3 && body[0] == 'H') { Bridge = Convert.ToInt32(body.Substring(1), 16) & 3; return ok; }
                    if (Is87016 && body == "S") return ok + SampleRate;
                    if (Is87016 && (body == "S0" || body == "S1")) { SampleRate = body[1] - '0'; return ok; }
                    if (!Is87016 && body == "8") return ok + LedMode + LedFormat;
                    if (!Is87016 && body.Length == 3 && body[0] == '8') { LedMode = body[1] - '0'; LedFormat = body[2] - '0'; return ok; }
                    if (!Is87016 && body.StartsWith("9")) { LedData = body.Substring(1); return ok; }
                    if (body == "A") return ok + (LinearOn ? 1 : 0);
                    if (body == "A0" || body == "A1") { LinearOn = body == "A1"; return ok; }
                    if (body.StartsWith("KC") && chOK)
                    {
                        if (body.Length == 3)
                            return ok + Data(Map[ch, 0], 3) + Data(Map[ch, 1], 3) + Data(Map[ch, 2], 3) + Data(Map[ch, 3], 3);
                        List<float> v = Values(body.Substring(3));
                        if (v.Count != 4) return bad;
                        for (int i = 0; i < 4; i++) Map[ch, i] = v[i];
                        return ok;
                    }
                    if (body == "E0") return ok + Data(Excitation, 3);
                    if (body == "EP0") { ExcitationPowerOn = Excitation; return ok; }
                    if (body.StartsWith("E0") && body.Length > 2)
                    {
                        float e = Single.Parse(body.Substring(2), CultureInfo.InvariantCulture);
                        if (e < 0 || e > 10) return bad;
                        Excitation = e;
                        return ok;
                    }
                    if (body == "P0" || body == "P1") return ok;
                    break;
                case '@':
                    if (body == "DI") return ok + AlarmMode + Outputs().ToString("X2") + ReadDI().ToString("X2");
                    if (body.StartsWith("DO") && body.Length == 4) { DO = Convert.ToInt32(body.Substring(2), 16) & (Is87016 ? 3 : 15); return ok; }
                    if (body == "EAM" || body == "EAL") { AlarmMode = body == "EAM" ? 1 : 2; return ok; }
                    if (body == "DA") { AlarmMode = 0; HiAlarm = LoAlarm = false; return ok; }
                    if (body == "CA") { HiAlarm = LoAlarm = false; return ok; }
                    if (body.StartsWith("HI") && body.Length > 2) { HiLimit = Values(body.Substring(2))[0]; return ok; }
                    if (body.StartsWith("LO") && body.Length > 2) { LoLimit = Values(body.Substring(2))[0]; return ok; }
                    if (body == "RH") return ok + Data(HiLimit, Decimals[TT(0)]);
                    if (body == "RL") return ok + Data(LoLimit, Decimals[TT(0)]);
                    int c = body.Length == 3 ? body[2] - '0' : 0;
                    if (body.StartsWith("RE") && c >= 0 && c < 2) return ok + Counter[c].ToString("D5");
                    if (body.StartsWith("CE") && c >= 0 && c < 2) { Counter[c] = 0; return ok; }
                    break;
                case '~':
                    if (body == "4") return ok + PowerOn.ToString("X2") + Safe.ToString("X2");
                    if (body.Length == 5 && body[0] == '5')
                    {
                        PowerOn = Convert.ToInt32(body.Substring(1, 2), 16);
                        Safe = Convert.ToInt32(body.Substring(3, 2), 16);
                        return ok;
                    }
                    if (!Is87016 && body == "C") return ok + Select;
                    if (!Is87016 && body.Length == 2 && body[0] == 'C' && body[1] >= '0' && body[1] <= '2') { Select = body[1] - '0'; return ok; }
                    break;
            }
            return base.Answer(cmd);
        }
    }
}
