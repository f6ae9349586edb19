/*
 * Tests that run Program.Connect, Program.CreatePlugin and Document.LoadAutoConfigCmd against a
 * SimLink line whose simulated modules or slot modules each test sets up. The constructor narrows
 * the shared static Utility.sOption and creates the auto_config folder. Dispose puts back default
 * options, clears Document.configArr and removes the files the tests wrote. The auto config tests
 * first write the slots file that SimLink hands to the simulator, then write a t9.ini command
 * file. They collect each slot's report from EventCenter.doAutoConfigEvent. The assembly turns off
 * parallel runs because these statics are shared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NLDP.COMMON.Structure;
using Xunit;

namespace LANNOTRA.Tests
{
    using Utility = global::Utility.Utility;

    /// <summary>
    /// The start (Program.Connect, CreatePlugin) on the simulated line, and the auto
    /// configuration of the simulated slot modules on the slot bus (COM0).
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Every test shares both paths, so Dispose deletes the slots file after each test.
        /// </summary>
        static readonly string Slots = DocumentTests.At("slots.ini"), AutoConfigDir = DocumentTests.At("auto_config/");
        /// <summary>
        /// Field initializers run before the constructor body creates the folder, so this is true
        /// only when the folder was absent at start. Dispose then removes the whole tree; otherwise
        /// it deletes only t9.ini.
        /// </summary>
        readonly bool madeAutoConfigDir = !Directory.Exists(AutoConfigDir);

        public StartTests()
        {
            // One baud rate and a short timeout keep the search short.
            Utility.sOption = new SearchComportOption { useTimeout = 100, baudrate = new ArrayList { 10 } };
            // CreateDirectory does nothing when the folder exists, and AutoConfigure and the
            // offline test need it before they write t9.ini.
            Directory.CreateDirectory(AutoConfigDir);
        }

        public void Dispose()
        {
            // sOption is static and one test sets needChecksum on it, so a fresh instance keeps
            // later tests from searching with it.
            Utility.sOption = new SearchComportOption();
            // Cleared so a later test's checks on configArr see only the slots that test reported.
            Document.configArr = null;
            File.Delete(Slots);
            if (madeAutoConfigDir) Directory.Delete(AutoConfigDir, true);
            else File.Delete(AutoConfigDir + "t9.ini");
        }

        [Fact]
        public void StartReachesAndIdentifiesTheModule()
        {
            // Port 1 with no slots file and one module at address 01 (hex) that reports ID 87211.
            using (SimLink link = new SimLink(1, null, "01=87211"))
            {
                bool offline = true;
                // Connect clears offline when it reaches the module, so starting with true proves
                // the change.
                CIO io = Program.Connect(new[] { "1" }, ref offline);
                Assert.False(offline);
                // ID, firmware and class all come from the simulated module's replies.
                Assert.Equal(new[] { "87211", "A100", "GPS" }, new[] { io.module.ID, io.module.Firmware, io.module.moduleClass });

                // A module with checksum on is reached with the next checksum setting.
                link.Line.Modules[1].DataFormat = 0x40;
                Utility.sOption.needChecksum = true;
                io = Program.Connect(new[] { "1" }, ref offline);
                // useChecksum is 1 only if the search tried the checksum setting that the module's
                // DataFormat 0x40 now needs.
                Assert.Equal(1, io.useChecksum);
            }
        }

        [Fact]
        public void StartReportsWhatItCannotOpen()
        {
            using (new SimLink(1, null, "01=87211", "03=99999"))
            {
                bool offline = false;
                CIO io = null;
                // Address 5 has no module on the line, so Connect returns null and raises one
                // message.
                Assert.Equal(new[] { "No such module" }, DocumentTests.Raised(() => Assert.Null(Program.Connect(new[] { "5" }, ref offline))));
                // Address 03 answers with ID 99999; Connect rejects that ID and names it in the
                // message.
                Assert.Equal(new[] { "Not Supported Module 99999" },
                    DocumentTests.Raised(() => Assert.Null(Program.Connect(new[] { "3" }, ref offline))));

                io = Program.Connect(new[] { "1" }, ref offline);
                // The module itself connects, but an unknown plug-in name makes CreatePlugin
                // return null with a message that starts with the module ID.
                Assert.Equal(new[] { "87211 Load Plug-in Failed" }, DocumentTests.Raised(() => Assert.Null(Program.CreatePlugin(io, "NoSuchPlugin"))));
            }
        }

        /// <summary>
        /// Runs the auto configuration file (lines of auto_config/t9.ini) against the slots of
        /// slots.ini and gives each slot's report.
        /// </summary>
        static Dictionary<int, AutoConfigStruct> AutoConfigure(SimLink link, params string[] file)
        {
            // LoadAutoConfigCmd reads the file by name from the auto_config folder, so it is
            // rewritten for each call.
            File.WriteAllLines(AutoConfigDir + "t9.ini", file);
            Dictionary<int, AutoConfigStruct> reports = new Dictionary<int, AutoConfigStruct>();
            // The handler keys reports by slot index, so if a slot were reported twice the later
            // report would win.
            EventCenter.AutoConfigHandler handler = (slot, config) => reports[slot] = config;
            EventCenter.doAutoConfigEvent += handler;
            // The finally detaches the handler from the static event even when the load fails, so
            // it cannot collect reports in later tests.
            try { Assert.True(Document.LoadAutoConfigCmd("t9.ini")); }
            finally { EventCenter.doAutoConfigEvent -= handler; }
            return reports;
        }

        [Fact]
        public void AutoConfigSendsTheSlotCommands()
        {
            // One slot module, ID 87017, in slot 0.
            File.WriteAllLines(Slots, new[] { "[SLOTS]", "COUNT=1", "S0=87017" });
            using (SimLink link = new SimLink(0, Slots))
            {
                // "%0000410A00" (type code 41h) expecting "!", then "$00M".
                AutoConfigStruct slot = AutoConfigure(link, "[Slot0]", "ID=87017", "TOTAL=02", "C00=2500410A0021W", "C01=24M21W")[0];
                Assert.Equal(AutoConfig.SLOTOK, slot.SlotStatus);
                // DebugCmd and DebugRec hold the commands sent and the replies received, in order,
                // one pair for each command.
                Assert.Equal(new[] { "%0000410A00", "$00M" }, slot.DebugCmd);
                Assert.Equal(new[] { "!00", "!0087017" }, slot.DebugRec);
                Assert.Equal(new[] { AutoConfig.CMDOK, AutoConfig.CMDOK }, slot.CmdExecuteStatus);
                // The simulator's slot now holds type code 0x41, so the first command reached the
                // module.
                Assert.Equal(0x41, link.Line.Slot(0).TypeCode);
                // configArr holds the same object the event delivered, not a copy.
                Assert.Same(slot, Document.configArr[0]);
            }
        }

        [Fact]
        public void OfflineStartReportsEachSlotThenTakesItsModule()
        {
            // COUNT=2 but only S0 is listed, so slot 1 has no module although t9.ini has a section
            // for it.
            File.WriteAllLines(Slots, new[] { "[SLOTS]", "COUNT=2", "S0=87016" });
            File.WriteAllLines(AutoConfigDir + "t9.ini", new[] { "[Slot0]", "ID=87016", "TOTAL=02", "C00=24M21W", "C01=24Z21W",
                "[Slot1]", "ID=87016", "TOTAL=01", "C00=24M21W" });
            List<string> shown = new List<string>();
            // Only grade 4 messages are kept, formatted as title and message.
            EventCenter.ConfigEventHandler handler = (grade, title, message) => { if (grade == 4) shown.Add(title + ": " + message); };
            using (SimLink link = new SimLink(0, Slots))
            {
                bool offline = false;
                EventCenter.doConfigEvent += handler;
                CIO io;
                // Connect's offline path runs the named auto config file and then takes the module
                // of slot 1 ("s1"). The handler is detached in the finally, as in AutoConfigure.
                try { io = Program.Connect(new[] { "s1", "-offline", "t9.ini" }, ref offline); }
                finally { EventCenter.doConfigEvent -= handler; }
                Assert.True(offline);
                Assert.Equal("87016", io.module.ID);
                // Slot 0 runs both commands and the second fails. Slot 1 finds no ID, so it
                // reports the module lost with none of its one command run.
                Assert.Equal(new[] { "Auto Config Slot 0: ID 87016, found 87016, command failed, 2 of 2 commands ran",
                    "Auto Config Slot 1: ID 87016, found , module lost, 0 of 1 commands ran" }, shown);
                // The window is only built and disposed, with the offline flag Connect returned.
                using (new frmStrain_Gauge(io, offline)) { }    // the slot's window opens offline
            }
        }

        [Fact]
        public void AutoConfigReportsEachSlotState()
        {
            // Slots 0, 2, 4 and 5 have modules; 1 and 3 do not. t9.ini has no section for slots 2
            // and 3.
            File.WriteAllLines(Slots, new[] { "[SLOTS]", "COUNT=6", "S0=87017", "S2=87017", "S4=87017", "S5=87017" });
            using (SimLink link = new SimLink(0, Slots))
            {
                Dictionary<int, AutoConfigStruct> r = AutoConfigure(link,
                    "[Slot0]", "ID=87018", "TOTAL=01", "C00=24M21W",      // another module in the slot
                    "[Slot1]", "ID=87017", "TOTAL=01", "C00=24M21W",      // no module in the slot
                    "[Slot4]", "ID=87017", "TOTAL=01", "C00=24Z21W",      // "?" reply
                    "[Slot5]", "ID=87017", "TOTAL=01", "C00=24M3FW");     // ends in "?": format error
                // Slot 2, with a module but no section, reports SLOTEMPTY, and slot 3, with
                // neither, reports SLOTOK.
                Assert.Equal(new short[] { AutoConfig.SLOTWRONGID, AutoConfig.SLOTLOSTIO, AutoConfig.SLOTEMPTY, AutoConfig.SLOTOK, AutoConfig.SLOTCMDFAIL, AutoConfig.SLOTCMDFORMATERR },
                    Enumerable.Range(0, 6).Select(i => r[i].SlotStatus));
                // ScanedID holds the module found (87017), not the 87018 the section asks for.
                Assert.Equal("87017", r[0].ScanedID);
                // Slot 0's one command is not run because the ID does not match.
                Assert.Equal(new[] { AutoConfig.CMDNOEXECUTE }, r[0].CmdExecuteStatus);
                Assert.Equal(new[] { AutoConfig.CMDFAILED }, r[4].CmdExecuteStatus);
                Assert.Equal("?00", r[4].DebugRec[0]);

                // A missing file reports nothing and clears the slots; an empty name does nothing.
                Assert.False(Document.LoadAutoConfigCmd("none.ini"));
                // Every entry of configArr is null after the missing file.
                Assert.All(Document.configArr, c => Assert.Null(c));
                Assert.False(Document.LoadAutoConfigCmd(string.Empty));
            }
        }

        [Fact]
        public void AutoConfigGoesOnPastAModuleThatDoesNotAnswer()
        {
            File.WriteAllLines(Slots, new[] { "[SLOTS]", "COUNT=3", "S0=87017", "S1=87017", "S2=87017" });
            using (SimLink link = new SimLink(0, Slots))
            {
                // Slot 1 answers only with a checksum, so its name is not read.
                link.Line.Slot(1).DataFormat = 0x40;
                Dictionary<int, AutoConfigStruct> r = AutoConfigure(link,
                    "[Slot0]", "ID=87017", "TOTAL=03", "C00=2500400A4021W", "C01=24221R", "C02=24M21W",   // checksum on: "R" gets no reply
                    "[Slot1]", "ID=87017", "TOTAL=01", "C00=24M21W",
                    "[Slot2]", "ID=87017", "TOTAL=01", "C00=24M21W");
                Assert.Equal(new[] { AutoConfig.CMDOK, AutoConfig.CMDNORESPONSE, AutoConfig.CMDNOEXECUTE }, r[0].CmdExecuteStatus);
                // Slot 1 is lost yet slot 2 still reports SLOTOK, so the run does not stop at a
                // silent slot.
                Assert.Equal(new short[] { AutoConfig.SLOTCMDFAIL, AutoConfig.SLOTLOSTIO, AutoConfig.SLOTOK }, Enumerable.Range(0, 3).Select(i => r[i].SlotStatus));
                Assert.Equal(new[] { AutoConfig.CMDNOEXECUTE }, r[1].CmdExecuteStatus);
            }
        }

        [Fact]
        public void AutoConfigReadAndPassCommandsSkipTheNext()
        {
            File.WriteAllLines(Slots, new[] { "[SLOTS]", "COUNT=2", "S0=87017", "S1=87017" });
            using (SimLink link = new SimLink(0, Slots))
            {
                // TOTAL gives the command count in hex: 0B for C00 to C0A.
                List<string> same = new List<string> { "[Slot0]", "ID=87017", "TOTAL=0B", "C00=24M21W",
                    "C01=24221R", "C02=2500400A0021W" };   // "$002" reads 400A00: the same setting
                for (int i = 3; i < 7; i++) same.Add("C0" + i + "=24M21W");
                same.AddRange(new[] { "C07=24M21P", "C08=24M21W", "C09=24M21W", "C0A=24F21W" });
                // Slot 1's write after "R" asks for 41 where the module holds 40, so it differs
                // from what was read.
                same.AddRange(new[] { "[Slot1]", "ID=87017", "TOTAL=04", "C00=24M21W", "C01=24221R", "C02=2500410A0021W", "C03=24F21W" });
                Dictionary<int, AutoConfigStruct> r = AutoConfigure(link, same.ToArray());

                // After an "R" the next command is not sent, and four more are skipped when it
                // would write what "R" read; a "P" that succeeds skips the next two.
                Assert.Equal(new short[] { 1, 1, 0, 0, 0, 0, 0, 1, 0, 0, 1 }, r[0].CmdExecuteStatus);
                // In slot 1 the command after "R" is still not sent, but only that one: C03 runs.
                Assert.Equal(new short[] { 1, 1, 0, 1 }, r[1].CmdExecuteStatus);
                // The type code stays 0x40 because the differing write in C02 was never sent.
                Assert.Equal(0x40, link.Line.Slot(1).TypeCode);
                Assert.Equal(AutoConfig.SLOTOK, r[1].SlotStatus);
            }
        }
    }
}
