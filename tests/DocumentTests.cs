/*
 * Tests Document's reading and writing of the program's INI and text files under SimLink.AppPath.
 * Each test writes its inputs with Write and marks its outputs with Made. Dispose deletes those in
 * reverse order, then deletes config.ini and resets Utility.sOption and Document.configArr, the
 * static state these tests change. Raised hooks EventCenter.ExceptionEvent around an action to
 * collect the titles of the errors Document reports.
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
    /// The program's files: config.ini, module INIs, language files, event logs and
    /// auto-configuration files. Each test removes what it creates.
    /// </summary>
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// Both paths are fixed once from SimLink.AppPath; ModuleDir ends with "/" so file names
        /// append directly.
        /// </summary>
        static readonly string Config = At("system/config.ini"), ModuleDir = At("system/module/");
        /// <summary>
        /// Paths to delete in Dispose, in the order they were made; folders end with "/".
        /// </summary>
        readonly List<string> created = new List<string>();

        public static string At(string relative)
        {
            return Path.Combine(SimLink.AppPath, relative);
        }

        /// <summary>
        /// The titles raised through EventCenter.ExceptionEvent while the action runs.
        /// </summary>
        public static List<string> Raised(Action action)
        {
            List<string> titles = new List<string>();
            // The handler receives message then title; only titles are kept, in the order raised.
            EventCenter.ExceptionHandler handler = (message, title) => titles.Add(title);
            EventCenter.ExceptionEvent += handler;
            // Removed in finally so a throwing action does not leave the handler attached to the
            // static event.
            try { action(); }
            finally { EventCenter.ExceptionEvent -= handler; }
            return titles;
        }

        /// <summary>
        /// Writes a file (its folder too) that Dispose removes.
        /// </summary>
        string Write(string path, params string[] lines)
        {
            // Made records the folder only if it creates it, so a folder that already existed
            // survives Dispose.
            Made(Path.GetDirectoryName(path) + "/");
            File.WriteAllLines(path, lines);
            return Made(path);
        }

        /// <summary>
        /// Marks a file, or a folder (ending with "/") if it does not exist yet, for removal.
        /// </summary>
        string Made(string path)
        {
            // A file is recorded whether or not it exists; a folder only when this call creates
            // it.
            if (!path.EndsWith("/")) created.Add(path);
            else if (!Directory.Exists(path)) { Directory.CreateDirectory(path); created.Add(path); }
            return path;
        }

        public void Dispose()
        {
            // Later entries go first; Directory.Delete with true also removes anything else inside
            // a created folder.
            foreach (string path in Enumerable.Reverse(created))
                if (path.EndsWith("/")) Directory.Delete(path, true);
                else File.Delete(path);
            // config.ini is deleted even when no test wrote it, as Init and SaveSearchOption
            // create it.
            File.Delete(Config);
            Utility.sOption = new SearchComportOption();
            Document.configArr = null;
        }

        [Fact]
        public void SearchOptionsAreSavedAndLoaded()
        {
            Utility.sOption = new SearchComportOption { portNumber = 3, startAddress = 2, endAddress = 9, useTimeout = 150, baudrate = new ArrayList { 6 },
                needChecksum = true, useRTU = true, useOdd = true, needSetRTS = true };
            Document.SaveSearchOption();
            // Init reloads Utility.sOption from the config.ini just written.
            Document.Init();

            // Read back, noChecksum is also true though it was never set, while useASCII, useEven
            // and needRTSToggle stay false.
            SearchComportOption o = Utility.sOption;
            Assert.Equal(new short[] { 3, 2, 9, 150 }, new short[] { o.portNumber, o.startAddress, o.endAddress, o.useTimeout });
            Assert.Equal(new ArrayList { 6 }, o.baudrate);
            Assert.True(o.noChecksum && o.needChecksum && o.useRTU && !o.useASCII && o.useOdd && !o.useEven && o.needSetRTS && !o.needRTSToggle);
        }

        [Fact]
        public void FirstRunWritesTheDefaults()
        {
            // With no config.ini, Init writes one starting with [COM] and defaults, among them
            // port 1, timeout 300, ccA and cc6 on and cc9 off.
            File.Delete(Config);
            Document.Init();

            string[] lines = File.ReadAllLines(Config);
            Assert.Equal("[COM]", lines[0]);
            Assert.Subset(new HashSet<string>(lines), new HashSet<string> { "port=1", "timeout=300", "ccA=1", "cc6=1", "cc9=0", "check1=False", "dcon=True" });
        }

        [Fact]
        public void LoadFallsBackFromInvertedRangeAndAllOff()
        {
            // Start above end, every cc key from 3 to A off, and all checksum, protocol, format
            // and parity flags False.
            List<string> off = new List<string> { "[COM]", "start=9", "end=2" };
            // ToString("X") writes the index in hex, so 10 becomes ccA.
            for (int i = 3; i <= 10; i++) off.Add("cc" + i.ToString("X") + "=0");
            foreach (string key in new[] { "check0", "check1", "dcon", "rtu", "ascii", "n81", "n82", "even", "odd" }) off.Add(key + "=False");
            Write(Config, off.ToArray());
            Document.Init();

            SearchComportOption o = Utility.sOption;
            // The inverted range becomes 0 to 255, the empty baud list becomes 10 then 6, and the
            // all-off groups fall back to noChecksum, DCON and N81.
            Assert.Equal(new short[] { 0, 255 }, new short[] { o.startAddress, o.endAddress });
            Assert.Equal(new ArrayList { 10, 6 }, o.baudrate);
            Assert.True(o.noChecksum && o.useDCON && o.useN81 && !o.needChecksum && !o.useRTU && !o.useN82);

            // A key that is not a number is reported; the keys before it keep their values.
            Write(Config, "[COM]", "port=4", "start=x");
            // start=x cannot be parsed; port 4, read before it, stays loaded.
            Assert.Contains("Exception when tring to load search options", Raised(Document.Init));
            Assert.Equal(4, Utility.sOption.portNumber);
        }

        [Fact]
        public void ModuleIniIsSavedOnceIndexedAndLoadedBack()
        {
            // T9.ini already exists with an old DESCRIPTION, which the save overwrites.
            Write(ModuleDir + "T9.ini", "[T9]", "DESCRIPTION=old");
            CIO io = new CIO();
            io.module.diCh = 4;
            io.module.cfCh = 2;
            io.module.ioDescr = "Test module";
            io.module.moduleDLL = "LANNOTRA.exe";
            io.module.moduleNameSpace = "LANNOTRA";
            io.module.moduleClass = "Tester";
            // Saved twice, so the index entry M000=T9 can be seen added only once with TOTAL 1.
            Assert.True(Document.SaveModuleINI("T9", io));
            Assert.True(Document.SaveModuleINI("T9", io));

            CIO back = new CIO();
            Assert.True(Document.LoadModuleINI("T9", ref back));
            // doCh was never set and loads as 0; the other fields come back as saved.
            Assert.Equal(new object[] { 4, 0, 2, "Test module", "LANNOTRA.exe", "LANNOTRA", "Tester" },
                new object[] { (int)back.module.diCh, (int)back.module.doCh, (int)back.module.cfCh, back.module.ioDescr, back.module.moduleDLL, back.module.moduleNameSpace, back.module.moduleClass });
            string[] lines = File.ReadAllLines(ModuleDir + "T9.ini");
            Assert.Equal(1, lines.Count(l => l == "M000=T9"));
            Assert.Contains("TOTAL=1", lines);
        }

        [Fact]
        public void ModuleIniErrorsAreReported()
        {
            // No DESCRIPTION: the counts are read, the module is not supported.
            Write(ModuleDir + "T9.ini", "[T9]", "DO_CHANNEL_COUNT=2", "CLASS=Tester");
            CIO io = new CIO();
            // The load fails for want of DESCRIPTION after DO_CHANNEL_COUNT has been read; the
            // class is not taken and the description becomes NOT SUPPORTED Module.
            Assert.False(Document.LoadModuleINI("T9", ref io));
            Assert.Equal(2, io.module.doCh);
            Assert.Equal("NOT SUPPORTED Module", io.module.ioDescr);
            Assert.Equal(string.Empty, io.module.moduleClass);

            // A count that is not a number fails the load and raises one error titled with the
            // module ID.
            Write(ModuleDir + "T9.ini", "[T9]", "DI_CHANNEL_COUNT=x");
            Assert.Equal(new[] { "Not Supported Module T9" }, Raised(() => Assert.False(Document.LoadModuleINI("T9", ref io))));

            // A missing file is reported on load and on save, and save creates nothing.
            Assert.Equal(new[] { "Not Supported Module T8", "Save module ini file failed" },
                Raised(() => { Assert.False(Document.LoadModuleINI("T8", ref io)); Assert.False(Document.SaveModuleINI("T8", io)); }));
            // SaveModuleINI does not create the missing file.
            Assert.False(File.Exists(ModuleDir + "T8.ini"));
        }

        [Fact]
        public void ModuleListIsReadByHexIndex()
        {
            string[] ids = new string[16];
            int count = -1;
            // Before module_list.ini exists, LoadModuleList returns false.
            Assert.False(Document.LoadModuleList(ids, ref count));

            // TOTAL and ID keys are hex: 0B gives 11 entries and ID0A fills index 10, while a
            // missing index reads "0" and slots past the count stay null.
            Write(ModuleDir + "module_list.ini", "[87K]", "TOTAL=0B", "ID00=87017", "ID0A=87084");
            Assert.True(Document.LoadModuleList(ids, ref count));
            Assert.Equal(11, count);
            Assert.Equal(new[] { "87017", "0", "87084", null }, new[] { ids[0], ids[1], ids[10], ids[11] });
        }

        [Fact]
        public void EventListIsSavedToLogReport()
        {
            // log_report is made if missing so TLog has a folder to write into.
            Made(At("log_report/"));
            Document.TLog("T9", "first");
            Document.TLog("T9", "second");

            // Ordering by write time keeps the two lines in call order whether TLog wrote one file
            // or two.
            string[] files = Directory.GetFiles(At("log_report"), "T9_Log_*.txt").OrderBy(File.GetLastWriteTime).ToArray();
            foreach (string f in files) Made(f);
            Assert.Equal(new[] { "Event ->first", "Event ->second" }, files.SelectMany(f => File.ReadAllLines(f)));
        }

        [Fact]
        public void LanguageFilesAreSavedOnceAndLoaded()
        {
            Write(ModuleDir + "T9.ini", "[T9]", "DESCRIPTION=t");
            Made(At("language/"));
            // The windows' tests list English here; these tests start from no list.
            File.Delete(Made(At("language/List.ini")));
            ArrayList keys = new ArrayList { "btnRead", "lblAddress" };
            Assert.True(Document.SaveUILanguage("T9", "Deutsch", keys, new ArrayList { "Lesen", "Adresse" }, false));
            // Saved once: without needSave the texts are not rewritten, and the list keeps one entry.
            Assert.True(Document.SaveUILanguage("T9", "Deutsch", keys, new ArrayList { "x", "y" }, false));
            // List.ini holds Deutsch once and T9.ini is marked LANGUAGE=SAVED.
            Assert.Equal(new[] { "[LANGUAGE]", "TOTAL=1", "L000=Deutsch" }, File.ReadAllLines(At("language/List.ini")));
            Assert.Contains("LANGUAGE=SAVED", File.ReadAllLines(ModuleDir + "T9.ini"));

            ArrayList key = new ArrayList(), val = new ArrayList();
            // LoadLanguage returns keys and texts in the order saved.
            Assert.True(Document.LoadLanguage("T9", "Deutsch", ref key, ref val));
            Assert.Equal(keys, key);
            Assert.Equal(new ArrayList { "Lesen", "Adresse" }, val);
        }

        [Fact]
        public void LanguageFallsBackToEnglish()
        {
            Write(ModuleDir + "T9.ini", "[T9]", "DESCRIPTION=t");
            Made(At("language/"));
            // The windows' tests list English here; these tests start from no list.
            File.Delete(Made(At("language/List.ini")));
            ArrayList keys = new ArrayList { "btnRead" };
            Document.SaveUILanguage("T9", "Deutsch", keys, new ArrayList { "Lesen" }, true);
            // Texts saved under the empty name are what an unknown language falls back to; that
            // name does not enter List.ini.
            Document.SaveUILanguage("T9", "", keys, new ArrayList { "Read" }, true);
            Assert.Equal(new[] { "[LANGUAGE]", "TOTAL=1", "L000=Deutsch" }, File.ReadAllLines(At("language/List.ini")));

            ArrayList key = new ArrayList(), val = new ArrayList();
            // Francais has no texts, so the empty-name texts are returned and the call still
            // succeeds.
            Assert.True(Document.LoadLanguage("T9", "Francais", ref key, ref val));
            Assert.Equal(new ArrayList { "Read" }, val);

            // A config.ini without [OS] language forces English; with it, that language is listed
            // as the current one.
            Document.SaveSearchOption();
            // SaveSearchOption has just rewritten config.ini from the current options, without an
            // [OS] language key.
            val.Clear();
            Document.LoadLanguage("T9", "Deutsch", ref key, ref val);
            Assert.Equal(new ArrayList { "Read" }, val);
            new INI(Config, true).WriteINI("OS", "language", "Deutsch");
            val.Clear();
            Document.LoadLanguage("T9", "Deutsch", ref key, ref val);
            Assert.Equal(new ArrayList { "Lesen" }, val);
            ArrayList list = new ArrayList();
            int current = -1;
            // With [OS] language Deutsch, the list holds Deutsch and its index 0 is returned as
            // current.
            Document.LoadLanguageList(ref list, ref current);
            Assert.Equal(new ArrayList { "Deutsch" }, list);
            Assert.Equal(0, current);

            // T8 has no module INI, so LoadLanguage returns false.
            Assert.False(Document.LoadLanguage("T8", "Deutsch", ref key, ref val));
        }

        [Fact]
        public void AutoConfigFileIsSavedAndRead()
        {
            Made(At("auto_config/"));
            // Eight slots: slot 2 gets eleven commands and a named description, slot 3 an ID but
            // no commands.
            Document.configArr = new AutoConfigStruct[8];
            AutoConfigStruct slot2 = new AutoConfigStruct { ConfigID = "87017" };
            for (int i = 0; i < 11; i++) slot2.ConfigCmd.Add("24M" + i + "21W");
            slot2.ConfigDescrName.Add("Note");
            slot2.ConfigDescr.Add("eleven commands");
            Document.configArr[2] = slot2;
            Document.configArr[3] = new AutoConfigStruct { ConfigID = "87018" };
            // The file is marked for removal only after the save has made it.
            Document.SaveSlotAutoConfigCmd("t9.ini");
            Made(At("auto_config/t9.ini"));

            string id = string.Empty;
            string[] cmds = new string[16];
            // The return value is the command count; id and the array are filled, eleven commands
            // fitting the 16 entries.
            Assert.Equal(11, Document.GetSlotAutoConfigCmd("t9.ini", 2, ref id, cmds));
            Assert.Equal("87017", id);
            Assert.Equal(slot2.ConfigCmd, cmds.Take(11));
            // A slot without commands is not written.
            Assert.Equal(0, Document.GetSlotAutoConfigCmd("t9.ini", 3, ref id, cmds));
            Assert.Contains("Note=eleven commands", File.ReadAllLines(At("auto_config/t9.ini")));

            // The comment lines are the unit and comment counts plus one Slot line per written
            // slot; slot 3, with no commands, has none.
            Assert.Equal(new[] { "SYSTEM_UNIT = 0", "COMMENTS = 0", "Slot2=87017" }, Document.LoadConfigComments("t9.ini"));
            // A missing file gives no comments and 0 commands.
            Assert.Empty(Document.LoadConfigComments("none.ini"));
            Assert.Equal(0, Document.GetSlotAutoConfigCmd("none.ini", 2, ref id, cmds));

            // A platform of fewer than eight slots saves its slots too.
            Document.configArr = new AutoConfigStruct[] { null, null, slot2 };
            // Saving a three-slot array raises nothing, and slot 2 reads back with its eleven
            // commands.
            Assert.Empty(Raised(() => Document.SaveSlotAutoConfigCmd("t8.ini")));
            Made(At("auto_config/t8.ini"));
            Assert.Equal(11, Document.GetSlotAutoConfigCmd("t8.ini", 2, ref id, cmds));
        }
    }
}
