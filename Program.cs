using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NLDP.COMMON.Structure;
using PlatForm;

namespace LANNOTRA
{
    using Utility = global::Utility.Utility;

    /// <summary>
    /// The start: LANNOTRA [address | sSLOT] [plug-in class] [-offline autoConfigFile].
    /// It reaches the module at the address on the COM port of config.ini (or in the slot),
    /// reads its name and firmware, loads its module INI and runs the plug-in that the INI names
    /// (or the one given). Offline, the auto-configuration file's commands go to the slot
    /// modules whose ID matches, each slot's result is reported, and the slot's module is taken
    /// from the file. An exception in a window's handler is reported and the window goes on.
    /// </summary>
    public static class Program
    {
        static readonly string[] slotStatusStr = { "OK", "empty", "wrong ID", "module lost", "command failed", "command format error" };

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += (sender, e) => EventCenter.Raise(e.Exception.Message, e.Exception.GetType().Name);
            foreach (string dir in new string[] { "system\\module", "language", "log_report", "auto_config" })
                FileUtil.MKDir(Platform.GetAppPath() + "\\" + dir);
            Document.Init();

            bool offline = false;
            CIO io = Connect(args, ref offline);
            if (io == null) return 1;
            IPlugin plugin = CreatePlugin(io, args.Length > 1 && args[1] != "-offline" ? args[1] : null);
            if (plugin == null) return 1;
            plugin.Execute(io, offline);
            return 0;
        }

        /// <summary>
        /// Reaches and identifies the module that the arguments name and fills its CIO from the
        /// module INI; null (reported through EventCenter) when that fails.
        /// </summary>
        public static CIO Connect(string[] args, ref bool offline)
        {
            string target = args.Length > 0 ? args[0] : Utility.sOption.startAddress.ToString();
            int at = Array.IndexOf(args, "-offline");
            offline = at >= 0 && at + 1 < args.Length;

            CIO io = new CIO();
            io.useTimeout = Utility.sOption.useTimeout;
            if (target.StartsWith("s"))
            {
                io.slotLocate = Convert.ToInt16(target.Substring(1));
                io.usePort = (short)(Utility.OSPlatform == 2 || Utility.OSPlatform == 3 ? 1 : 0);
                io.netAddress = 0;
            }
            else
            {
                io.usePort = Utility.sOption.portNumber;
                io.netAddress = Convert.ToInt16(target);
            }

            if (offline)
            {
                EventCenter.doAutoConfigEvent += ReportSlot;
                Document.LoadAutoConfigCmd(args[at + 1]);
                EventCenter.doAutoConfigEvent -= ReportSlot;
                if (io.slotLocate < 0 || Document.configArr == null || io.slotLocate >= Document.configArr.Length
                    || Document.configArr[io.slotLocate] == null || Document.configArr[io.slotLocate].ConfigID == string.Empty)
                {
                    EventCenter.Raise("The file " + args[at + 1] + " gives no module for " + target, "No such module");
                    return null;
                }
                io.module.ID = Document.configArr[io.slotLocate].ConfigID;
            }
            else if (!Reach(io))
            {
                EventCenter.Raise("No module answers at " + target + " on COM" + io.usePort, "No such module");
                return null;
            }
            else IOAPI.InterfaceContainer.Find(ci => ci.portIndex == io.usePort).Add(io);

            if (!Document.LoadModuleINI(io.module.ID, ref io))
            {
                // A missing INI or a read error is reported by LoadModuleINI itself.
                if (io.module.ioDescr != string.Empty)
                    EventCenter.Raise(io.module.ID + ": " + io.module.ioDescr, "Not Supported Module " + io.module.ID);
                return null;
            }
            return io;
        }

        /// <summary>
        /// One slot's auto-configuration result: the ID the file gives, the ID found, the slot
        /// status and how many of its commands ran.
        /// </summary>
        static void ReportSlot(short slot, AutoConfigStruct config)
        {
            int ran = config.CmdExecuteStatus.FindAll(s => s != AutoConfig.CMDNOEXECUTE && s != 4).Count;
            EventCenter.ConfigEvent((int)EventCenter.gradeTag.ok, "Auto Config Slot " + slot, "ID " + config.ConfigID + ", found " + config.ScanedID
                + ", " + slotStatusStr[config.SlotStatus] + ", " + ran + " of " + config.ConfigCmd.Count + " commands ran");
        }

        /// <summary>
        /// Asks the module for its name with each baud rate and checksum setting of the search
        /// options until it answers.
        /// </summary>
        static bool Reach(CIO io)
        {
            if (io.slotLocate >= 0) Platform.ChangeToSlot((byte)io.slotLocate);
            foreach (object baud in Utility.sOption.baudrate)
            {
                for (short checksum = 0; checksum < 2; checksum++)
                {
                    if ((checksum == 0 && !Utility.sOption.noChecksum) || (checksum == 1 && !Utility.sOption.needChecksum)) continue;
                    io.useBaudrate = Convert.ToInt16(baud);
                    io.useChecksum = checksum;
                    IOAPI.uart_Close(io.usePort);
                    if (Protocol.GetModuleName(io.slotLocate, ref io) == IOAPI.NoError) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the plug-in class that the module INI names (FORMDLL, NAMESPACE, CLASS), or
        /// the given class of the same namespace.
        /// </summary>
        public static IPlugin CreatePlugin(CIO io, string className)
        {
            try
            {
                Assembly asm = typeof(Program).Assembly;
                if (Path.GetFileName(asm.Location) != io.module.moduleDLL)
                    asm = Assembly.LoadFrom(Path.Combine(Platform.GetAppPath(), io.module.moduleDLL));
                string name = io.module.moduleNameSpace + "." + (className ?? io.module.moduleClass);
                Type type = asm.GetType(name);
                if (type == null) throw new TypeLoadException(name + " is not in " + io.module.moduleDLL);
                return (IPlugin)Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, io.module.ID + " Load Plug-in Failed");
                return null;
            }
        }
    }
}
