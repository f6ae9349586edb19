// Stand-in for the I/O modules on the serial line (a device simulator), not a real module.
// It opens the other end of a pseudo-terminal and answers the DCON commands that the program's
// protocol classes send, for each configured module, from the module's state: what is written
// is read back. A frame that does not start with a DCON prefix character is a Modbus RTU frame,
// ended by a short silence; a module set to Modbus answers only those.
// Run: Simulator <pty> [AA=ID ...] [--slots slots.ini]
// AA is a module's hex address on the line; with --slots the line is the controller's slot bus
// and the module in the selected slot answers (slots.ini is the Platform stand-in's file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;

namespace Simulator
{
    /// <summary>
    /// One serial line with the modules on it.
    /// </summary>
    public class Line
    {
        public readonly Dictionary<int, SimModule> Modules = new Dictionary<int, SimModule>();
        readonly string ptyPath;
        readonly string slotsFile;
        readonly Dictionary<int, SimModule> slotModules = new Dictionary<int, SimModule>();
        // Separate streams: a short reply written to a read-write FileStream went out behind the
        // command still in its read buffer, as an echo.
        FileStream stream, output;
        readonly BlockingCollection<int> received = new BlockingCollection<int>();
        volatile bool running;

        public Line(string ptyPath, string slotsFile)
        {
            this.ptyPath = ptyPath;
            this.slotsFile = slotsFile;
        }

        public SimModule Add(int address, string id)
        {
            SimModule m = SimModule.Create(id);
            m.Address = address;
            Modules[address] = m;
            return m;
        }

        /// <summary>
        /// The module in a slot of slots.ini (created on first use), or null.
        /// </summary>
        public SimModule Slot(int slot)
        {
            string id = ReadSlots("S" + slot);
            if (id == null) return null;
            SimModule m;
            if (!slotModules.TryGetValue(slot, out m) || m.ID != id)
            {
                m = SimModule.Create(id);
                m.Address = 0;
                slotModules[slot] = m;
            }
            return m;
        }

