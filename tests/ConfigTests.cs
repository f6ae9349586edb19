/*
 * Drives the configuration panel (ConfigCtrl), the watchdog panel (WDTCtrl) and the saving and
 * loading of panel texts against a module simulated on a SimLink line. Private controls and
 * handlers are reached by name through the Reflect helpers. Each test builds its own link, takes
 * the CIO from SimLink.Module and the simulator object from link.Line.Modules. It then checks two
 * things: what a handler sends reaches the simulator, and what the simulator holds comes back to
 * the panel. Pointing io.netAddress at an address with no simulated module is how the tests get a
 * missing reply.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANNOTRA;
using NLDP.PROTOCOL;
using Xunit;
using static LANNOTRA.Tests.Reflect;

namespace LANNOTRA.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void PanelReadsAndChangesTheSettings()
        {
            // The string "01=87211" puts a simulated 87211 at address 1. SimLink.Module gives the
            // CIO the panel talks through, and the same module is cast to Simulator.Gps from the
            // simulator side so its fields can be checked directly.
            using (SimLink link = new SimLink(1, null, "01=87211"))
            {
                CIO io = SimLink.Module(1, 1, "87211");
                Simulator.Gps gps = (Simulator.Gps)link.Line.Modules[1];
                using (ConfigCtrl ctrl = new ConfigCtrl(io, false))
                {
                    // Set before LoadUI and GetConfig, because the Set below is expected to carry
                    // the typed delay to gps.DelayTime.
                    ctrl.SupportDelayTime = true;
                    ctrl.LoadUI();
                    ctrl.GetConfig();
                    // A fresh simulated module reads back as address 1, baud code 10, checksum off
                    // and type code 0x40, the starting point for the changes below.
                    Assert.Equal(new object[] { (byte)1, (byte)10, false, (byte)0x40 }, new object[] { ctrl.Address, ctrl.BaudRate, ctrl.Checksum, ctrl.TypeCode });

                    Get<NumericUpDown>(ctrl, "txtAddress").Value = 5;
                    Get<ComboBox>(ctrl, "cboBaudrate").SelectedIndex = 4;    // 9600
                    Get<ComboBox>(ctrl, "cboChecksum").SelectedIndex = 1;
                    Get<ComboBox>(ctrl, "cboParity").SelectedIndex = 2;      // even
                    Get<TextBox>(ctrl, "txtDelayTime").Text = "12";
                    // The handler is called with a null sender because no button is clicked; it
                    // sends everything the controls show in one request.
                    Call(ctrl, "btnSetting_Click", null, EventArgs.Empty);
                    // The combo indexes arrive as module codes: baud index 4 becomes Baud 6,
                    // parity index 2 becomes Mode 2, and the data format stays 0x40.
                    Assert.Equal(new object[] { 5, 6, 2, 0x40, 12 }, new object[] { gps.Address, gps.Baud, gps.Mode, gps.DataFormat, gps.DelayTime });
                    // After Set the panel's own properties hold the written values, so ctrl
                    // reports what reached the module and not only what was typed.
                    Assert.Equal(new object[] { (byte)5, (byte)6, (byte)2, true }, new object[] { ctrl.Address, ctrl.BaudRate, ctrl.Parity, ctrl.Checksum });
                    Assert.Equal("12", Get<TextBox>(ctrl, "txtDelayTime").Text);

                    // A delay that is not a number leaves the delay, the other settings are applied.
                    Get<TextBox>(ctrl, "txtDelayTime").Text = "";
                    // Index 0 maps to baud code 10; the assertion shows the baud rate is still
                    // sent when the delay text cannot be parsed, and the module keeps delay 12.
                    Get<ComboBox>(ctrl, "cboBaudrate").SelectedIndex = 0;    // 115200
                    Call(ctrl, "btnSetting_Click", null, EventArgs.Empty);
                    Assert.Equal(new object[] { 10, 12 }, new object[] { gps.Baud, gps.DelayTime });
                }

                // No reply, and a reply whose checksum is wrong.
                byte tt = 0, cc = 0, ff = 0;
                // Protocol.GetModuleConfig is called outside the panel to see its return codes;
                // tt, cc and ff are ref outputs that are not checked here.
                NLDP.PROTOCOL.CmdDebug debug = new NLDP.PROTOCOL.CmdDebug("GetModuleConfig");
                // No module answers at address 9, so the call returns IOAPI.Timeout.
                io.netAddress = 9;
                Assert.Equal(IOAPI.Timeout, Protocol.GetModuleConfig(io, ref debug, ref tt, ref cc, ref ff));
                // Address 5 is where the module sits after the Set above.
                io.netAddress = 5;
                // A DataFormat of 0 on the simulator is the case expected to come back as
                // IOAPI.ChecksumError.
                gps.DataFormat = 0;
                Assert.Equal(IOAPI.ChecksumError, Protocol.GetModuleConfig(io, ref debug, ref tt, ref cc, ref ff));
            }
        }

        [Fact]
        public void ModbusBranchWritesRegistersAndSwitchesBack()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            {
                CIO io = SimLink.Module(1, 1, "87211");
                Simulator.Gps gps = (Simulator.Gps)link.Line.Modules[1];
                // Protocol 1 on both the simulator and the CIO selects the Modbus branch; a DCON
                // name request then gets no reply.
                gps.Protocol = 1;
                gps.TypeCode = 0x41;
                io.useProtocol = 1;
                string id = string.Empty;
                Assert.Equal(IOAPI.Timeout, Protocol.GetModuleName(io, ref id));    // DCON is not answered
                using (ConfigCtrl ctrl = new ConfigCtrl(io, false))
                {
                    // GetConfig reads over that branch and picks up the type code 0x41 set on the
                    // simulator.
                    ctrl.GetConfig();
                    Assert.Equal(0x41, ctrl.TypeCode);
                    ctrl.Address = 7;
                    ctrl.BaudRate = 8;
                    ctrl.Parity = 1;
                    ctrl.TypeCode = 0x42;
                    ctrl.CProtocol = 1;
                    // UpdateModuleConfig writes all the ctrl properties: parity 1 lands as
                    // gps.Mode 3, and io.netAddress follows the new address 7 so later requests
                    // still reach the module.
                    ctrl.UpdateModuleConfig();
                    Assert.Equal(new object[] { 7, 8, 3, 0x42, 1 }, new object[] { gps.Address, gps.Baud, gps.Mode, gps.TypeCode, gps.Protocol });
                    Assert.Equal(7, io.netAddress);
                    Assert.Equal(new object[] { (byte)8, (byte)1 }, new object[] { ctrl.BaudRate, ctrl.Parity });

                    // An unknown register gives an exception reply.
                    byte[] reply = null;
                    // A raw Modbus frame to address 7, function 3, starting register 0, count 1.
                    // The simulator answers it with an exception reply, and doModbusCmd returns
                    // that as IOAPI.InvalidCommand.
                    Assert.Equal(IOAPI.InvalidCommand, IOAPI.doModbusCmd(io, new CmdDebug("read"), new byte[] { 7, 3, 0, 0, 0, 1 }, ref reply));

                    // CProtocol 0 switches both sides back: gps.Protocol and io.useProtocol return
                    // to 0 and the DCON name request is answered again.
                    ctrl.CProtocol = 0;
                    ctrl.UpdateModuleConfig();
                    Assert.Equal(new object[] { 0, (short)0 }, new object[] { gps.Protocol, io.useProtocol });
                    Assert.Equal(IOAPI.NoError, Protocol.GetModuleName(io, ref id));
                }

                // Protocol 3 is shown at position 2, and Set with nothing changed keeps it.
                gps.Protocol = 1;
                // The protocol value 3 and its combo position 2 differ, so Set with no edits must
                // map the position back to the value; the assertion checks 3 and not 2.
                io.useProtocol = 3;
                io.supportedProtocol = 3;
                using (ConfigCtrl ctrl = new ConfigCtrl(io, false))
                {
                    ctrl.LoadUI();
                    ctrl.GetConfig();
                    Call(ctrl, "btnSetting_Click", null, EventArgs.Empty);
                    Assert.Equal(3, io.useProtocol);
                }

                // A slot module's address is shown as 0 and locked, whatever its protocol.
                io.slotLocate = 1;
                using (ConfigCtrl ctrl = new ConfigCtrl(io, false))
                {
                    ctrl.LoadUI();
                    Assert.False(Get<TextBox>(ctrl, "txtDelayTime").Enabled || Get<NumericUpDown>(ctrl, "txtAddress").Enabled);
                }
            }
        }

        [Fact]
        public void WatchdogSetReadTimeoutAndReset()
        {
            using (SimLink link = new SimLink(1, null, "01=87211"))
            {
                CIO io = SimLink.Module(1, 1, "87211");
                Simulator.Gps gps = (Simulator.Gps)link.Line.Modules[1];
                // Non-zero outputs, so the trip can be seen clearing them to 0.
                gps.DO = 3;
                // Two panels on one CIO: wdt writes and read loads fresh, so the check goes
                // through the module rather than wdt's own controls.
                using (WDTCtrl wdt = new WDTCtrl(io, false))
                using (WDTCtrl read = new WDTCtrl(io, false))
                {
                    Get<TextBox>(wdt, "txtWDTTime").Text = "0.3";
                    Get<CheckBox>(wdt, "ckWDTEnable").Checked = true;
                    // A 0.3 s timeout with enable checked is sent; the other panel then shows the
                    // same text and check.
                    Call(wdt, "btnSetWDT_Click", null, EventArgs.Empty);
                    read.GetWDTConfig();
                    Assert.Equal("0.3", Get<TextBox>(read, "txtWDTTime").Text);
                    Assert.True(Get<CheckBox>(read, "ckWDTEnable").Checked);

                    // Host OK keeps the watchdog quiet; polling the status alone trips it after 0.3 s.
                    for (int i = 0; i < 5; i++) { wdt.HostOK(); Thread.Sleep(100); }
                    // Five HostOK calls 100 ms apart keep every gap under 0.3 s, so the watchdog
                    // has not tripped.
                    Assert.False(wdt.WDTStatus());
                    // Polling WDTStatus does not count as host OK: after about 0.5 s without
                    // HostOK the watchdog trips and the simulator's DO drops to 0.
                    for (int i = 0; i < 5; i++) { wdt.WDTStatus(); Thread.Sleep(100); }
                    Assert.True(wdt.WDTStatus());
                    Assert.Equal(0, gps.DO);
                    // The reset handler clears the tripped state.
                    Call(wdt, "btnResetWDT_Click", null, EventArgs.Empty);
                    Assert.False(wdt.WDTStatus());

                    // A timeout that is not a number, or over 25.5 s, is not sent.
                    foreach (string typed in new[] { "x", "30" })
                    {
                        Get<TextBox>(wdt, "txtWDTTime").Text = typed;
                        Call(wdt, "btnSetWDT_Click", null, EventArgs.Empty);
                    }
                    // This read sets the read panel from the module, so the final 0.3 also shows
                    // that "x" and "30" left the module's timeout unchanged.
                    read.GetWDTConfig();

                    // No reply: the panel keeps what it shows.
                    io.netAddress = 9;
                    read.GetWDTConfig();
                    Assert.Equal("0.3", Get<TextBox>(read, "txtWDTTime").Text);
                }
            }
        }

        [Fact]
        public void SavedTextsAreLoadedInTheChosenLanguage()
        {
            // All paths sit under SimLink.AppPath: config.ini names the chosen language, List.ini
            // lists languages, and UI_Deutsch.ini holds that language's texts.
            string app = SimLink.AppPath, config = Path.Combine(app, "system", "config.ini"), lang = Path.Combine(app, "language");
            Directory.CreateDirectory(lang);
            string list = Path.Combine(lang, "List.ini"), ui = Path.Combine(lang, "UI_Deutsch.ini");
            // The existing contents are kept so the finally block can restore them; a file that
            // did not exist is deleted instead.
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null, oldList = File.Exists(list) ? File.ReadAllText(list) : null;
            try
            {
                using (SimLink link = new SimLink(1, null, "01=87211"))
                using (frmGPS form = new frmGPS(SimLink.Module(1, 1, "87211"), false))
                {
                    ConfigCtrl ctrl = Get<ConfigCtrl>(form, "ioConfig");
                    // The form's current texts are saved first. The INI writes then choose
                    // Deutsch, list it as the only language and give btnExit a text in it.
                    ctrl.SaveUILanguage(form.Controls);
                    new INI(config, true).WriteINI("OS", "language", "Deutsch");
                    INI listIni = new INI(list, true);
                    listIni.WriteINI("LANGUAGE", "TOTAL", "1");
                    listIni.WriteINI("LANGUAGE", "L000", "Deutsch");
                    new INI(ui, true).WriteINI("LANGUAGE", "btnExit", "Beenden");
                    // LoadUILanguage takes the language from config.ini and applies its texts to
                    // the form's controls.
                    ctrl.LoadUILanguage(form.Controls);
                    Assert.Equal("Beenden", Get<Button>(form, "btnExit").Text);
                }
            }
            finally
            {
                // The German text file is deleted in every case, as the test wrote it.
                File.Delete(ui);
                if (oldConfig != null) File.WriteAllText(config, oldConfig); else File.Delete(config);
                if (oldList != null) File.WriteAllText(list, oldList); else File.Delete(list);
            }
        }
    }
}
