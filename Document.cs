/*
 * Loads and saves the program's settings as INI files under the application folder: serial search
 * options, per-module channel counts and plug-in names, a snapshot of discovered interfaces and
 * devices, UI language tables, and per-slot auto-configuration commands. Search options live in
 * the shared Utility.sOption, which Init recreates and then either fills from the config file or
 * writes out as defaults. SaveSearchIOInfo and LoadSearchIOInfo share section and key names, so a
 * saved device tree can rebuild IOAPI.InterfaceContainer. LoadAutoConfigCmd scans slots over a
 * serial port and stores per-slot results in configArr, which SaveSlotAutoConfigCmd writes back.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using NLDP.COMMON.Structure;
using NLDP.PROTOCOL;
using PlatForm;

namespace LANNOTRA
{
    using Utility = global::Utility.Utility;

    /// <summary>
    /// All members are static and share the path fields below and configArr; there is no
    /// per-instance state.
    /// </summary>
    public static class Document
    {
        /// <summary>
        /// Each path is built once, when the class is first used, from Platform.GetAppPath() with
        /// backslash separators; folder paths end in a backslash so a file name can be appended
        /// directly.
        /// </summary>
        static string configPath = Platform.GetAppPath() + "\\system\\config.ini"; 
        static string modulePath = Platform.GetAppPath() + "\\system\\module\\"; 
        static string dconPath = Platform.GetAppPath() + "\\system\\dcon.ini";
        static string modbusPath = Platform.GetAppPath() + "\\system\\modbus.ini"; 
        static string searchIOPath = Platform.GetAppPath() + "\\system\\io.ini"; 
        /// <summary>
        /// Public so other code can find the log folder; TLog appends file names straight onto it.
        /// </summary>
        public static string logPath = Platform.GetAppPath() + "\\log_report\\"; 
        static string languagePath = Platform.GetAppPath() + "\\language\\";
        static string autoConfigPath = Platform.GetAppPath() + "\\auto_config\\";
        /// <summary>
        /// File name used inside autoConfigPath when GetSlotAutoConfigCmd or SaveSlotAutoConfigCmd
        /// is given an empty name.
        /// </summary>
        static string autoConfigINI = "autoConfig.ini";
        /// <summary>
        /// One entry per slot, indexed by slot number; LoadAutoConfigCmd allocates and fills it and
        /// SaveSlotAutoConfigCmd reads it, so it is null until the first load or some other
        /// assignment.
        /// </summary>
        public static AutoConfigStruct[] configArr;

        // configuration files and directories are checked when program(main form) starts
        public static void Init()
        {
            INI ini;

            FileInfo fi = new FileInfo(configPath);
            // sOption is replaced before anything is read, so values from an earlier load are
            // dropped, and the defaults of SearchComportOption are what gets saved when no config
            // file exists yet.
            Utility.sOption = new SearchComportOption();
            // With an existing config the stored options are read; without one the fresh defaults
            // are written, so the next start finds a file.
            if (fi.Exists)
            {
                 ini = new INI(configPath, true);
                 try
                {
                    LoadSearchOption();
                }
                catch (Exception err)
                {
                    // A malformed value, such as text where a number or "True"/"False" is
                    // expected, throws inside LoadSearchOption; it is reported here, and sOption
                    // keeps every field assigned before the throw.
                    EventCenter.Raise(err.Message, "Exception when tring to load search options");
                }
            }
            else
            {
                try
                {
                    // Writing the defaults creates the COM section that LoadSearchOption expects
                    // on the next start.
                    SaveSearchOption();
                }
                catch (Exception err)
                {
                    EventCenter.Raise(err.Message, "Exception when tring to save search options");
                }
            }

            return;
        }
         /// <summary>
         /// Fills o.module from modulePath\&lt;id&gt;.ini, reading the section named by id. Returns
         /// true only when the file exists and DESCRIPTION is not "0"; a missing file or any
         /// exception is reported through EventCenter and returns false, while a "0" description
         /// returns false without a report.
         /// </summary>
         public static bool LoadModuleINI(string id, ref CIO o)
         {            
            try
            {
                INI ini;
                FileInfo file = new FileInfo(modulePath + id + ".ini");
                string val, error;
                if (file.Exists == true)
                {
                    ini = new INI(modulePath + id + ".ini", false);
                    // val is reused for every key, and each key is read with "0" passed to ReadINI
                    // as the default.
                    val = string.Empty;
                    ini.ReadINI(id, "DI_CHANNEL_COUNT", "0", ref val);
                    // Convert.ToInt16 throws on non-numeric text or on values outside
                    // -32768..32767; the catch below turns that into a false result.
                    o.module.diCh = Convert.ToInt16(val);
                    ini.ReadINI(id, "DO_CHANNEL_COUNT", "0", ref val);
                    o.module.doCh = Convert.ToInt16(val);
                    ini.ReadINI(id, "AI_CHANNEL_COUNT", "0", ref val);
                    o.module.aiCh = Convert.ToInt16(val);
                    ini.ReadINI(id, "AO_CHANNEL_COUNT", "0", ref val);
                    o.module.aoCh = Convert.ToInt16(val);
                    ini.ReadINI(id, "COUNT_FREQ_CHANNEL_COUNT", "0", ref val);
                    o.module.cfCh = Convert.ToInt16(val);
                    ini.ReadINI(id, "PWM_CHANNEL_COUNT", "0", ref val);
                    o.module.pwmCh = Convert.ToInt16(val);
                    ini.ReadINI(id, "DESCRIPTION", "0", ref val);
                    o.module.ioDescr = val;
                    // A DESCRIPTION of "0", the default passed in, marks the module unsupported;
                    // the channel counts read above stay in o.module, but the plug-in fields below
                    // are not read.
                    if (val == "0") { o.module.ioDescr = "NOT SUPPORTED Module"; return false; }
                    // FORMDLL, NAMESPACE and CLASS are stored as whatever text ReadINI returns,
                    // the "0" default included.
                    ini.ReadINI(id, "FORMDLL", "0", ref val);
                    o.module.moduleDLL = val;
                    ini.ReadINI(id, "NAMESPACE", "0", ref val);
                    o.module.moduleNameSpace = val;
                    ini.ReadINI(id, "CLASS", "0", ref val);
                    o.module.moduleClass = val;

                    return true;
                }
                else
                {
                    error = "Can not find ";
                    error = error + id + ".ini at path" + modulePath + "\n";
                    error = error +"Please mail to support@vendor.example";
                    EventCenter.Raise(error, "Not Supported Module " + id);
                    return false;
                }
            }
            catch (Exception err)
            {
                // Every exception from reading or converting lands here, so the method does not
                // throw to its caller; o.module may be left partly filled.
                EventCenter.Raise(err.Message, "Not Supported Module " + id);
                return false;
            }

        }
        /// <summary>
        /// Writes o.module back into modulePath\&lt;id&gt;.ini and records id in that file's MODULE
        /// list. The file must already exist; otherwise nothing is written, the failure is reported
        /// and false is returned.
        /// </summary>
        public static bool SaveModuleINI(string id, CIO o)
        {
            INI ini;
            string val = string.Empty;
            FileInfo file = new FileInfo(modulePath + id + ".ini");

            if (file.Exists == true)
            {
                bool moduleListExists = false;

                ini = new INI(modulePath + id + ".ini", true);
                // The MODULE section lists ids under keys M000, M001, … with TOTAL as the count;
                // every listed key is checked so that id is not added twice.
                ini.ReadINI("MODULE", "TOTAL", "0", ref val);
                int total = Convert.ToInt32(val);
                for (int i = 0; i<total; i++)
                {
                    ini.ReadINI("MODULE", "M" + String.Format("{0:000}", i), "0", ref val);
                    if (val == id)
                    {
                        moduleListExists = true;
                    }
                }
                // Worked example: TOTAL "3" means keys M000 to M002; if none holds id, id goes
                // under M003 and TOTAL becomes "4".
                if (moduleListExists == false)
                {
                    ini.WriteINI("MODULE", "TOTAL", (total + 1).ToString());
                    ini.WriteINI("MODULE", "M" + String.Format("{0:000}", total), id);
                }

                // Key names match those read by LoadModuleINI, so a saved module can be loaded
                // back.
                ini.WriteINI(id, "DI_CHANNEL_COUNT", o.module.diCh.ToString());
                ini.WriteINI(id, "DI_CHANNEL_COUNT", o.module.diCh.ToString());
                ini.WriteINI(id, "DO_CHANNEL_COUNT", o.module.doCh.ToString());
                ini.WriteINI(id, "AI_CHANNEL_COUNT", o.module.aiCh.ToString());
                ini.WriteINI(id, "AO_CHANNEL_COUNT", o.module.aoCh.ToString());
                ini.WriteINI(id, "COUNT_FREQ_CHANNEL_COUNT", o.module.cfCh.ToString());
                ini.WriteINI(id, "PWM_CHANNEL_COUNT", o.module.pwmCh.ToString());
                ini.WriteINI(id, "DESCRIPTION", o.module.ioDescr);
                ini.WriteINI(id, "FORMDLL", o.module.moduleDLL);
                ini.WriteINI(id, "NAMESPACE", o.module.moduleNameSpace);
                ini.WriteINI(id, "CLASS", o.module.moduleClass);

                return true;
            }
            else
            {
                EventCenter.Raise("Can not save " + id + ".ini at path" + modulePath, "Save module ini file failed");
                return false;
            }
        }

        /// <summary>
        /// Returns FileInfo.Exists, which is false for a folder as well as for a missing file.
        /// </summary>
        public static bool FileExist(string file)
        {
            FileInfo fi = new FileInfo(file);
            return fi.Exists;
        }

        /// <summary>
        /// Fills Utility.sOption from the COM section of the config file and forces each group of
        /// choices to keep at least one option on. Conversion errors throw to the caller, and Init
        /// catches them. Returns true whenever it finishes.
        /// </summary>
        public static bool LoadSearchOption()
        {
            int index;
            bool found = false;

            string line = string.Empty;

            INI ini = new INI(configPath, false);
            ini.ReadINI("COM", "port", "1", ref line);
            // Port, start, end and timeout are parsed as Int16, so values outside -32768..32767
            // throw.
            Utility.sOption.portNumber = Convert.ToInt16(line);

            ini.ReadINI("COM", "start", "1", ref line);
            Utility.sOption.startAddress = Convert.ToInt16(line);

            ini.ReadINI("COM", "end", "1", ref line);
            Utility.sOption.endAddress = Convert.ToInt16(line);

            // A reversed range is not swapped; it falls back to the full range 0 to 255. For
            // example, start 20 and end 10 become 0 and 255.
            if (Utility.sOption.endAddress < Utility.sOption.startAddress)
            {
                Utility.sOption.startAddress = 0;
                Utility.sOption.endAddress = 255;
            }

            ini.ReadINI("COM", "timeout", "300", ref line);
            Utility.sOption.useTimeout = Convert.ToInt16(line);

            // The list is cleared first so a second call does not append duplicate codes.
            Utility.sOption.baudrate.Clear();
            // Baud codes 10 down to 3 are keyed by their hex form: 10 gives "ccA", 9 gives "cc9",
            // down to "cc3". Each key that reads "1" adds its code, so the list comes out in
            // descending order.
            for (index = 10; index > 2; index--)
            {
                ini.ReadINI("COM", "cc" + String.Format("{0:X}", index), "1", ref line);
                if (line == "1")
                {
                    found = true;
                    Utility.sOption.baudrate.Add(index);
                }
            }

            // With no code enabled, the search still gets two baud codes, 10 and 6.
            if (found == false)
            {
                Utility.sOption.baudrate.Add(10);
                Utility.sOption.baudrate.Add(6);
            }

            ini.ReadINI("COM", "check0", "True", ref line);
            // Convert.ToBoolean accepts "True" or "False" in any letter case and throws on other
            // text.
            Utility.sOption.noChecksum = Convert.ToBoolean(line);
            ini.ReadINI("COM", "check1", "True", ref line);
            Utility.sOption.needChecksum = Convert.ToBoolean(line);
            // At least one checksum mode stays on; if both are off, the no-checksum mode is turned
            // back on.
            if (Utility.sOption.noChecksum == false && Utility.sOption.needChecksum == false)
                Utility.sOption.noChecksum = true;

            ini.ReadINI("COM", "dcon", "True", ref line);
            Utility.sOption.useDCON = Convert.ToBoolean(line);
            ini.ReadINI("COM", "rtu", "True", ref line);
            Utility.sOption.useRTU = Convert.ToBoolean(line);
            ini.ReadINI("COM", "ascii", "True", ref line);
            Utility.sOption.useASCII = Convert.ToBoolean(line);
            // Likewise one protocol stays on, with DCON as the fallback.
            if (Utility.sOption.useDCON == false && Utility.sOption.useRTU == false && Utility.sOption.useASCII == false) 
                Utility.sOption.useDCON = true;

            ini.ReadINI("COM", "n81", "True", ref line);
            Utility.sOption.useN81 = Convert.ToBoolean(line);
            ini.ReadINI("COM", "n82", "True", ref line);
            Utility.sOption.useN82 = Convert.ToBoolean(line);
            ini.ReadINI("COM", "even", "True", ref line);
            Utility.sOption.useEven = Convert.ToBoolean(line);
            ini.ReadINI("COM", "odd", "True", ref line);
            Utility.sOption.useOdd = Convert.ToBoolean(line);
            // And one framing choice stays on, with N81 as the fallback.
            if (Utility.sOption.useN81 == false && Utility.sOption.useN82 == false && Utility.sOption.useEven == false && Utility.sOption.useOdd == false)
                Utility.sOption.useN81 = true;

            // The two RTS settings have no fallback; both may end up false.
            ini.ReadINI("COM", "rts_toggle", "True", ref line);
            Utility.sOption.needRTSToggle = Convert.ToBoolean(line);

            ini.ReadINI("COM", "set_rts", "True", ref line);
            Utility.sOption.needSetRTS = Convert.ToBoolean(line);

            return true;
        }

     

        /// <summary>
        /// Writes Utility.sOption to the COM section under the keys LoadSearchOption reads. Values
        /// are written with ToString, so booleans become "True" or "False".
        /// </summary>
        public static bool SaveSearchOption()
        {
            int index;
            short val;

            INI ini = new INI(configPath, true);
            
            ini.WriteINI("COM", "port", Utility.sOption.portNumber.ToString());
            ini.WriteINI("COM", "start", Utility.sOption.startAddress.ToString());
            ini.WriteINI("COM", "end", Utility.sOption.endAddress.ToString());
            ini.WriteINI("COM", "timeout", Utility.sOption.useTimeout.ToString());
            // Every baud key from cc3 to ccA is first set to "0", so codes removed from the list
            // do not stay enabled in the file.
            for (index = 3; index <= 10; index++)
            {
                ini.WriteINI("COM", "cc" + String.Format("{0:X}", index), "0");
            }

            // Then each code in the list is set to "1" under its hex key: a list of 10 and 6
            // writes ccA=1 and cc6=1. A code outside 3..10 gets its own key, which
            // LoadSearchOption does not read.
            for (index = 0; index < Utility.sOption.baudrate.Count; index++)
            {
                val = Convert.ToInt16(Utility.sOption.baudrate[index].ToString());
                ini.WriteINI("COM", "cc" + String.Format("{0:X}", val), "1");
            }

            ini.WriteINI("COM", "check0", Utility.sOption.noChecksum.ToString());
            ini.WriteINI("COM", "check1", Utility.sOption.needChecksum.ToString());
            ini.WriteINI("COM", "dcon", Utility.sOption.useDCON.ToString());
            ini.WriteINI("COM", "rtu", Utility.sOption.useRTU.ToString());
            ini.WriteINI("COM", "ascii", Utility.sOption.useASCII.ToString());

            ini.WriteINI("COM", "n81", Utility.sOption.useN81.ToString());
            ini.WriteINI("COM", "n82", Utility.sOption.useN82.ToString());
            ini.WriteINI("COM", "even", Utility.sOption.useEven.ToString());
            ini.WriteINI("COM", "odd", Utility.sOption.useOdd.ToString());

            ini.WriteINI("COM", "rts_toggle", Utility.sOption.needRTSToggle.ToString());
            ini.WriteINI("COM", "set_rts", Utility.sOption.needSetRTS.ToString());

            return true;
        }

        
        /// <summary>
        /// Writes a snapshot of IOAPI.InterfaceContainer to io.ini: a System section, a Driver
        /// section with the interface count, then one section per interface, per device and per
        /// device service. The section names are the ones LoadSearchIOInfo reads back.
        /// </summary>
        public static bool SaveSearchIOInfo()
        {
             // Only indexes 0 to 3 hold names; Utility.OSPlatform selects the hardware name
             // written under System.
             string[] pfs = new string[10];
             pfs[0] = "PC";
             pfs[1] = "WINPAC";
             pfs[2] = "XPE";
             pfs[3] = "CE_XPE";

            INI ini = new INI(searchIOPath, false);
            ini.WriteINI("System", "Hardware", pfs[Utility.OSPlatform]);
            ini.WriteINI("System", "Utility", Utility.GetVersion());
            // The date uses the current culture's short date format.
            ini.WriteINI("System", "Date", DateTime.Now.ToShortDateString());

            //the count of interface
            int iCnt = IOAPI.InterfaceContainer.Count;
            ini.WriteINI("Driver", "InterfaceCount", iCnt.ToString());

            for (int i = 0; i < iCnt; i++)
             {
                 ClientInterface ci = IOAPI.InterfaceContainer[i];
                 int dCnt = ci.Count;

                 // Interface sections are numbered with two digits, starting at "Interface_00".
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "DeviceCount", dCnt.ToString());
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "InterfaceType", ci.interfaceType.ToString());
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Port", ci.portIndex.ToString());
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Protocol", ci.useProtocol.ToString());
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "IP", ci.IP);
                 // Serial settings are taken from ci._IOPort for each interface; LoadSearchIOInfo
                 // reads them back only for interface type 0.
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Baudrate", ci._IOPort.BaudRate.ToString());
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Databit", ci._IOPort.DataBits.ToString());
                 // Parity and stop bits are written by name; LoadSearchIOInfo matches "None",
                 // "Odd" and "Even", and "One" and "Two".
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Parity", ci._IOPort.Parity.ToString());
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Stopbit", ci._IOPort.StopBits.ToString());

                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Checksum", ci.useChecksum.ToString());
                 ini.WriteINI("Interface_" + String.Format("{0:00}", i), "Timeout", ci.useTimeout.ToString());

                for(int j=0; j<dCnt; j++)
                {
                     // Device sections add a three-digit index: the third device on the second
                     // interface is "Interface_01_Device_002".
                     string sec = "Interface_" + String.Format("{0:00}", i) + "_Device_" + String.Format("{0:000}", j) ;
                     CIO cio = ci[j];

                     
                     // The prefix records the protocol: "I-" for useProtocol 0, "M-" for any other
                     // value. LoadSearchIOInfo strips it at the first '-'.
                     if(cio.useProtocol == 0) ini.WriteINI(sec, "DeviceName", "I-"+cio.module.ID);
                     else ini.WriteINI(sec, "DeviceName", "M-"+cio.module.ID);
                     ini.WriteINI(sec, "IOType", cio.module.moduleType.ToString());
                     ini.WriteINI(sec, "ServiceCount", cio.module.serviceCnt.ToString());
                     ini.WriteINI(sec, "NetID", cio.netAddress.ToString());
                     ini.WriteINI(sec, "Slot", cio.slotLocate.ToString());
                     ini.WriteINI(sec, "Description", cio.module.ioDescr);
                     ini.WriteINI(sec, "AICh", cio.module.aiCh.ToString());
                     ini.WriteINI(sec, "AOCh", cio.module.aoCh.ToString());
                     ini.WriteINI(sec, "DICh", cio.module.diCh.ToString());
                     ini.WriteINI(sec, "DOCh", cio.module.doCh.ToString());
                     ini.WriteINI(sec, "CFCh", cio.module.cfCh.ToString());
                     ini.WriteINI(sec, "Timeout", cio.useTimeout.ToString());
                     
                     CmdStruct cmdList = cio.module.cmdList;
                     ConfigStruct configList = cio.module.configList;
                     // LoadSearchIOInfo loads as many service sections as the ServiceCount key
                     // says, so serviceCnt and cmdList.Count have to agree for a saved device to
                     // load back whole.
                     int sCnt = cmdList.Count;

                     for (int k = 0; k < sCnt; k++)
                     {
                         // Service sections add a two-digit index, such as "..._Service_00".
                         string sec1 = sec + "_Service_" + String.Format("{0:00}", k);
                         ServiceCmd s = cio.module.cmdList[k];
                         ini.WriteINI(sec1, "ServiceType", s.serviceType.ToString());
                         ini.WriteINI(sec1, "ReadCmd", s.readCmd);
                         ini.WriteINI(sec1, "ReadRegType", s.readRegType.ToString());
                         ini.WriteINI(sec1, "ReadRegOffset", s.readRegOffset.ToString());
                         ini.WriteINI(sec1, "ReadDataSize", s.readRegDataSize.ToString());
                         ini.WriteINI(sec1, "ReadRegCount", s.readRegCount.ToString());
                         // Type codes are written as at least two uppercase hex digits, so 10
                         // becomes "0A", and LoadSearchIOInfo parses them back with base 16.
                         ini.WriteINI(sec1, "ReadTypeCode", String.Format("{0:X2}", s.readTypeCode));
                         ini.WriteINI(sec1, "WriteCmd", s.writeCmd);
                         ini.WriteINI(sec1, "WriteRegType", s.writeRegType.ToString());
                         ini.WriteINI(sec1, "WriteRegOffset", s.writeRegOffset.ToString());
                         ini.WriteINI(sec1, "WriteDataSize", s.writeRegDataSize.ToString());
                         ini.WriteINI(sec1, "WriteRegCount", s.writeRegCount.ToString());
                         ini.WriteINI(sec1, "WriteTypeCode", String.Format("{0:X2}", s.writeTypeCode));
                         ini.WriteINI(sec1, "UpdateInterval", s.updateInterval.ToString());
                     }
                }
            }

             // All collected keys are saved to searchIOPath in one call at the end.
             ini.Save(searchIOPath);
            return true;


        }
        /// <summary>
        /// Rebuilds IOAPI.InterfaceContainer from io.ini, but only when the container is empty;
        /// with interfaces already present, nothing is read and true is returned. Returns false
        /// when the file records no interfaces.
        /// </summary>
        public static bool LoadSearchIOInfo()
        {
            string line=string.Empty;
            INI ini;

            if (IOAPI.InterfaceContainer.Count == 0)
            {
                ini = new INI(searchIOPath, false);
                IOAPI.InterfaceContainer.Clear();
                int iCnt = 0;
                ini.ReadINI("Driver", "InterfaceCount", "0", ref line);
                iCnt = Convert.ToInt32(line);
                // An InterfaceCount of 0, which is also the default, leaves the container empty
                // and returns false.
                if (iCnt == 0) return false;

                for (int i = 0; i < iCnt; i++)
                {
                    // These defaults stay in use for network interfaces, which read no serial
                    // settings, so their devices get port 0, 115200 baud, 8 data bits, parity 0
                    // and one stop bit.
                    short port = 0, protocol = 0, interfaceType = 0;
                    int baudrate = 115200;
                    byte databit = 8, parity = 0, stopbit = 1;

                    ini.ReadINI("Interface_" + String.Format("{0:00}", i), "InterfaceType", "0", ref line);
                    // Interface type 0 is built as a serial port through uart_Create; any other
                    // type is added as a network interface with its IP.
                    interfaceType = Convert.ToInt16(line);
                    if (interfaceType == 0)
                    {
                        ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Port", "0", ref line);
                        port = Convert.ToInt16(line);

                        ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Baudrate", "115200", ref line);
                        baudrate = Convert.ToInt32(line);

                        ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Databit", "8", ref line);
                        databit = Convert.ToByte(line);

                        ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Parity", "0", ref line);
                        // Names become codes 0 for "None", 1 for "Odd" and 2 for "Even"; any other
                        // text falls back to 0.
                        if (line == "None") parity = 0x00;
                        else if (line == "Odd") parity = 0x01;
                        else if (line == "Even") parity = 0x02;
                        else parity = 0x00;

                        ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Stopbit", "1", ref line);
                        // "One" maps to 1 and "Two" to 2; anything else, including the default
                        // "1", becomes 1.
                        if (line == "One") stopbit = 0x01;
                        else if (line == "Two") stopbit = 0x02;
                        else stopbit = 0x01;

                        // The interface for entry i is taken from the container after this call,
                        // so each interface entry in the file adds one interface in order.
                        IOAPI.uart_Create(port, baudrate, databit, parity, stopbit);
                    }
                    else
                    {
                        ini.ReadINI("Interface_" + String.Format("{0:00}", i), "IP", "192.168.0.1", ref line);
                        string IP = line;
                        // A network interface holds its place, so entry i stays interface i.
                        IOAPI.InterfaceContainer.Add(new ClientInterface(port) { interfaceType = interfaceType, IP = IP });
                    }
                    // Taking entry i relies on the container growing by exactly one for each
                    // interface entry, as the comments above describe.
                    ClientInterface ci = IOAPI.InterfaceContainer[i];

                    ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Protocol", "0", ref line);
                    ci.useProtocol = Convert.ToInt16(line);
                    ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Checksum", "0", ref line);
                    ci.useChecksum = Convert.ToInt16(line);

                    ini.ReadINI("Interface_" + String.Format("{0:00}", i), "Timeout", "200", ref line);
                    // The interface timeout is copied into each device below, but each device then
                    // replaces it with its own Timeout key.
                    ci.useTimeout = Convert.ToInt16(line);
                    ini.ReadINI("Interface_" + String.Format("{0:00}", i), "DeviceCount", "0", ref line);
                    int dCnt = Convert.ToInt32(line);
                    for (int j = 0; j < dCnt; j++)
                    {
                        string sec = "Interface_" + String.Format("{0:00}", i) + "_Device_" + String.Format("{0:000}", j) ;
                        // Each device inherits the interface's port, protocol, checksum and serial
                        // framing; the baud rate is stored as the index returned by
                        // Var.GetBaudIndex rather than as the rate itself.
                        CIO sio = new CIO();
                        sio.usePort = port;
                        sio.useTimeout = ci.useTimeout;
                        sio.useChecksum = ci.useChecksum;
                        sio.useProtocol = ci.useProtocol;
                        sio.useBaudrate = (short)Var.GetBaudIndex(baudrate);
                        sio.useDataBit = databit;
                        sio.useParity = parity;
                        sio.useStopBit = stopbit;

                        ini.ReadINI(sec, "DeviceName", "0", ref line);
                        // The "I-" or "M-" that the save side puts before the ID is taken off.
                        sio.module.ID = line.Substring(line.IndexOf('-') + 1);
                        ini.ReadINI(sec, "Description", "0", ref line);
                        sio.module.ioDescr = line;
                        ini.ReadINI(sec, "IOType", "0", ref line);
                        sio.module.moduleType = Convert.ToInt16(line);
                        ini.ReadINI(sec, "ServiceCount", "0", ref line);
                        sio.module.serviceCnt = Convert.ToInt16(line);
                        ini.ReadINI(sec, "NetID", "0", ref line);
                        sio.netAddress = Convert.ToInt16(line);
                        ini.ReadINI(sec, "Slot", "0", ref line);
                        sio.slotLocate = Convert.ToInt16(line);
                        ini.ReadINI(sec, "AICh", "0", ref line);
                        sio.module.aiCh = Convert.ToInt16(line);
                        ini.ReadINI(sec, "AOCh", "0", ref line);
                        sio.module.aoCh = Convert.ToInt16(line);
                        ini.ReadINI(sec, "DICh", "0", ref line);
                        sio.module.diCh = Convert.ToInt16(line);
                        ini.ReadINI(sec, "DOCh", "0", ref line);
                        sio.module.doCh = Convert.ToInt16(line);
                        ini.ReadINI(sec, "CFCh", "0", ref line);
                        sio.module.cfCh = Convert.ToInt16(line);
                        ini.ReadINI(sec, "Timeout", "0", ref line);
                        // This replaces the interface timeout copied in above.
                        sio.useTimeout = Convert.ToInt16(line);

                        // cmdList is cleared before the services are added; configList is not
                        // cleared, and the _Config patterns below are appended to it.
                        sio.module.cmdList.Clear();
                        CmdStruct cmdList = sio.module.cmdList;
                        ConfigStruct configList = sio.module.configList;
                        // The number of service sections read comes from the device's ServiceCount
                        // key.
                        int sCnt = sio.module.serviceCnt;

                        for (int k = 0; k < sCnt; k++)
                        {
                            string sec1 = sec + "_Service_" + String.Format("{0:00}", k);
                            ServiceCmd s = new ServiceCmd();

                            ini.ReadINI(sec1, "ServiceType", "0", ref line);
                            s.serviceType = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "ReadCmd", "0", ref line);
                            s.readCmd = line;
                            ini.ReadINI(sec1, "ReadRegType", "0", ref line);
                            s.readRegType = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "ReadRegOffset", "0", ref line);
                            s.readRegOffset = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "ReadDataSize", "0", ref line);
                            s.readRegDataSize = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "ReadRegCount", "0", ref line);
                            s.readRegCount = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "ReadTypeCode", "0", ref line);
                            // Read back with base 16 to match the hex write, so "FF" becomes 255.
                            s.readTypeCode = Convert.ToInt16(line, 16);
                            ini.ReadINI(sec1, "WriteCmd", "0", ref line);
                            s.writeCmd = line;
                            ini.ReadINI(sec1, "WriteRegType", "0", ref line);
                            s.writeRegType = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "WriteRegOffset", "0", ref line);
                            s.writeRegOffset = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "WriteDataSize", "0", ref line);
                            s.writeRegDataSize = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "WriteRegCount", "0", ref line);
                            s.writeRegCount = Convert.ToInt16(line);
                            ini.ReadINI(sec1, "WriteTypeCode", "0", ref line);
                            s.writeTypeCode = Convert.ToInt16(line, 16);
                            ini.ReadINI(sec1, "UpdateInterval", "0", ref line);
                            // UpdateInterval is parsed as unsigned, so a negative value in the
                            // file throws.
                            s.updateInterval = Convert.ToUInt32(line);

                            cmdList.Add(s);
                        }

                        // Config patterns come from a "<device>_Config" section holding TOTAL and
                        // then name/command pairs under keys such as N000 and W000.
                        string configSec = sec + "_Config";
                        ini.ReadINI(configSec, "TOTAL", "0", ref line);
                        int cfCnt = Convert.ToInt32(line);
                        for (int k = 0; k < cfCnt; k++)
                        {

                            ini.ReadINI(configSec, "N" + String.Format("{0:000}", k), "0", ref line);
                            string name = line;
                            CmdPattern cp = new CmdPattern(name);

                            ini.ReadINI(configSec, "W" + String.Format("{0:000}", k), "0", ref line);
                            cp.cmd = line;
                            configList.Add(cp);

                        }

                        // The device is added only after its services and patterns are filled, and
                        // devices are added in file order.
                        ci.Add(sio);

                    }

                }
            }
            return true;
        }

     
        
        /// <summary>
        /// Appends one line to a log file named from id and the current month, day, hour and
        /// minute, so all events for an id within the same minute share a file. Numbers are not
        /// zero-padded: month 3, day 5, hour 9, minute 7 gives "&lt;id&gt;_Log_3_5_9_7.txt".
        /// </summary>
        public static void TLog(string id, string eventStr)
        {
            string caption;
            string path;


            caption = DateTime.Now.Month.ToString() + "_" + DateTime.Now.Day.ToString() + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString();
            path = logPath + id + "_Log_" + caption +".txt";

            // The true argument appends to an existing file or creates a new one; the log folder
            // must exist, or StreamWriter throws and TLog passes the exception on.
            StreamWriter Writer = new StreamWriter(path, true, Encoding.Default);
            if (Writer != null)
            {
                Writer.WriteLine("Event ->" + eventStr);
            }
            Writer.Close();
        }
        
      
        /// <summary>
        /// Appends the UI strings for module id to key and val as parallel lists, with keys taken
        /// from language\&lt;id&gt;.ini and texts from language\UI_&lt;language&gt;.ini. Returns
        /// false, adding nothing, when the module file is missing or the id file lists no keys.
        /// </summary>
        public static bool LoadLanguage(string id, string language, ref ArrayList key, ref ArrayList val)
        {
            string line = string.Empty;
            string UI_English = languagePath + "UI_English.ini";
            string path = string.Empty;
            INI configIni;
            FileInfo fi = new FileInfo(configPath);
            if (fi.Exists == true)
            {
                configIni = new INI(configPath, true);
                configIni.ReadINI("OS", "language", "0", ref line);
                // A stored OS/language of "0", which is also the default, overrides the passed
                // language with English; any other stored value leaves the argument as given.
                if (line == "0") language = "English";

            }
            if (language == "") language = "English";

            path = languagePath + "UI_" + language + ".ini";
            fi = new FileInfo(path);
            // A missing translation file falls back to UI_English.ini.
            if (fi.Exists == false) path = UI_English;
            fi = new FileInfo(modulePath + id + ".ini");
            if (fi.Exists == true)
            {

                INI moduleIni = new INI(modulePath + id + ".ini", false);
                INI idIni = new INI(languagePath + id + ".ini", false);

                // The id file's section named by id holds TOTAL and the keys U000, U001, …
                idIni.ReadINI(id, "TOTAL", "0", ref line);
                if (line == "0") return false;
                int total = Convert.ToInt32(line);

                string u = string.Empty;
                string u_text = string.Empty;

                INI uiIni = new INI(path, false);
                for (int i = 0; i < total; i++)
                {
                    idIni.ReadINI(id, "U" + String.Format("{0:000}", i), "0", ref line);
                    u = line;
                    // Entries reading "0" are skipped, so key and val may end up shorter than
                    // TOTAL, but both always grow together.
                    if (u != "0")
                    {
                        key.Add(u);
                        // The text is read from the LANGUAGE section of the chosen UI file, under
                        // the key's own name.
                        uiIni.ReadINI("LANGUAGE", u, "0", ref u_text);
                        val.Add(u_text);
                    }
                }

                return true;
            }

            else return false;
        }

        /// <summary>
        /// Appends each language name from language\List.ini to list and sets currentIndex to the
        /// position of the name stored in the config file. If no name matches, currentIndex keeps
        /// its incoming value; with repeated names the last match wins. Names are appended, so list
        /// must start empty for the index to line up.
        /// </summary>
        public static bool LoadLanguageList(ref ArrayList list, ref int currentIndex)
        {
            string line = string.Empty;
            string currentLanguage = string.Empty;

            INI configIni = new INI(configPath, true);
            configIni.ReadINI("OS", "language", "0", ref currentLanguage);
            INI listIni = new INI(languagePath + "List.ini", true);
            listIni.ReadINI("LANGUAGE", "TOTAL", "0", ref line);
            int total = Convert.ToInt32(line);
            for (int i = 0; i < total; i++)
            {
                listIni.ReadINI("LANGUAGE", "L" + String.Format("{0:000}", i), "0", ref line);
                if (line == currentLanguage)
                    {
                        currentIndex = i;
                    }
                list.Add(line);
            }

            return true;

        }

        /// <summary>
        /// Records language in List.ini when it is new, then writes the key/val pairs for module id
        /// into language\&lt;id&gt;.ini and UI_&lt;language&gt;.ini. Returns false only when the
        /// module file is missing.
        /// </summary>
        public static bool SaveUILanguage(string id, string language, ArrayList key, ArrayList val, bool needSave)
        {
            string line=string.Empty;
            bool exists = false;
            // An empty language becomes English without reading or changing List.ini.
            if (language == "") language = "English";
            else
            {
                 INI listIni = new INI(languagePath + "List.ini", true);
                 listIni.ReadINI("LANGUAGE", "TOTAL", "0", ref line);
                 int total = Convert.ToInt32(line);
                for (int j = 0; j < total; j++)
                {
                    listIni.ReadINI("LANGUAGE", "L" + String.Format("{0:000}", j), "0", ref line);
                    if (line == language)
                    {
                        exists = true;
                        break;
                    }
                }
                // Example: TOTAL "2" lists L000 and L001; a new language is written as L002 and
                // TOTAL becomes "3".
                if (exists == false)
                {
                    listIni.WriteINI("LANGUAGE", "TOTAL", (total + 1).ToString());
                    listIni.WriteINI("LANGUAGE", "L" + String.Format("{0:000}", total), language);
                }
            }

            bool modExists = FileUtil.IsFileExist(modulePath + id + ".ini");

            if (modExists == true)
            {
                INI moduleIni = new INI(modulePath + id + ".ini", true);
                moduleIni.ReadINI(id, "LANGUAGE", "NOTSAVED", ref line);
                // The module file's LANGUAGE key marks that its strings were written before; with
                // needSave false and the mark set, nothing more is written, while needSave true
                // writes them again.
                if (needSave == false && line == "SAVED")
                {
                    return true;
                }
                INI idIni = new INI(languagePath + id + ".ini", false);
                // The id file gets TOTAL and U000, U001, … in key order, which is the layout
                // LoadLanguage reads.
                idIni.WriteINI(id, "TOTAL",key.Count.ToString());
                    for (int i = 0; i < key.Count; i++)
                    {
                        idIni.WriteINI(id, "U" + String.Format("{0:000}", i), key[i] as string);
                    }
                idIni.Save("");

                INI uiIni = new INI(languagePath + "UI_" + language + ".ini", false);
                    for (int j = 0; j < key.Count; j++)
                    {
                        // val is indexed by key position, so it needs at least as many entries as
                        // key; entries that are not strings are written as null.
                        uiIni.WriteINI("LANGUAGE", key[j] as string, val[j] as string);
                    }
                uiIni.Save("");

                // The mark is set last, after both language files are saved.
                moduleIni.WriteINI(id, "LANGUAGE", "SAVED");
                
                return true;
            }

            else return false;
        }

        /// <summary>
        /// Copies module ids from module\module_list.ini, section "87K", into idList and sets cnt.
        /// Returns true whenever the file exists, even with no ids, and leaves cnt unchanged when
        /// TOTAL reads "0".
        /// </summary>
        public static bool LoadModuleList(string[] idList, ref int cnt)
        {
            string line = string.Empty;

            FileInfo file = new FileInfo(modulePath + "module_list.ini");
            if (file.Exists == true)
            {
                INI ini = new INI(modulePath + "module_list.ini", false);
                ini.ReadINI("87K", "TOTAL", "0", ref line);
                if (line != "0")
                {
                    // TOTAL is hex, so "1A" means 26 ids; idList must have at least that many
                    // elements, or the loop throws IndexOutOfRangeException.
                    cnt = Convert.ToInt32(line, 16);
                    for (int i = 0; i < cnt; i++)
                    {
                        // Keys use two hex digits: ID00 to ID09, then ID0A, and so on.
                        ini.ReadINI("87K", "ID" + String.Format("{0:X2}", i), "0", ref line);
                        idList[i] = line;
                    }
                }

                return true;
            }

            return false;
        }


        /// <summary>
        /// Reads one slot's module ID and command strings from an auto-config file into ID and
        /// configCmd and returns the command count. Returns 0 and leaves ID untouched when the file
        /// is missing or gives no ID for the slot.
        /// </summary>
        public static short GetSlotAutoConfigCmd(string file, int slot, ref string ID, string []configCmd)
        {            
            short total= 0;
            string line = string.Empty;
            INI ini;

            // An empty name selects the default autoConfig.ini.
            if (file == string.Empty) file = autoConfigINI;
            FileInfo f = new FileInfo(autoConfigPath + file);

            if (f.Exists)
            {
                 ini = new INI(autoConfigPath + file, false);

                 // Slot sections use the decimal slot number, as in "Slot3", while command keys
                 // use two hex digits: C00 to C0F, then C10.
                 ini.ReadINI("Slot"+slot.ToString(), "ID", "0", ref line);
                 if (line != "0")
                 {
                     ID = line;
                     ini.ReadINI("Slot" + slot.ToString(), "TOTAL", "0", ref line);
                     // TOTAL is read as hex, as SaveSlotAutoConfigCmd writes it: "10" is 16.
                     total = Convert.ToInt16(line, 16);
                     for (int i = 0; i < total; i++)
                     {
                         ini.ReadINI("Slot" + slot.ToString(), "C"+String.Format("{0:X2}", i), "0", ref line);
                         // configCmd must hold at least total elements.
                         configCmd[i] = line;
                     }                 
                 
                 }

            }
            return total;
        }


        /// <summary>
        /// Opens the slot serial port, loads each slot's expected ID and commands from the
        /// auto-config file, reads the module name in each slot, sends the commands where the IDs
        /// match, and stores and reports a status per slot. Returns false for an empty name, a
        /// missing file or a port that fails to open, otherwise true.
        /// </summary>
        public static bool LoadAutoConfigCmd(string file)
        {
            short status;
            short total=0;
            string line = string.Empty;
            INI ini;
            short port;
            if (file == string.Empty) return false;
            else
            {
                port = 0;
                // The port depends on the platform: OSPlatform 1 uses port 0, 2 and 3 use port 1,
                // and any other value keeps 0.
                if (Utility.OSPlatform == 1)
                {
                    port = 0;
                }
                else if (Utility.OSPlatform == 2)
                {
                    port = 1;
                }
                else if (Utility.OSPlatform == 3)
                {
                    port = 1;
                }
                // configArr is replaced even when the file turns out to be missing, so earlier
                // results are dropped.
                configArr = new AutoConfigStruct[Platform.GetSlotCount()];
                FileInfo f = new FileInfo(autoConfigPath + file);
                if (f.Exists)
                {
                    try
                    {
                        // NoError means the port opened. A failed open closes the port and returns false
                        // before any slot is reported.
                        if (IOAPI.uart_Open(port, 115200, 8, 0, 1) == IOAPI.NoError)
                        {
                            ini = new INI(autoConfigPath + file, false);

                            // Slots are handled one at a time, with a 20 ms pause before and after
                            // each one.
                            for (short slot = 0; slot < Platform.GetSlotCount(); slot++)
                            {

                                Thread.Sleep(20);
                                AutoConfigStruct ins = new AutoConfigStruct();
                                // -1 means no status has been assigned yet; the step after the
                                // module checks resolves it.
                                ins.SlotStatus = -1;

                                ini.ReadINI("Slot" + slot.ToString(), "ID", "0", ref line);
                                if (line != "0")
                                {
                                    ins.ConfigID = line;

                                    ini.ReadINI("Slot" + slot.ToString(), "TOTAL", "0", ref line);
                                    total = Convert.ToInt16(line, 16);
                                    for (int i = 0; i < total; i++)
                                    {
                                        ini.ReadINI("Slot" + slot.ToString(), "C" + String.Format("{0:X2}", i), "0", ref line);
                                        ins.ConfigCmd.Add(line);

                                        string endingChar = string.Empty;
                                        string beginningChar = string.Empty;
                                        // Each command is stored as hex text: its first two hex
                                        // digits encode the start character, the two digits before
                                        // the last character encode the end character, and the
                                        // last character is the command type.
                                        var str = ins.ConfigCmd[i];

                                        // Worked example: "2301AB21P" has end digits "21", which
                                        // is '!', start digits "23", which is '#', and type "P".
                                        endingChar = Convert.ToChar(Convert.ToInt16(str.Substring(str.Length - 3, 2), 16)).ToString();

                                        if (endingChar != "!" && endingChar != ">")
                                            ins.SlotStatus = AutoConfig.SLOTCMDFORMATERR;

                                        beginningChar = Convert.ToChar(Convert.ToInt16(str.Substring(0, 2), 16)).ToString();
                                        if (beginningChar != "@" && beginningChar != "#" && beginningChar != "$" && beginningChar != "~" && beginningChar != "%")
                                            ins.SlotStatus = AutoConfig.SLOTCMDFORMATERR;

                                        ins.CmdType.Add(str.Substring(str.Length - 1, 1));
                                        // The command actually sent is the start character, then
                                        // "00", then the text between the first two digits and the
                                        // last three characters, so "2301AB21P" gives "#0001AB".
                                        string strDcon = Convert.ToChar(Convert.ToInt16(str.Substring(0, 2), 16)).ToString() + "00" + str.Substring(2, str.Length - 5);
                                        ins.DebugCmd.Add(strDcon);

                                        // DebugRec gets one empty entry per command so that
                                        // replies can be stored by command number below.
                                        ins.DebugRec.Add("");

                                        // Once a format error is set for the slot, this command
                                        // and every later one of the slot get code 4 instead of
                                        // CMDNOEXECUTE.
                                        if (ins.SlotStatus == AutoConfig.SLOTCMDFORMATERR)
                                            ins.CmdExecuteStatus.Add(4);
                                        else
                                            ins.CmdExecuteStatus.Add(AutoConfig.CMDNOEXECUTE);


                                    }
                                }

                                // The module name is read and commands are sent only when
                                // Platform.IsSlot returns above zero; otherwise the status is
                                // decided from the file alone.
                                if (Platform.IsSlot(slot) > 0)
                                {
                                    try
                                    {
                                        string findId = string.Empty;
                                        CIO sio = new CIO();
                                        // The name lookup uses fixed settings: baud code 10, 8
                                        // data bits, parity 0, one stop bit, address 0, one retry
                                        // and a timeout of 100.
                                        sio.useBaudrate = 10;
                                        sio.useDataBit = 8;
                                        sio.useParity = 0;
                                        sio.useStopBit = 1;
                                        sio.netAddress = 0;
                                        sio.retry = 1;
                                        sio.useTimeout = 100;
                                        sio.slotLocate = slot;
                                        sio.usePort = port;

                                        // The slot is selected before its module name is read.
                                        Platform.ChangeToSlot((byte)slot);
                                        // Only a successful name read (status 0) goes on to
                                        // compare IDs and send commands. Otherwise the slot status
                                        // stays -1 and is reported as SLOTLOSTIO below if the file
                                        // gives an ID for the slot, else as SLOTOK.
                                        status = Protocol.GetModuleName(slot, ref sio);

                                        if (status == IOAPI.NoError)
                                        {
                                            findId = sio.module.ID;
                                            ins.ScanedID = sio.module.ID;
                                            // A matching ID with commands runs them, and a
                                            // mismatch is recorded below; a matching ID with no
                                            // commands leaves the status at -1.
                                            if (ins.ConfigID == findId)
                                            {
                                                if (total > 0)
                                                {
                                                    // error is set after an "R" command so that the next
                                                    // command is not sent and is instead compared with
                                                    // the "R" reply.
                                                    bool error = false;
                                                    // Commands are sent with settings that differ from
                                                    // the name lookup: protocol 0, timeout 200 and
                                                    // checksum 0.
                                                    sio.module.ID = findId;
                                                    sio.slotLocate = slot;
                                                    sio.usePort = port;
                                                    sio.useProtocol = 0;
                                                    sio.useTimeout = 200;
                                                    sio.useChecksum = 0;

                                                    for (int cmd = 0; cmd < total; cmd++)
                                                    {
                                                        string response = string.Empty;
                                                        short localStatus = 0;
                                                        short recTime = 0;

                                                        // Each command gets its own CmdDebug named by slot
                                                        // and command index, for example "Slot_2_Cmd_0".
                                                        CmdDebug cdbg = new CmdDebug("Slot_" + slot.ToString() + "_Cmd_" + cmd.ToString());
                                                        try
                                                        {
                                                            if (error == false)
                                                            {
                                                                // The slot is selected again before each command.
                                                                Platform.ChangeToSlot((byte)slot);
                                                                status = IOAPI.doDCONCmd(sio, cdbg, ref localStatus, ins.DebugCmd[cmd], ref response, ref recTime);
                                                            }
                                                        }
                                                        catch (Exception excmd)
                                                        {
                                                            // A command that could not be sent got no reply.
                                                            status = IOAPI.Timeout;
                                                            Console.WriteLine("SendCmd Exception " + cmd.ToString() + "  " + ins.DebugCmd[cmd] + "  " + error.ToString() + "  " + excmd.Message);
                                                        }

                                                        // Results are recorded only for commands that were
                                                        // sent; a command held back by error keeps an empty
                                                        // reply and CMDNOEXECUTE.
                                                        if (error == false)
                                                        {
                                                            ins.DebugRec[cmd] = response;
                                                            // Status is mapped to per-command results. Any case
                                                            // other than PortNotOpen also marks the whole slot as
                                                            // SLOTCMDFAIL. PortNotOpen and unlisted codes leave
                                                            // the command at CMDNOEXECUTE.
                                                            switch (status)
                                                            {
                                                                case IOAPI.NoError:
                                                                    {                                                                        
                                                                        // With NoError, a reply starting with "?" fails,
                                                                        // and so does a bare "!". Any other reply counts as
                                                                        // CMDOK.
                                                                        if (response.Substring(0, 1) == "?")
                                                                        {
                                                                            ins.CmdExecuteStatus[cmd] = AutoConfig.CMDFAILED;
                                                                            ins.SlotStatus = AutoConfig.SLOTCMDFAIL;                                                                        
                                                                        }
                                                                        else if (response.Substring(0, 1) == "!" && response.Length == 1)
                                                                        {
                                                                            ins.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                            ins.CmdExecuteStatus[cmd] = AutoConfig.CMDFAILED;
                                                                        }
                                                                        else
                                                                        {
                                                                            ins.CmdExecuteStatus[cmd] = AutoConfig.CMDOK;
                                                                        }
                                                                    }
                                                                    break;
                                                                case IOAPI.AddressError:
                                                                    ins.CmdExecuteStatus[cmd] = AutoConfig.CMDFAILED;
                                                                    ins.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                    break;
                                                                case IOAPI.Timeout:
                                                                    ins.CmdExecuteStatus[cmd] = AutoConfig.CMDNORESPONSE;
                                                                    ins.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                    break;
                                                                case IOAPI.ChecksumError:
                                                                    ins.CmdExecuteStatus[cmd] = AutoConfig.CMDCHECKSUMERROR;
                                                                    ins.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                    break;
                                                                case IOAPI.PortNotOpen:
                                                                    break;
                                                            }
                                                        }
                                                        // The first command is never treated as "R" or "P";
                                                        // these checks start with the second command.
                                                        if (cmd > 0)
                                                        {
                                                            // An "R" command, once sent, sets error so that the
                                                            // following command is held back.
                                                            if (ins.CmdType[cmd] == "R" && error == false)
                                                                error = true;
                                                            else
                                                            {
                                                                // This is the command right after an "R". If the "R"
                                                                // response without its first character equals this
                                                                // command from its fourth character on, cmd += 4
                                                                // plus the loop increment skips the next four
                                                                // commands. Skipped commands stay CMDNOEXECUTE. An
                                                                // "R" without a reply skips nothing.
                                                                if (error == true)
                                                                {
                                                                    error = false;
                                                                    // Example: an "R" reply "!01AB" gives "01AB", and a
                                                                    // next command "#0001AB" gives "01AB" from its
                                                                    // fourth character on, so they match and four
                                                                    // commands are skipped.
                                                                    string previous = ins.DebugRec[cmd - 1].Length > 0 ? ins.DebugRec[cmd - 1].Substring(1) : null;
                                                                    string current = ins.DebugCmd[cmd].Substring(3);
                                                                    if (previous == current)
                                                                        cmd += 4;
                                                                }
                                                                else
                                                                {
                                                                    // A "P" command that returned NoError skips the
                                                                    // next two commands (cmd += 2, then ++).
                                                                    if (ins.CmdType[cmd] == "P" && error == false)
                                                                    {
                                                                        if (status == IOAPI.NoError)
                                                                        {
                                                                            cmd += 2;
                                                                        }
                                                                    }

                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A readable module where ConfigID is empty gives
                                                // SLOTEMPTY; a module with a different ID gives
                                                // SLOTWRONGID.
                                                if (ins.ConfigID == string.Empty)
                                                    ins.SlotStatus = AutoConfig.SLOTEMPTY;
                                                else
                                                    ins.SlotStatus = AutoConfig.SLOTWRONGID;
                                            }

                                        }
                                    }
                                    catch (IOException)
                                    {
                                        // Only IOException is caught here; any other exception
                                        // reaches the outer catch, which ends the scan of all
                                        // remaining slots.
                                        Console.WriteLine("Exception ccxxffgg");
                                    }
                                }
                                else
                                {
                                    // Without a readable slot, the status comes from the file
                                    // alone: SLOTLOSTIO when it expects an ID, SLOTOK when it does
                                    // not.
                                    if (ins.ConfigID != string.Empty)
                                    {
                                        ins.SlotStatus = AutoConfig.SLOTLOSTIO;
                                    }
                                    else
                                    {
                                        if (ins.ConfigID == string.Empty)
                                        {
                                            ins.SlotStatus = AutoConfig.SLOTOK;
                                        }
                                    }
                                }

                                try
                                {
                                    Thread.Sleep(20);
                                    // -1 means no check assigned a status: success, unless the file
                                    // expects a module whose name could not be read.
                                    if (ins.SlotStatus == -1)
                                        ins.SlotStatus = ins.ConfigID != string.Empty && ins.ScanedID == string.Empty ? AutoConfig.SLOTLOSTIO : AutoConfig.SLOTOK;
                                    // The result is stored before listeners are told, so an
                                    // OnAutoConfig handler can read configArr[slot].
                                    configArr[slot] = ins;
                                    // Listeners are notified slot by slot during the scan; an
                                    // exception here is written to the console and the scan goes
                                    // on.
                                    EventCenter.OnAutoConfig(slot, ins);
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("OnAutoConfig Exception " + e.Message);
                                }
                            }
                        }
                        else
                        {
                            Console.WriteLine("Open Comport {0} failed ", port);
                            // After a failed open the port is closed before returning false, and
                            // no slot is reported.
                            IOAPI.uart_Close(port);
                            return false;
                        }
                    }

                    catch (Exception err)
                    {
                        // An exception here ends the scan, so slots not yet reached are not stored
                        // in configArr, and the method still returns true because the file exists.
                        EventCenter.Raise("Exception to load " + autoConfigPath + file + err.Message, "Can not load auto configuration commands ");
                    }

                    // The port is closed after a finished scan and also after a caught exception.
                    IOAPI.uart_Close(port);

                }
                
                return f.Exists;

            }
           
        }


        /// <summary>
        /// Returns readable lines from an auto-config file: its SYSTEM/UNIT value, its
        /// COMMENTS/Description, then "Slot&lt;n&gt;=&lt;id&gt;" for each slot that has an ID. A
        /// missing file gives an empty list; on an exception the error is reported and the lines
        /// gathered so far are returned.
        /// </summary>
        public static List<string> LoadConfigComments(string file)
        {
            string info = string.Empty;
            INI ini;
            List<string> commentsList = new List<string>();

            FileInfo f = new FileInfo(autoConfigPath + file);
            if (f.Exists)
            {
                try
                {
                    ini = new INI(autoConfigPath + file, false);
                    //unit
                    ini.ReadINI("SYSTEM", "UNIT", "0", ref info);
                    commentsList.Add("SYSTEM_UNIT = " + info);

                    //Description
                    ini.ReadINI("COMMENTS", "Description", "0", ref info);
                    commentsList.Add("COMMENTS = " + info);

                    for (int slot = 0; slot < Platform.GetSlotCount(); slot++)
                    {
                        // The 20 ms pause per slot makes the call last at least 20 ms times the
                        // slot count, for example 160 ms for 8 slots.
                        Thread.Sleep(20);
                        AutoConfigStruct ins = new AutoConfigStruct();
                        ins.SlotStatus = -1;

                        ini.ReadINI("Slot" + slot.ToString(), "ID", "0", ref info);
                        
                        // Slots whose ID reads "0", the default, are left out.
                        if (info != "0")
                        {
                            commentsList.Add("Slot" + slot.ToString() + "=" + info);
                        }

                    }
                }
                catch (Exception e)
                {

                    EventCenter.Raise("Exception to load " + autoConfigPath + file + e.Message, "Can not load auto configuration commands ");
                }
            }
            
            return commentsList; 
        }

        /// <summary>
        /// Writes configArr back to an auto-config file, with an empty name selecting
        /// autoConfig.ini. Any exception, including one from a null configArr, is reported through
        /// EventCenter instead of being thrown.
        /// </summary>
        public static void SaveSlotAutoConfigCmd(string file)
        {
            INI ini;

            if (file == string.Empty) file = autoConfigINI;
            try
            {
                ini = new INI(autoConfigPath + file, false);

                // Every slot of configArr is written, except slots with a null entry or no
                // commands.
                for (int i = 0; i < configArr.Length; i++)
                {
                    if (configArr[i] != null)
                    {
                        if (configArr[i].ConfigCmd.Count > 0)
                        {
                            // Comments go to a separate "Slot<n>_Comments" section as name/text
                            // pairs; ConfigDescr needs at least as many entries as
                            // ConfigDescrName.
                            for (int j = 0; j < configArr[i].ConfigDescrName.Count; j++)
                            {
                                ini.WriteINI("Slot" + i.ToString() + "_Comments", configArr[i].ConfigDescrName[j], configArr[i].ConfigDescr[j]);
                            
                            }
                            // Only slots with a non-null entry and at least one command are
                            // written.
                            ini.WriteINI("Slot" + i.ToString(), "ID", configArr[i].ConfigID);
                            // TOTAL is written as two hex digits, so 12 commands become "0C" and
                            // 16 become "10", matching the base-16 reads in GetSlotAutoConfigCmd
                            // and LoadAutoConfigCmd.
                            ini.WriteINI("Slot" + i.ToString(), "TOTAL", String.Format("{0:X2}",configArr[i].ConfigCmd.Count));                            
                            for (int j = 0; j < configArr[i].ConfigCmd.Count; j++)
                            {                           
                                // Commands are written under C00, C01, … in list order, the same
                                // layout the loaders read.
                                ini.WriteINI("Slot" + i.ToString(), "C" + String.Format("{0:X2}", j), configArr[i].ConfigCmd[j]);                            
                            }
                        }

                    }
                }
                // The file is saved once, after all slots have been written.
                ini.Save(autoConfigPath + file);
            }
            catch (Exception e)
            {
                EventCenter.Raise("Exception to save " + autoConfigPath + file + " " + e.Message, "SaveSlotAutoConfigCmd failed");
            }
        }
    }
}
