using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// One communication interface: a serial port ("COM" + port number) and the modules found on
    /// it.
    /// </summary>
    public class ClientInterface : List<CIO>
    {
        public short interfaceType = 0;
        public short portIndex;
        public short useProtocol = 0;
        public short useChecksum = 0;
        public short useTimeout = 200;
        public string IP = string.Empty;
        public SerialPort _IOPort;

        public ClientInterface(short port)
        {
            portIndex = port;
            _IOPort = new SerialPort("COM" + port);
        }
    }

    /// <summary>
    /// The serial link: opens and closes the ports, and sends a DCON command and waits for its
    /// reply, with the optional checksum, the module's timeout and retries, and the address check;
    /// or a Modbus RTU request (doModbusCmd). Status codes (texts in Var.ErrorCodeStr): 0 ok,
    /// 12 reply from another address, 15 no reply, 16 port not open, 17 checksum error.
    /// </summary>
    public static class IOAPI
    {
        public const short NoError = 0;
        public const short AddressError = 12;
        public const short InvalidCommand = 13;
        public const short InvalidReply = 14;
        public const short Timeout = 15;
        public const short PortNotOpen = 16;
        public const short ChecksumError = 17;

        public static List<ClientInterface> InterfaceContainer = new List<ClientInterface>();

        static ClientInterface Find(short port)
        {
            return InterfaceContainer.Find(ci => ci.portIndex == port);
        }

        static void Setup(ClientInterface ci, int baudrate, byte dataBit, byte parity, byte stopBit)
        {
            ci._IOPort.BaudRate = baudrate;
            ci._IOPort.DataBits = dataBit;
            ci._IOPort.Parity = parity == 1 ? Parity.Odd : parity == 2 ? Parity.Even : Parity.None;
            ci._IOPort.StopBits = stopBit == 2 ? StopBits.Two : StopBits.One;
        }

        /// <summary>
        /// Adds a new interface for the port; it is opened when it is first used.
        /// </summary>
        public static void uart_Create(short port, int baudrate, byte dataBit, byte parity, byte stopBit)
        {
            ClientInterface ci = new ClientInterface(port);
            Setup(ci, baudrate, dataBit, parity, stopBit);
            InterfaceContainer.Add(ci);
        }

        /// <summary>
        /// Opens the port with these settings (creating its interface if needed); 0 when open.
        /// </summary>
        public static short uart_Open(short port, int baudrate, byte dataBit, byte parity, byte stopBit)
        {
            ClientInterface ci = Find(port);
            if (ci == null)
            {
                uart_Create(port, baudrate, dataBit, parity, stopBit);
                ci = Find(port);
            }
            try
            {
                if (ci._IOPort.IsOpen) ci._IOPort.Close();
                Setup(ci, baudrate, dataBit, parity, stopBit);
                ci._IOPort.Open();
                return NoError;
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Can not open COM" + port);
                return PortNotOpen;
            }
        }

        public static void uart_Close(short port)
        {
            ClientInterface ci = Find(port);
            if (ci != null && ci._IOPort.IsOpen) ci._IOPort.Close();
        }

        /// <summary>
        /// Two hex digits: the sum of the characters, modulo 256.
        /// </summary>
        public static string Checksum(string text)
        {
            int sum = 0;
            foreach (char c in text) sum += c;
            return String.Format("{0:X2}", sum & 0xFF);
        }

        static SerialPort PortOf(CIO io)
        {
            ClientInterface ci = Find(io.usePort);
            if (ci == null || !ci._IOPort.IsOpen)
            {
                int baud = io.useBaudrate >= 0 && io.useBaudrate < Var.BaudRateSelection.Length ? Var.BaudRateSelection[io.useBaudrate] : 115200;
                if (uart_Open(io.usePort, baud, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit) != NoError) return null;
                ci = Find(io.usePort);
            }
            return ci._IOPort;
        }

        /// <summary>
        /// Sends cmd (address included, no checksum, no CR) to the module and returns its reply
        /// without checksum and CR. A reply starting with "?" is returned with status 0: the
        /// caller decides what it means.
        /// </summary>
        public static short doDCONCmd(CIO io, CmdDebug debug, ref short status, string cmd, ref string response, ref short recTime)
        {
            string sent = io.useChecksum == 1 ? cmd + Checksum(cmd) : cmd;
            debug.cmd = sent;
            debug.rec = string.Empty;
            response = string.Empty;
            Stopwatch watch = Stopwatch.StartNew();
            status = Exchange(io, sent, true, ref response);
            recTime = (short)Math.Min(watch.ElapsedMilliseconds, short.MaxValue);
            debug.rec = response;
            if (status == NoError && io.useChecksum == 1)
            {
                if (response.Length < 3 || Checksum(response.Substring(0, response.Length - 2)) != response.Substring(response.Length - 2))
                    status = ChecksumError;
                else
                    response = response.Substring(0, response.Length - 2);
            }
            if (status == NoError && (response.StartsWith("!") || response.StartsWith("?")) && cmd.Length >= 3)
            {
                // A configuration command (%AANN...) is answered from the new address NN; its "?"
                // reply comes from the old address AA.
                string address = cmd.StartsWith("%") && cmd.Length >= 5 && response.StartsWith("!") ? cmd.Substring(3, 2) : cmd.Substring(1, 2);
                if (response.Length < 3 || String.Compare(response.Substring(1, 2), address, true) != 0)
                    status = AddressError;
            }
            // The trace lists a "?" reply as the invalid command the protocol methods make of it.
            Trace(debug, status == NoError && response.StartsWith("?") ? InvalidCommand : status);
            return status;
        }

        /// <summary>
        /// Sends a command that no module answers (a broadcast such as "~**").
        /// </summary>
        public static short doDCONCmdNoReply(CIO io, CmdDebug debug, string cmd)
        {
            string reply = string.Empty;
            debug.cmd = io.useChecksum == 1 ? cmd + Checksum(cmd) : cmd;
            debug.rec = string.Empty;
            return Trace(debug, Exchange(io, debug.cmd, false, ref reply));
        }

        /// <summary>
        /// Lists a finished exchange, its command and its reply, as a grade-0 trace (shown by
        /// the windows with "Log All Commands").
        /// </summary>
        static short Trace(CmdDebug debug, short status)
        {
            EventCenter.ConfigEvent((int)EventCenter.gradeTag.pg, DateTime.Now + " :: " + debug.cmdName + " Cmd=" + debug.cmd + "; Rec=" + debug.rec,
                "Error Code=" + status + " (" + Var.ErrorCodeStr[status] + ")");
            return status;
        }

        /// <summary>
        /// The Modbus CRC-16 (polynomial 0xA001, start 0xFFFF) of the first count bytes.
        /// </summary>
        static int Crc16(byte[] data, int count)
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
        /// Sends a Modbus RTU request (address, function and data; the CRC is added) and returns
        /// the reply without its CRC: the frame ends when no byte follows for 30 ms. Statuses as
        /// doDCONCmd; an exception reply (function + 0x80) gives InvalidCommand.
        /// </summary>
        public static short doModbusCmd(CIO io, CmdDebug debug, byte[] request, ref byte[] reply)
        {
            int crc = Crc16(request, request.Length);
            byte[] frame = new byte[request.Length + 2];
            request.CopyTo(frame, 0);
            frame[request.Length] = (byte)crc;
            frame[request.Length + 1] = (byte)(crc >> 8);
            debug.cmd = BitConverter.ToString(frame);
            debug.rec = string.Empty;
            reply = new byte[0];
            SerialPort port = PortOf(io);
            if (port == null) return Trace(debug, PortNotOpen);
            List<byte> rec = new List<byte>();
            lock (port)
            {
                for (int attempt = 0; attempt <= Math.Max((short)0, io.retry) && rec.Count == 0; attempt++)
                {
                    port.DiscardInBuffer();
                    port.Write(frame, 0, frame.Length);
                    port.ReadTimeout = io.useTimeout;
                    try
                    {
                        while (true)
                        {
                            rec.Add((byte)port.ReadByte());
                            port.ReadTimeout = 30;
                        }
                    }
                    catch (TimeoutException) { }
                }
            }
            debug.rec = BitConverter.ToString(rec.ToArray());
            return Trace(debug, ModbusReply(request, rec, ref reply));
        }

        static short ModbusReply(byte[] request, List<byte> rec, ref byte[] reply)
        {
            if (rec.Count == 0) return Timeout;
            int n = rec.Count - 2;
            if (n < 2 || Crc16(rec.ToArray(), n) != (rec[n] | rec[n + 1] << 8)) return ChecksumError;
            if (rec[0] != request[0]) return AddressError;
            reply = rec.GetRange(0, n).ToArray();
            if (rec[1] == (request[1] | 0x80)) return InvalidCommand;
            return NoError;
        }

        static short Exchange(CIO io, string text, bool waitReply, ref string reply)
        {
            SerialPort port = PortOf(io);
            if (port == null) return PortNotOpen;
            lock (port)
            {
                short status = Timeout;
                for (int attempt = 0; attempt <= Math.Max((short)0, io.retry) && status == Timeout; attempt++)
                {
                    port.DiscardInBuffer();
                    port.Write(text + "\r");
                    if (!waitReply) return NoError;
                    status = ReadReply(port, io.useTimeout, ref reply);
                }
                return status;
            }
        }

        static short ReadReply(SerialPort port, int timeout, ref string reply)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                int left = timeout - (int)watch.ElapsedMilliseconds;
                if (left <= 0) return Timeout;
                port.ReadTimeout = left;
                int b;
                try { b = port.ReadByte(); }
                catch (TimeoutException) { return Timeout; }
                if (b == '\r')
                {
                    reply = sb.ToString();
                    return NoError;
                }
                if (b >= 0) sb.Append((char)b);
            }
        }
    }
}
