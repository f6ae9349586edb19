/*
 * Tests the I-87084W window through the same handlers its controls raise, and inspects the
 * simulator object after each change. WithForm builds a line with the module at address 3, calls
 * the load handler, runs the test body and then calls the closing handler even if the body fails.
 * Check imitates a click by setting Checked and calling the named handler with the box as sender.
 * Counts and frequencies are read by calling ReadCF directly, whose short result is compared with
 * IOAPI codes.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LANNOTRA;
using NLDP.PROTOCOL;
using Xunit;
using static LANNOTRA.Tests.Reflect;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The I-87084W window (CounterForm) on a simulated module at address 3, loaded as the
    /// plug-in opens it, driven through its own handlers.
    /// </summary>
    public class Counter87084Tests
    {
        /// <summary>
        /// Sets a check box and calls its handler, as a click does.
        /// </summary>
        static void Check(CounterForm f, string box, string handler, bool value)
        {
            CheckBox cb = Get<CheckBox>(f, box);
            cb.Checked = value;
            // The box is passed as sender, as a real click would pass it.
            Call(f, handler, cb, EventArgs.Empty);
        }

        /// <summary>
        /// Runs test with the window loaded for the simulated module.
        /// </summary>
        static void WithForm(Action<CounterForm, Simulator.Counter87084, SimLink> test)
        {
            using (SimLink link = new SimLink(1, null, "03=87084"))
            using (CounterForm f = new CounterForm(SimLink.Module(1, 3, "87084"), false))
            {
                // Load runs before the try, so a failing load skips the closing handler.
                Call(f, "frm84_Load", f, EventArgs.Empty);
                try
                {
                    test(f, (Simulator.Counter87084)link.Line.Modules[3], link);
                }
                finally
                {
                    Call(f, "frm84_Closing", f, new System.ComponentModel.CancelEventArgs());
                }
            }
        }

        [Fact]
        public void ModeComboSetsTheChannelTypeCodeAndItsPair()
        {
            WithForm((f, sim, link) =>
            {
                // Index 2 gives type code 0x54; choosing it on channel 2 also sets channel 3 to
                // it, shows the same index there and disables txtMax2.
                Get<ComboBox>(f, "cboChMode2").SelectedIndex = 2;        // [54] Up/Down
                Assert.Equal(0x54, sim.Types[2]);
                Assert.Equal(0x54, sim.Types[3]);
                Assert.Equal(2, Get<ComboBox>(f, "cboChMode3").SelectedIndex);
                Assert.False(Get<TextBox>(f, "txtMax2").Enabled);

                // Moving channel 3 to frequency (0x51) puts channel 2 back to index 0 and type
                // 0x50, and enables cboFreqMode3.
                Get<ComboBox>(f, "cboChMode3").SelectedIndex = 1;        // [51] Frequency frees A1
                Assert.Equal(0x51, sim.Types[3]);
                Assert.Equal(0x50, sim.Types[2]);
                Assert.Equal(0, Get<ComboBox>(f, "cboChMode2").SelectedIndex);
                Assert.True(Get<ComboBox>(f, "cboFreqMode3").Enabled);

                // ReadCF fills txtVal3 with channel 3's frequency, 3999 to 4001 from the
                // simulator.
                Call(f, "ReadCF");
                float hz = float.Parse(Get<TextBox>(f, "txtVal3").Text);
                Assert.InRange(hz, 3999, 4001);
            });
        }

        [Fact]
        public void PresetAndMaxAreSetAndReadBack()
        {
            WithForm((f, sim, link) =>
            {
                Get<TextBox>(f, "txtPreset1").Text = "100";
                Get<TextBox>(f, "txtMax1").Text = "4000000000";
                // The btnPresetMax1 sender selects channel 1; 4000000000 fits in a uint.
                Call(f, "SetChPresetMax", Get<Button>(f, "btnPresetMax1"), EventArgs.Empty);
                Assert.Equal(100u, sim.Preset[1]);
                Assert.Equal(4000000000u, sim.Max[1]);

                // Only the simulator's preset changes; GetChPresetMax for channel 1, passed as a
                // short, reads both values back into the boxes.
                sim.Preset[1] = 7;
                Call(f, "GetChPresetMax", (short)1);
                Assert.Equal("7", Get<TextBox>(f, "txtPreset1").Text);
                Assert.Equal("4000000000", Get<TextBox>(f, "txtMax1").Text);

                // Up/down has no maximum: Set writes the preset alone.
                Get<ComboBox>(f, "cboChMode1").SelectedIndex = 2;         // [54] Up/Down
                Get<TextBox>(f, "txtPreset1").Text = "200";
                Call(f, "SetChPresetMax", Get<Button>(f, "btnPresetMax1"), EventArgs.Empty);
                Assert.Equal(new object[] { 200u, "none" }, new object[] { sim.Preset[1], Get<TextBox>(f, "txtMax1").Text });
            });
        }

        [Fact]
        public void CheckBoxesAndSettingsChangeTheModule()
        {
            WithForm((f, sim, link) =>
            {
                Assert.True(Get<CheckBox>(f, "ckCh1").Checked);           // enabled as read at load
                Check(f, "ckStopOnOV0", "SetStopOnOvFlow", true);
                Check(f, "ckCh1", "SetCntEnStatus", false);
                Check(f, "ckXOR2", "SetXOR", true);
                Check(f, "ckLPF3", "EnableLowPassFilter", true);
                Get<ComboBox>(f, "cboFreqMode4").SelectedIndex = 1;
                // One bit per channel: stop on overflow on ch0 gives 0x01; disabling ch1 clears
                // bit 1 of 0xFF, leaving 0xFD; XOR on ch2 gives 0x04, the filter on ch3 0x08, and
                // frequency mode index 1 on ch4 0x10.
                Assert.Equal(0x01, sim.StopBits);
                Assert.Equal(0xFD, sim.EnableBits);
                Assert.Equal(0x04, sim.XorBits);
                Assert.Equal(0x08, sim.LpfBits);
                Assert.Equal(0x10, sim.FreqModeBits);

                Get<TextBox>(f, "txtLPF3").Text = "70000";               // held at 65535
                Call(f, "SetFilterTime", Get<Button>(f, "btnLPF3"), EventArgs.Empty);
                Assert.Equal(65535, sim.LpfTime[3]);
                // The frequency timeout has its own handler, called with no sender.
                Get<TextBox>(f, "txtFreqTimeout").Text = "25";
                Call(f, "SetFreqTimeout", null, EventArgs.Empty);
                Assert.Equal(25, sim.FreqTimeout);

                // GetXOR rebuilds every XOR box from the module: bit 7 alone checks ckXOR7 and
                // clears ckXOR2.
                sim.XorBits = 0x80;
                Call(f, "GetXOR");
                Assert.True(Get<CheckBox>(f, "ckXOR7").Checked);
                Assert.False(Get<CheckBox>(f, "ckXOR2").Checked);
            });
        }

        [Fact]
        public void MonitorShowsCountsAndOverflow()
        {
            WithForm((f, sim, link) =>
            {
                // With max 5, channel 0 passes its maximum within 300 ms, so its overflow label
                // reads 1 on red; channel 1 shows no overflow and counts between 50 and 5000.
                sim.Max[0] = 5;
                Call(f, "ClearCnt", Get<Button>(f, "btnClr0"), EventArgs.Empty);
                Call(f, "ClearCnt", Get<Button>(f, "btnClr1"), EventArgs.Empty);
                Thread.Sleep(300);
                Call(f, "ReadCF");
                Assert.Equal("1", Get<Label>(f, "lbOVF0").Text);
                Assert.Equal(Color.Red, Get<Label>(f, "lbOVF0").BackColor);
                Assert.Equal("0", Get<Label>(f, "lbOVF1").Text);
                Assert.InRange(uint.Parse(Get<TextBox>(f, "txtVal1").Text), 50u, 5000u);

                // Clearing channel 0 also resets its overflow count to 0.
                Call(f, "ClearCnt", Get<Button>(f, "btnClr0"), EventArgs.Empty);
                sim.EnableBits = 0;                                       // a stopped counter keeps its value
                Call(f, "ReadCF");
                string held = Get<TextBox>(f, "txtVal1").Text;
                Assert.Equal("0", Get<Label>(f, "lbOVF0").Text);
                // After 100 ms the disabled channel 1 still shows the held value.
                Thread.Sleep(100);
                Call(f, "ReadCF");
                Assert.Equal(held, Get<TextBox>(f, "txtVal1").Text);
            });
        }

        [Fact]
        public void RejectedOrUnansweredCommandsLeaveModuleAndWindow()
        {
            WithForm((f, sim, link) =>
            {
                Get<TextBox>(f, "txtLPF0").Text = "0";                   // the module refuses 0 us
                Call(f, "SetFilterTime", Get<Button>(f, "btnLPF0"), EventArgs.Empty);
                // The module keeps its filter time of 1 and the window keeps the typed 0.
                Assert.Equal(1, sim.LpfTime[0]);
                Assert.Equal("0", Get<TextBox>(f, "txtLPF0").Text);
                CmdDebug debug = new CmdDebug("lpf");
                // Sent directly, the same request returns IOAPI.InvalidCommand.
                Assert.Equal(IOAPI.InvalidCommand, CFProtocol.SetLowPassFilter_CF(SimLink.Module(1, 3, "87084"), ref debug, 0, 0));

                link.Line.Modules.Remove(3);                              // no reply
                // With the module gone from the line, ReadCF returns Timeout.
                Assert.Equal(IOAPI.Timeout, (short)Call(f, "ReadCF"));
            });
        }
    }
}
