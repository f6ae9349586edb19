using System;
using System.Globalization;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// Analog-output commands (DCON) of the strain-gauge modules: their excitation voltage
    /// output; see Protocol for the status codes. slot is -1 for a module on a COM port (a
    /// module in a slot is reached through its CIO the same way).
    /// </summary>
    public static class AOProtocol
    {
        /// <summary>
        /// Makes the output's present value its power-on value ($AAEPN).
        /// </summary>
        public static short SetPowerOn_AO(CIO io, ref CmdDebug debug, int slot, int channel)
        {
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "EP" + channel);
        }

        /// <summary>
        /// Reads the output's value in volts ($AAEN, reply !AA(data)); length is the number of
        /// characters of the data.
        /// </summary>
        public static short Read_AO(CIO io, ref CmdDebug debug, int slot, int channel, ref float value, ref int length)
        {
            string data = string.Empty;
            short status = Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "E" + channel, ref data);
            if (status == IOAPI.NoError)
            {
                value = Single.Parse(data, CultureInfo.InvariantCulture);
                length = data.Length;
            }
            return status;
        }

        /// <summary>
        /// Writes the output's value in volts ($AAEN(data), data +dd.ddd); mode 0 is the
        /// engineering format, the only one the excitation output takes.
        /// </summary>
        public static short Write_AO(CIO io, ref CmdDebug debug, int slot, int channel, float value, int mode)
        {
            string data = (value < 0 ? "-" : "+") + Math.Abs(value).ToString("00.000", CultureInfo.InvariantCulture);
            return Protocol.Exec(io, ref debug, "$" + Protocol.Addr(io) + "E" + channel + data);
        }
    }
}
