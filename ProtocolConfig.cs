using System;

namespace LANNOTRA
{
    /// <summary>
    /// Configuration commands of a module (DCON): address, type code, baud rate and framing,
    /// checksum and data format, protocol and response delay. A module set to Modbus RTU
    /// (io.useProtocol != 0) is reached through its registers instead: 40257 type code, 40485
    /// address, 40486 baud rate (bits 5:0) and parity (bits 7:6), coil 00257 protocol.
    /// </summary>
    public static partial class Protocol
    {
        const int TypeCodeRegister = 0x100, AddressRegister = 0x1E4, BaudRegister = 0x1E5, ProtocolCoil = 0x100;

        /// <summary>
        /// A Modbus request to the module: function, register (or coil) and value.
        /// </summary>
        static short Modbus(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, byte function, int register, int value, ref byte[] reply)
        {
            byte[] request = { (byte)io.netAddress, function, (byte)(register >> 8), (byte)register, (byte)(value >> 8), (byte)value };
            return IOAPI.doModbusCmd(io, debug, request, ref reply);
        }

        /// <summary>
        /// Writes one holding register (function 6).
        /// </summary>
        static short ModbusWrite(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, int register, int value)
        {
            byte[] reply = null;
            return Modbus(io, ref debug, 6, register, value, ref reply);
        }

        /// <summary>
        /// Reads the configuration ($AA2, reply !AATTCCFF).
        /// </summary>
        public static short GetModuleConfig(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, ref byte typeCode, ref byte config, ref byte dataFormat)
        {
            string data = string.Empty;
            short status = Exec(io, ref debug, "$" + Addr(io) + "2", ref data);
            if (status != IOAPI.NoError) return status;
            if (data.Length < 6) return IOAPI.InvalidReply;
            typeCode = Convert.ToByte(data.Substring(0, 2), 16);
            config = Convert.ToByte(data.Substring(2, 2), 16);
            dataFormat = Convert.ToByte(data.Substring(4, 2), 16);
            return status;
        }

        /// <summary>
        /// Reads the type code ($AA2, or Modbus register 40257).
        /// </summary>
        public static short GetModuleTypeCode(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, ref byte typeCode)
        {
            if (io.useProtocol != 0)
            {
                byte[] reply = null;
                short code = Modbus(io, ref debug, 3, TypeCodeRegister, 1, ref reply);
                if (code != IOAPI.NoError) return code;
                if (reply.Length < 5 || reply[2] != 2) return IOAPI.InvalidReply;
                typeCode = reply[4];
                return code;
            }
            byte config = 0, dataFormat = 0;
            return GetModuleConfig(io, ref debug, ref typeCode, ref config, ref dataFormat);
        }

        /// <summary>
        /// Writes the configuration (%AANNTTCCFF, reply !NN); the CIO then follows the module's
        /// new address, baud rate and checksum.
        /// </summary>
        public static short SetModuleConfig(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, byte address, byte typeCode, byte config, byte dataFormat)
        {
            short status = Exec(io, ref debug, "%" + Addr(io) + String.Format("{0:X2}{1:X2}{2:X2}{3:X2}", address, typeCode, config, dataFormat));
            if (status == IOAPI.NoError)
            {
                io.netAddress = address;
                io.useBaudrate = (short)(config & 0x3F);
                io.useChecksum = (short)((dataFormat & 0x40) >> 6);
            }
            return status;
        }

        /// <summary>
        /// Reads the configuration and writes it back with the given parts changed (null keeps
        /// a part as it is).
        /// </summary>
        static short ChangeModuleConfig(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, byte? address, byte? typeCode, byte? config)
        {
            byte tt = 0, cc = 0, dataFormat = 0;
            short status = GetModuleConfig(io, ref debug, ref tt, ref cc, ref dataFormat);
            if (status != IOAPI.NoError) return status;
            return SetModuleConfig(io, ref debug, address ?? (byte)io.netAddress, typeCode ?? tt, config ?? cc, dataFormat);
        }

        /// <summary>
        /// Sets the type code, keeping the rest of the configuration (Modbus: register 40257).
        /// </summary>
        public static short SetModuleTypeCode(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, byte typeCode)
        {
            if (io.useProtocol != 0) return ModbusWrite(io, ref debug, TypeCodeRegister, typeCode);
            return ChangeModuleConfig(io, ref debug, null, typeCode, null);
        }

        /// <summary>
        /// Sets the baud rate index, the parity code (0 none, 1 odd, 2 even) and the protocol
        /// (Modbus: register 40486, then coil 00257).
        /// </summary>
        public static short SetCommunicationPara(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, byte baudrate, byte parity, byte protocol)
        {
            byte mode = (byte)(parity == 1 ? 3 : parity == 2 ? 2 : 0);
            short status;
            if (io.useProtocol != 0)
            {
                status = ModbusWrite(io, ref debug, BaudRegister, baudrate + (mode << 6));
                if (status != IOAPI.NoError) return status;
                io.useBaudrate = baudrate;
                byte[] reply = null;
                status = Modbus(io, ref debug, 5, ProtocolCoil, protocol != 0 ? 0xFF00 : 0, ref reply);
                if (status == IOAPI.NoError) io.useProtocol = protocol;
                return status;
            }
            status = ChangeModuleConfig(io, ref debug, null, null, (byte)(baudrate + (mode << 6)));
            if (status != IOAPI.NoError) return status;
            return SetModuleProtocol(io, ref debug, protocol);
        }

        /// <summary>
        /// Sets the module's address, keeping the rest of the configuration (Modbus: register
        /// 40485, answered from the old address).
        /// </summary>
        public static short SetModbusAddress(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, byte address)
        {
            if (io.useProtocol != 0)
            {
                short code = ModbusWrite(io, ref debug, AddressRegister, address);
                if (code == IOAPI.NoError) io.netAddress = address;
                return code;
            }
            return ChangeModuleConfig(io, ref debug, address, null, null);
        }

        /// <summary>
        /// Sets the protocol ($AAPN: 0 DCON, 1 Modbus RTU).
        /// </summary>
        public static short SetModuleProtocol(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, byte protocol)
        {
            short status = Exec(io, ref debug, "$" + Addr(io) + "P" + protocol);
            if (status == IOAPI.NoError) io.useProtocol = protocol;
            return status;
        }

        /// <summary>
        /// Reads the response delay in ms (~AARD, reply !AAVV).
        /// </summary>
        public static short GetResponseDelayTime(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, ref short delayTime)
        {
            string data = string.Empty;
            short status = Exec(io, ref debug, "~" + Addr(io) + "RD", ref data);
            if (status == IOAPI.NoError) delayTime = Convert.ToInt16(data, 16);
            return status;
        }

        /// <summary>
        /// Sets the response delay in ms (~AARDVV).
        /// </summary>
        public static short SetResponseDelayTime(CIO io, ref NLDP.PROTOCOL.CmdDebug debug, short delayTime)
        {
            return Exec(io, ref debug, "~" + Addr(io) + "RD" + String.Format("{0:X2}", delayTime));
        }
    }
}
