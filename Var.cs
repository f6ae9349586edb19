/*
 * Holds shared constants, message texts and lookup tables that the windows read by index. Lookups
 * go by the DCON baud index, by a command's status code or by a module type code. The two
 * type-code tables are built once, when the class is first used, and have 256 entries so that any
 * byte indexes them.
 */
namespace LANNOTRA
{
    /// <summary>
    /// Tables and texts shared by the windows.
    /// </summary>
    public static class Var
    {
        /// <summary>
        /// The status value that counts as success, matching IOAPI.NoError (0).
        /// </summary>
        public const short PASS = 0;

        public enum DataFormat { Engineering = 0, Percent = 1, Hex = 2 }
        public enum AlarmMode { DisableMode = 0 }
        public enum AlarmLimit { LowAlarm = 0, HighAlarm = 1 }

        public static string communicationConfigInfo = "The module's communication settings have changed. Close this window and reach the module with its new settings.";
        public static string communicationConfigError = "The module does not answer. Check the COM port, the address, the baud rate and the checksum setting.";
        public static string possibleInitConfigInfo = "If the module still does not answer, set it to INIT mode and search again with address 00, 9600 bps and no checksum.";

        // [0] DCON, [1] Modbus RTU, [2] Modbus ASCII
        public static string[] protocolStr = { "DCON", "Modbus RTU", "Modbus ASCII" };
        public static string[] checksumStr = { "Disabled", "Enabled" };
        /// <summary>
        /// parityS and parityString are parallel: the same index gives the short and the long name
        /// of one framing.
        /// </summary>
        public static string[] parityS = { "N81", "N82", "E81", "O81" };
        public static string[] parityString = { "None Parity", "None Parity, 2 Stop Bits", "Even Parity", "Odd Parity" };

        // Indexed by the status code of a command (IOAPI, Protocol).
        public static string[] ErrorCodeStr = {
            "No error", "Operation failed", "Invalid parameter", "Port not created", "Port open failed",
            "Write failed", "Read failed", "Not supported", "", "", "", "",
            "Reply from another address", "Invalid command", "Invalid reply", "Timeout, no reply",
            "Port not open", "Checksum error", "", "" };

        // Baud rates by their DCON index (3 to 10).
        public static int[] BaudRateSelection = { 0, 0, 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        // Range texts by type code.
        public static string[] gsRangeCode = RangeCodes();

        // Counts per engineering unit, by type code.
        public static float[] gMEnginSize = EnginSizes();

        /// <summary>
        /// Gives the DCON index of a baud rate, or -1 for a rate not in the table. For example,
        /// 9600 gives 6 and 115200 gives 10.
        /// </summary>
        public static int GetBaudIndex(int baudrate)
        {
            return System.Array.IndexOf(BaudRateSelection, baudrate);
        }

        static string[] RangeCodes()
        {
            // 256 entries let any byte type code index the table, and every code not set below
            // reads "Reserved".
            string[] r = new string[256];
            for (int i = 0; i < r.Length; i++) r[i] = "Reserved";
            r[0x00] = "-15 mV ~ +15 mV";
            r[0x01] = "-50 mV ~ +50 mV";
            r[0x02] = "-100 mV ~ +100 mV";
            r[0x03] = "-500 mV ~ +500 mV";
            r[0x04] = "-1 V ~ +1 V";
            r[0x05] = "-2.5 V ~ +2.5 V";
            r[0x06] = "-20 mA ~ +20 mA";
            // The counter and frequency codes keep a text but no scale, so EnginSizes leaves them
            // at 1.
            r[0x50] = "Counter";
            r[0x51] = "Frequency";
            r[0x52] = "Counter / Frequency";
            return r;
        }

        static float[] EnginSizes()
        {
            float[] s = new float[256];
            // A factor of 1 leaves the integer data as it is for every code not listed.
            for (int i = 0; i < s.Length; i++) s[i] = 1;
            // Counts of the integer (Modbus) data per mV, V or mA: e.g. +/-15 mV is +/-15000.
            s[0x00] = 1000;
            // For example, 0x01 (+/-50 mV) at 100 counts per mV gives +/-5000, and 0x05 (+/-2.5 V)
            // at 10000 per V gives +/-25000.
            s[0x01] = 100;
            s[0x02] = 100;
            s[0x03] = 10;
            s[0x04] = 10000;
            s[0x05] = 10000;
            s[0x06] = 1000;
            return s;
        }
    }
}
