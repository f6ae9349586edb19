using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// One I/O module as the program reaches it: where it is (port, address or slot), how the
    /// link to it is set up, its type code and data format, and the module description.
    /// </summary>
    public class CIO
    {
        public IOModule module = new IOModule();
        public short useInterface = 0;
        public short usePort = 1;
        public short netAddress = 1;
        // -1 means the module is on a COM port, not in a slot.
        public short slotLocate = -1;
        public short useProtocol = 0;
        public short useTimeout = 200;
        public short useChecksum = 0;
        // A baud-rate index (Var.BaudRateSelection), 10 is 115200.
        public short useBaudrate = 10;
        public short useDataBit = 8;
        public short useParity = 0;
        public short useStopBit = 1;
        public short retry = 1;
        public short TT = 0;
        public short FF = 0;
        public short supportedProtocol = 0;
    }

    /// <summary>
    /// What the module INI and io.ini tell of a module: its ID, firmware, channel counts and the
    /// plug-in that serves it.
    /// </summary>
    public class IOModule
    {
        public string ID = string.Empty;
        public string Firmware = string.Empty;
        public string ioDescr = string.Empty;
        public string moduleDLL = string.Empty;
        public string moduleNameSpace = string.Empty;
        public string moduleClass = string.Empty;
        public short diCh = 0;
        public short doCh = 0;
        public short aiCh = 0;
        public short aoCh = 0;
        public short cfCh = 0;
        public short pwmCh = 0;
        public short moduleType = 0;
        public short serviceCnt = 0;
        public CmdStruct cmdList = new CmdStruct();
        public ConfigStruct configList = new ConfigStruct();
    }

    public class CmdStruct : List<ServiceCmd>
    {
    }

    public class ConfigStruct : List<CmdPattern>
    {
    }

    public class ServiceCmd
    {
        public short serviceType;
        public string readCmd = string.Empty;
        public short readRegType;
        public short readRegOffset;
        public short readRegDataSize;
        public short readRegCount;
        public short readTypeCode;
        public string writeCmd = string.Empty;
        public short writeRegType;
        public short writeRegOffset;
        public short writeRegDataSize;
        public short writeRegCount;
        public short writeTypeCode;
        public uint updateInterval;
    }

    public class CmdPattern
    {
        public string name;
        public string cmd = string.Empty;

        public CmdPattern(string name)
        {
            this.name = name;
        }
    }
}