        string ReadSlots(string key)
        {
            if (slotsFile == null || !File.Exists(slotsFile)) return null;
            foreach (string line in File.ReadAllLines(slotsFile))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && line.Substring(0, eq).Trim() == key) return line.Substring(eq + 1).Trim();
            }
            return null;
        }

        public void Start()
        {
            stream = new FileStream(ptyPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(ptyPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            running = true;
            Thread t = new Thread(Receive);
            t.IsBackground = true;
            t.Start();
            t = new Thread(Run);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            running = false;
            try { output.Close(); stream.Close(); } catch (Exception) { }
        }

        void Receive()
        {
            while (running)
            {
                int b;
                try { b = stream.ReadByte(); }
                catch (Exception) { break; }
                if (b < 0) { Thread.Sleep(10); continue; }
                received.Add(b);
            }
        }

        void Run()
        {
            StringBuilder sb = new StringBuilder();
            List<byte> rtu = null;
            while (running)
            {
                int b;
                if (!received.TryTake(out b, rtu != null ? 15 : 100))
                {
                    // A silence ends a Modbus RTU frame.
                    if (rtu != null && !Send(HandleRtu(rtu.ToArray()))) break;
                    rtu = null;
                    continue;
                }
                if (rtu != null) { rtu.Add((byte)b); continue; }
                if (sb.Length == 0 && "$#%@~".IndexOf((char)b) < 0) { rtu = new List<byte> { (byte)b }; continue; }
                if (b != '\r') { sb.Append((char)b); continue; }
                string reply = Handle(sb.ToString());
                sb.Length = 0;
                if (reply != null && !Send(Encoding.ASCII.GetBytes(reply + "\r"))) break;
            }
        }

        bool Send(byte[] bytes)
        {
            if (bytes == null) return true;
            try { output.Write(bytes, 0, bytes.Length); output.Flush(); }
            catch (Exception) { return false; }
            return true;
        }

        /// <summary>
        /// The reply (CRC included) to a Modbus RTU frame from the module at its address that is
        /// set to Modbus, or null for none (another address, CRC error, broadcast).
        /// </summary>
        public byte[] HandleRtu(byte[] frame)
        {
            lock (this)
            {
                SimModule m;
                if (slotsFile != null || frame.Length < 4 || !Modules.TryGetValue(frame[0], out m) || m.Protocol != 1) return null;
                int n = frame.Length - 2;
                if (Crc16(frame, n) != (frame[n] | frame[n + 1] << 8)) return null;
                int before = m.Address;
                byte[] pdu = m.AnswerRtu(frame.Skip(1).Take(n - 1).ToArray());
                if (m.Address != before)
                {
                    Modules.Remove(before);
                    Modules[m.Address] = m;
                }
                if (pdu == null) return null;
                List<byte> reply = new List<byte> { (byte)before };
                reply.AddRange(pdu);
                int crc = Crc16(reply.ToArray(), reply.Count);
                reply.Add((byte)crc);
                reply.Add((byte)(crc >> 8));
                return reply.ToArray();
            }
        }

        /// <summary>
        /// The Modbus CRC-16 (polynomial 0xA001, start 0xFFFF) of the first count bytes.
        /// </summary>
        public static int Crc16(byte[] data, int count)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        /// <summary>
        /// The reply (checksum included, no CR) to one command line, or null for none.
        /// </summary>
        public string Handle(string text)
        {
            lock (this)
            {
                if (text.Length < 3) return null;
                List<SimModule> targets = new List<SimModule>();
                if (slotsFile != null)
                {
                    string selected = ReadSlots("SELECTED");
                    SimModule m = selected == null ? null : Slot(Convert.ToInt32(selected));
                    if (m != null) targets.Add(m);
                }
                else if (text.StartsWith("~**"))
                    targets.AddRange(Modules.Values.Where(m => m.Protocol == 0));
                else
                {
                    int address;
                    SimModule m;
                    if (int.TryParse(text.Substring(1, 2), System.Globalization.NumberStyles.HexNumber, null, out address)
                        && Modules.TryGetValue(address, out m) && m.Protocol == 0)
                        targets.Add(m);
                }
                string reply = null;
                foreach (SimModule m in targets)
                {
                    string cmd = text;
                    if (m.Checksum)
                    {
                        if (cmd.Length < 5 || Checksum(cmd.Substring(0, cmd.Length - 2)) != cmd.Substring(cmd.Length - 2).ToUpper())
                            continue;
                        cmd = cmd.Substring(0, cmd.Length - 2);
                    }
                    int before = m.Address;
                    string r = m.Reply(cmd);
                    if (m.Address != before && slotsFile == null)
                    {
                        Modules.Remove(before);
                        Modules[m.Address] = m;
                    }
                    if (r != null)
                        reply = m.Checksum ? r + Checksum(r) : r;
                }
                // On the slot bus, the module answers from the address it was asked at.
                if (slotsFile != null && reply != null && reply.Length >= 3 && (reply[0] == '!' || reply[0] == '?') && !text.StartsWith("%"))
                    reply = reply[0] + text.Substring(1, 2) + reply.Substring(3);
                return reply;
            }
        }

        public static string Checksum(string text)
        {
            return String.Format("{0:X2}", text.Sum(c => (int)c) & 0xFF);
        }

        public static void Main(string[] args)
        {
            string slots = null;
            int i = Array.IndexOf(args, "--slots");
            if (i >= 0) slots = args[i + 1];
            Line line = new Line(args[0], slots);
            foreach (string a in args.Skip(1).Where(a => a.Contains("=")))
            {
                string[] kv = a.Split('=');
                line.Add(Convert.ToInt32(kv[0], 16), kv[1]);
            }
            line.Start();
            Console.WriteLine("Simulator on " + args[0] + ": " + string.Join(", ", line.Modules.Select(m => m.Key.ToString("X2") + "=" + m.Value.ID)) + (slots != null ? " slots " + slots : ""));
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// A module's common state and the commands that every module answers: name, firmware and
    /// configuration. Module families derive from it and answer their own commands first.
    /// </summary>
    public class SimModule
    {
        public string ID;
        public string Firmware = "A100";
        public int Address;
        public int TypeCode = 0x40;
        public int Baud = 10;
        public int Mode;            // parity/stop bits: 0 N81, 1 N82, 2 E81, 3 O81
        public int DataFormat;      // bit 6: checksum
        public int DelayTime;       // response delay, ms
        public int Protocol;        // 0 DCON, 1 Modbus RTU
        public bool WdtEnabled;
        public int WdtTimeout = 0xFF;       // 0.1 s
        public bool WdtTimedOut;
        DateTime lastHost = DateTime.Now;

        public bool Checksum { get { return (DataFormat & 0x40) != 0; } }

        protected string AA { get { return Address.ToString("X2"); } }

        /// <summary>
        /// A module of the family whose class says it serves the ID (a static Serves(string)),
        /// or a module with the common commands only.
        /// </summary>
        public static SimModule Create(string id)
        {
            foreach (Type t in typeof(SimModule).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SimModule))))
            {
                var serves = t.GetMethod("Serves");
                if (serves != null && (bool)serves.Invoke(null, new object[] { id }))
                {
                    SimModule m = (SimModule)Activator.CreateInstance(t);
                    m.ID = id;
                    return m;
                }
            }
            return new SimModule { ID = id };
        }

        /// <summary>
        /// The reply (no checksum, no CR) to a command, after the response delay, or null for
        /// none. Only the host-OK broadcast ~** tells the host watchdog that the host is alive,
        /// and setting the watchdog (~AA3EVV) starts its time anew; when a command finds a
        /// longer silence than the enabled timeout, the timeout status is set first and the
        /// time starts anew.
        /// </summary>
        public string Reply(string cmd)
        {
            if (WdtEnabled && (DateTime.Now - lastHost).TotalMilliseconds > WdtTimeout * 100)
            {
                WdtTimedOut = true;
                OnHostTimeout();
                lastHost = DateTime.Now;
            }
            if (cmd.StartsWith("~**"))
            {
                lastHost = DateTime.Now;
                return null;
            }
            if (DelayTime > 0) Thread.Sleep(DelayTime);
            return Answer(cmd);
        }

        /// <summary>
        /// What the module does when the host watchdog times out, beside setting its status.
        /// </summary>
        protected virtual void OnHostTimeout()
        {
        }

        /// <summary>
        /// The reply (no checksum, no CR) to a command addressed to this module, or null.
        /// </summary>
        public virtual string Answer(string cmd)
        {
            string body = cmd.Substring(3);
            switch (cmd[0])
            {
                case '$':
                    if (body == "M") return "!" + AA + ID;
                    if (body == "F") return "!" + AA + Firmware;
                    if (body == "2") return "!" + AA + TypeCode.ToString("X2") + (Baud + (Mode << 6)).ToString("X2") + DataFormat.ToString("X2");
                    break;
                case '%':
                    if (body.Length == 8)
                    {
                        Address = Convert.ToInt32(body.Substring(0, 2), 16);
                        TypeCode = Convert.ToInt32(body.Substring(2, 2), 16);
                        int cc = Convert.ToInt32(body.Substring(4, 2), 16);
                        Baud = cc & 0x3F;
                        Mode = cc >> 6;
                        DataFormat = Convert.ToInt32(body.Substring(6, 2), 16);
                        return "!" + AA;
                    }
                    break;
                case '~':
                    // Host watchdog (~AA0 status, ~AA1 clear, ~AA2 read, ~AA3EVV set) and
                    // response delay (~AARD[VV]).
                    int v;
                    if (body == "0") return "!" + AA + ((WdtTimedOut ? 0x04 : 0) | (WdtEnabled ? 0x80 : 0)).ToString("X2");
                    if (body == "1")
                    {
                        WdtTimedOut = false;
                        return "!" + AA;
                    }
                    if (body == "2") return "!" + AA + (WdtEnabled ? "1" : "0") + WdtTimeout.ToString("X2");
                    if (body.Length == 4 && body[0] == '3' && (body[1] == '0' || body[1] == '1')
                        && int.TryParse(body.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out v))
                    {
                        WdtEnabled = body[1] == '1';
                        WdtTimeout = v;
                        lastHost = DateTime.Now;
                        return "!" + AA;
                    }
                    if (body == "RD") return "!" + AA + DelayTime.ToString("X2");
                    if (body.Length == 4 && body.StartsWith("RD")
                        && int.TryParse(body.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out v))
                    {
                        DelayTime = v;
                        return "!" + AA;
                    }
                    break;
            }
            return "?" + AA;
        }

        /// <summary>
        /// The reply PDU (function code and data) to a Modbus RTU request PDU: the settings'
        /// registers, read (3) and written (6): 40257 type code, 40485 address, 40486 baud rate
        /// (bits 5:0) and parity (bits 7:6); the protocol coil 00257 written (5, 0 DCON, 1 Modbus).
        /// </summary>
        public virtual byte[] AnswerRtu(byte[] pdu)
        {
            if (pdu.Length < 5) return null;
            int function = pdu[0], register = pdu[1] << 8 | pdu[2], value = pdu[3] << 8 | pdu[4];
            if (function == 3)
            {
                List<byte> data = new List<byte> { 3, (byte)(value * 2) };
                for (int r = register; r < register + value; r++)
                {
                    int v = r == 0x100 ? TypeCode : r == 0x1E4 ? Address : r == 0x1E5 ? Baud + (Mode << 6) : -1;
                    if (v < 0) return new byte[] { 0x83, 2 };
                    data.Add((byte)(v >> 8));
                    data.Add((byte)v);
                }
                return data.ToArray();
            }
            if (function == 6 && register == 0x100) TypeCode = value & 0xFF;
            else if (function == 6 && register == 0x1E4 && value >= 1 && value <= 247) Address = value;
            else if (function == 6 && register == 0x1E5) { Baud = value & 0x3F; Mode = (value >> 6) & 3; }
            else if (function == 5 && register == 0x100) Protocol = value == 0xFF00 ? 1 : 0;
            else return new byte[] { (byte)(function | 0x80), 2 };
            return pdu.Take(5).ToArray();
        }
    }
}
