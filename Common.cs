using System.Collections.Generic;

namespace NLDP.COMMON
{
    public enum ERRORCODE
    {
        NoError = 0,
        OP_FAIL = 1
    }

    public enum EVENTTYPE
    {
        ET_ERROR = 1
    }
}

namespace NLDP.COMMON.Structure
{
    /// <summary>
    /// One slot of an auto-configuration file: the module ID it expects, the ID found, the
    /// commands with their type letters, what was sent and received, and each command's result.
    /// </summary>
    public class AutoConfigStruct
    {
        public short SlotStatus = -1;
        public string ConfigID = string.Empty;
        public string ScanedID = string.Empty;
        public List<string> ConfigCmd = new List<string>();
        public List<string> CmdType = new List<string>();
        public List<string> DebugCmd = new List<string>();
        public List<string> DebugRec = new List<string>();
        public List<short> CmdExecuteStatus = new List<short>();
        public List<string> ConfigDescrName = new List<string>();
        public List<string> ConfigDescr = new List<string>();
    }
}

namespace NLDP.PROTOCOL
{
    public enum NPCOMMAND
    {
        NONE = 0,
        SET_MODULE_CONFIG,
        SET_MODULE_CONFIG_EX
    }

    /// <summary>
    /// What one command did: its name, the text sent and the reply received.
    /// </summary>
    public class CmdDebug
    {
        public NPCOMMAND cmdType = NPCOMMAND.NONE;
        public string cmdName;
        public string cmd = string.Empty;
        public string rec = string.Empty;

        public CmdDebug(string name)
        {
            cmdName = name;
        }
    }
}

namespace LANNOTRA
{
    /// <summary>
    /// Status codes of an auto-configuration run: SLOT* for a slot, CMD* for one command.
    /// </summary>
    public static class AutoConfig
    {
        public const short SLOTOK = 0;
        public const short SLOTEMPTY = 1;
        public const short SLOTWRONGID = 2;
        public const short SLOTLOSTIO = 3;
        public const short SLOTCMDFAIL = 4;
        public const short SLOTCMDFORMATERR = 5;

        public const short CMDNOEXECUTE = 0;
        public const short CMDOK = 1;
        public const short CMDFAILED = 2;
        public const short CMDNORESPONSE = 3;
        // 4 marks a command with a format error (Document writes it as a literal).
        public const short CMDCHECKSUMERROR = 5;
    }
}
