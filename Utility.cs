using System;
using System.Collections;

namespace Utility
{
    /// <summary>
    /// Shared helpers and settings: the COM search options, the platform, version and number
    /// formatting.
    /// </summary>
    public class Utility
    {
        public static LANNOTRA.SearchComportOption sOption = new LANNOTRA.SearchComportOption();
        // 0 PC, 1 WINPAC, 2 XPE, 3 CE_XPE (the names SaveSearchIOInfo writes).
        public static short OSPlatform = 0;

        public static string GetVersion()
        {
            return typeof(Utility).Assembly.GetName().Version.ToString();
        }

        public static string Hex(int value, int digits)
        {
            return value.ToString("X" + digits);
        }

        /// <summary>
        /// The firmware text that a module reports ("A203") read as a hex number (0xA203).
        /// </summary>
        public static int ToFirmware(string firmware)
        {
            int value;
            return int.TryParse(firmware, System.Globalization.NumberStyles.HexNumber, null, out value) ? value : 0;
        }
    }
}

namespace LANNOTRA
{
    /// <summary>
    /// How to search for modules on a COM port (config.ini [COM]).
    /// </summary>
    public class SearchComportOption
    {
        public short portNumber = 1;
        public short startAddress = 1;
        public short endAddress = 1;
        public short useTimeout = 300;
        // Baud-rate indexes (Var.BaudRateSelection) to try.
        public ArrayList baudrate = new ArrayList { 10, 6 };
        public bool noChecksum = true;
        public bool needChecksum = false;
        public bool useDCON = true;
        public bool useRTU = false;
        public bool useASCII = false;
        public bool useN81 = true;
        public bool useN82 = false;
        public bool useEven = false;
        public bool useOdd = false;
        public bool needRTSToggle = false;
        public bool needSetRTS = false;
    }
}
