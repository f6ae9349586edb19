/*
 * Tests that open frmStrain_Gauge on simulated AnalogInput modules on COM1 and drive its private
 * handlers and fields through Reflect. Each checks the window's controls, the simulator's state,
 * or both. Win copies the plug-in's opening steps on a form that is never shown. Its Monitor
 * method runs the window's monitor loop until a 500 ms WinForms timer clears runFlag. In each test
 * the SimLink is built before the Win, so the window is closed and disposed before the line is
 * torn down.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using NLDP.PROTOCOL;
using Simulator;
using Xunit;

namespace LANNOTRA.Tests
{
    public class StrainGaugeTests
    {
        /// <summary>
        /// The strain-gauge window on a simulated module, loaded and activated as the plug-in
        /// opens it (without starting the monitor loop).
        /// </summary>
        sealed class Win : IDisposable
        {
            /// <summary>
            /// The window under test, the simulator's object for the same address, and the CIO the
            /// window was built with.
            /// </summary>
            public readonly frmStrain_Gauge F;
            public readonly AnalogInput Sim;
            public readonly CIO Io;

            /// <summary>
            /// The protocol defaults to 0; the Modbus RTU check passes 1 and sets the simulator to
            /// match.
            /// </summary>
            public Win(SimLink link, short address, string id, short protocol = 0)
            {
                // The cast holds only for modules the simulator builds as AnalogInput.
                Sim = (AnalogInput)link.Line.Modules[address];
                // The port is fixed at 1, so a Win needs a SimLink made on port 1.
                Io = SimLink.Module(1, address, id);
                Io.useProtocol = protocol;
                // Io is passed by ref, so this call can fill it from the module before the window
                // reads it.
                Protocol.GetModuleName(-1, ref Io);
                F = new frmStrain_Gauge(Io, false);
                // The form is never shown, so WinForms never raises Load; the handler is called
                // directly with a null sender.
                Call("frmStrain_Gauge_Load", null, EventArgs.Empty);
                Set("frmActivated", true);
                Set("activated", true);
            }

            public object Call(string method, params object[] args) { return Reflect.Call(F, method, args); }
            public T Get<T>(string field) { return Reflect.Get<T>(F, field); }
            public void Set(string field, object value) { Reflect.Set(F, field, value); }
            /// <summary>
            /// The control itself is passed as the sender, as a real click would pass it.
            /// </summary>
            public void Click(string handler, string control) { Call(handler, Get<object>(control), EventArgs.Empty); }

            /// <summary>
            /// Runs the window's monitor loop for a few cycles.
            /// </summary>
            public void Monitor()
            {
                // A WinForms timer ticks on this thread only while window messages are handled. It
                // can end RunMonitor only if the loop handles messages as it runs.
                Timer t = new Timer { Interval = 500 };
                // The tick stops the timer, so it fires once, about 500 ms after the start.
                t.Tick += (s, e) => { Set("runFlag", false); t.Stop(); };
                t.Start();
                // runFlag must be set before the call, or the loop has nothing telling it to run.
                Set("runFlag", true);
                Call("RunMonitor");
                t.Dispose();
            }

            /// <summary>
            /// Sets the configuration panel's settings, as its Set button does.
            /// </summary>
            public void SetConfig()
            {
                // ioConfig is a private field holding the configuration panel, whose handler is
                // then called with a null sender.
                object cfg = Get<object>("ioConfig");
                Reflect.Call(cfg, "btnSetting_Click", null, EventArgs.Empty);
            }

            public string Label(int ch) { return Get<Label[]>("lbAI")[ch].Text; }

            public void Dispose()
            {
                // The Closing handler runs first, as it would when a shown form closes, then the
                // form is disposed.
                Call("frmStrain_Gauge_Closing", null, new CancelEventArgs());
                F.Dispose();
            }
        }

        /// <summary>
        /// The invariant culture makes text such as "+012.345" parse the same on any machine
        /// culture.
        /// </summary>
        static float Num(string text) { return Single.Parse(text, System.Globalization.CultureInfo.InvariantCulture); }
        /// <summary>
        /// A click on a check box as the user makes it (it toggles, then raises Click).
        /// </summary>
        static void UserClick(CheckBox box) { Reflect.Call(box, "OnClick", EventArgs.Empty); }
        /// <summary>
        /// Both ends are inclusive: Near(1, 1.02f, 0.02f) passes.
        /// </summary>
        static void Near(float expected, float actual, float tolerance) { Assert.InRange(actual, expected - tolerance, expected + tolerance); }

        [Fact]
        public void AIValuesShownInEachDataFormat()
        {
            using (SimLink link = new SimLink(1, null, "04=87016"))
            {
                AnalogInput sim = (AnalogInput)link.Line.Modules[4];
                string[] seen = new string[3];
                // DataFormat is set on the simulator before each window opens, so each format gets
                // a fresh window.
                for (int format = 0; format < 3; format++)
                {
                    sim.DataFormat = format;
                    using (Win w = new Win(link, 4, "87016"))
                    {
                        w.Monitor();
                        seen[format] = w.Label(0);
                        // The simulator's last channel 0 value is compared with the label.
                        float eng = sim.LastValue[0];
                        if (format == 0)
                            Assert.Equal(String.Format("+{0:000.000}", eng), w.Label(0));
                        if (format == 1)
                            Assert.InRange(Num(w.Label(0)), 10f, 30f);
                        if (format == 2)
                        {
                            // "hhhh [+eng]": the word and its value over the type's +/-50 mV.
                            short word = (short)Convert.ToUInt16(w.Label(0).Substring(0, 4), 16);
                            // Worked example: the word 4000 (hex) is 16384, and 16384 * 50 / 32767
                            // is about 25.0008. The bracketed value starts at index 6, after four
                            // hex digits, a space and "[".
                            Near(word * 50f / 32767f, Num(w.Label(0).Substring(6).TrimEnd(']')), 0.001f);
                            // The word's own rounding allows a wider tolerance against the
                            // simulator's value.
                            Near(eng, word * 50f / 32767f, 0.002f);
                        }
                        w.Monitor();
                        // A second run shows a different reading, so the label follows each new
                        // value.
                        Assert.NotEqual(seen[format], w.Label(0));
                    }
                }
            }
        }

        [Fact]
        public void TypeCodeAndAISettingsPerChannelOn87016()
        {
            using (SimLink link = new SimLink(1, null, "04=87016"))
            using (Win w = new Win(link, 4, "87016"))
            {
                // Setting SelectedIndex raises the combo's change handler at once. It writes
                // channel 1's type to the module and leaves channel 0 at 1.
                w.Get<ComboBox[]>("cboChType")[1].SelectedIndex = 4;
                Assert.Equal(4, w.Sim.ChType[1]);
                Assert.Equal(1, w.Sim.ChType[0]);
                Assert.Equal(4, w.Get<short[]>("useChTypeCode")[1]);
                w.Monitor();
                Assert.InRange(Num(w.Label(1)), 0.39f, 0.61f);
                // A volt code is shown with the module's four decimals.
                Assert.Matches(@"^\+00\.\d{4}$", w.Label(1));

                // UserClick toggles the box first, so the handler sees the new checked state.
                UserClick(w.Get<CheckBox[]>("ckCh")[1]);
                w.Get<ComboBox[]>("cboBridge")[0].SelectedIndex = 1;
                w.Get<ComboBox>("cboSampleRate").SelectedIndex = 1;
                // Each of the three changes has reached the simulator as 1.
                Assert.Equal(new[] { 1, 1, 1 }, new[] { w.Sim.ChEnable, w.Sim.Bridge, w.Sim.SampleRate });
            }
        }

        [Fact]
        public void TypeCodeDataFormatAndChannelModeOf7016()
        {
            using (SimLink link = new SimLink(1, null, "05=7016"))
            using (Win w = new Win(link, 5, "7016"))
            {
                w.Get<ComboBox>("cboTypeCode").SelectedIndex = 3;
                w.Get<ComboBox>("cboDataFormat").SelectedIndex = 1;
                // The data format passes through 1 before 2; the low two bits after SetConfig show
                // only 2 remains.
                w.Get<ComboBox>("cboDataFormat").SelectedIndex = 2;
                w.SetConfig();
                Assert.Equal(3, w.Sim.TypeCode);
                Assert.Equal(2, w.Sim.DataFormat & 3);

                // Checking the radio button alone sets Select to 1; the sample rate change then
                // moves it to 2.
                w.Get<RadioButton>("rdoCh1").Checked = true;
                Assert.Equal(1, w.Sim.Select);
                w.Get<ComboBox>("cboSampleRate").SelectedIndex = 1;
                Assert.Equal(2, w.Sim.Select);
                w.Monitor();
                // Both channels in hex over +/-500 mV: channel 1 reads 40 to 60 % of it.
                Assert.InRange(Num(w.Label(1).Substring(6).TrimEnd(']')), 195f, 305f);

                // Percent, then hex, then engineering again: each clears the other's bit.
                w.Get<ComboBox>("cboDataFormat").SelectedIndex = 0;
                // With index 0 the low two bits are both clear.
                w.SetConfig();
                Assert.Equal(0, w.Sim.DataFormat & 3);
            }

            // Opened on a module already reading both channels: both are read. On Modbus RTU the
            // mapping range is in counts of the module's type code.
            using (SimLink link = new SimLink(1, null, "05=7016"))
            {
                AnalogInput sim = (AnalogInput)link.Line.Modules[5];
                // The simulator is set before the window opens, so the window must read these
                // settings at load.
                sim.Select = 2;
                sim.TypeCode = 3;
                using (Win w = new Win(link, 5, "7016"))
                {
                    w.Monitor();
                    Assert.InRange(Num(w.Label(1)), 195f, 305f);
                }
                sim.Protocol = 1;
                using (Win w = new Win(link, 5, "7016", 1))
                    Assert.Equal("[a,b] must between [-5000, 5000] ", w.Get<Label>("lbLinearCh0").Text);
            }
        }

        [Fact]
        public void AlarmLimitsModeAndLatch()
        {
            using (SimLink link = new SimLink(1, null, "05=7016"))
            using (Win w = new Win(link, 5, "7016"))
            {
                w.Get<TextBox>("txtHiLimit").Text = "1";
                w.Get<TextBox>("txtLoLimit").Text = "-5.5";
                w.Get<ComboBox>("cboAlarmMode").SelectedIndex = 2;
                w.Click("btnSetAlarm_Click", "btnSetAlarm");
                Assert.Equal(new[] { 1f, -5.5f }, new[] { w.Sim.HiLimit, w.Sim.LoLimit });
                Assert.Equal(2, w.Sim.AlarmMode);
                // The window rewrites the low limit in the module's format, as "-05.500".
                Assert.Equal("-05.500", w.Get<TextBox>("txtLoLimit").Text);
                Assert.Equal(2, w.Get<ComboBox>("cboAlarmMode").SelectedIndex);
                // Alarm mode 2 disables the DO0 box; mode 0 enables it again at the end.
                Assert.False(w.Get<CheckBox>("ckDO0").Enabled);

                // Readings above the high limit latch DO0 until the latch is cleared.
                w.Monitor();
                // The first run, with the limit at 1, sets the alarm. Raising the limit to 100
                // tests whether it stays set.
                w.Sim.HiLimit = 100;
                w.Monitor();
                // HiAlarm is still set after the limit is raised, so it is held from the first run
                // until cleared.
                Assert.True(w.Sim.HiAlarm);
                w.Click("btnClrAlarmLatch_Click", "btnClrAlarmLatch");
                Assert.False(w.Sim.HiAlarm);

                w.Get<ComboBox>("cboAlarmMode").SelectedIndex = 0;
                w.Click("btnSetAlarm_Click", "btnSetAlarm");
                Assert.Equal(0, w.Sim.AlarmMode);
                Assert.True(w.Get<CheckBox>("ckDO0").Enabled);
            }
        }

        [Fact]
        public void LinearMappingSetAndApplied()
        {
            using (SimLink link = new SimLink(1, null, "04=87016"))
            using (Win w = new Win(link, 4, "87016"))
            {
                w.Get<CheckBox>("ckLinearMap").Checked = true;
                // The source range is clamped to the type code's +/-50 mV.
                w.Get<TextBox>("txtSourceLow0").Text = "-80";
                w.Get<TextBox>("txtSourceHigh0").Text = "50";
                w.Get<TextBox>("txtTargetLow0").Text = "0";
                w.Get<TextBox>("txtTargetHigh0").Text = "1000";
                // The module gets -50 for the -80 typed, per the asserted map.
                w.Click("btnConfigLinear_Click", "btnConfigLinear");
                Assert.True(w.Sim.LinearOn);
                Assert.Equal(new[] { -50f, 50f, 0f, 1000f }, new[] { w.Sim.Map[0, 0], w.Sim.Map[0, 1], w.Sim.Map[0, 2], w.Sim.Map[0, 3] });

                w.Monitor();
                // Worked mapping: -50..50 to 0..1000 gives (v + 50) * 1000 / 100. A reading of 10
                // mV shows 600.
                Near((w.Sim.LastValue[0] + 50) * 10, Num(w.Label(0)), 0.02f);

                // A type code chosen while mapping is off takes its own range (+/-500 mV).
                w.Get<CheckBox>("ckLinearMap").Checked = false;
                w.Get<ComboBox[]>("cboChType")[0].SelectedIndex = 3;
                w.Get<CheckBox>("ckLinearMap").Checked = true;
                w.Get<TextBox>("txtSourceLow0").Text = "-100";
                w.Get<TextBox>("txtSourceHigh0").Text = "100";
                w.Click("btnConfigLinear_Click", "btnConfigLinear");
                // With the ±500 mV type code, -100 and 100 fall within range and are kept.
                Assert.Equal(new[] { -100f, 100f }, new[] { w.Sim.Map[0, 0], w.Sim.Map[0, 1] });
            }
        }

        [Fact]
        public void DOPowerOnValueAndDICounter()
        {
            using (SimLink link = new SimLink(1, null, "04=87016"))
            using (Win w = new Win(link, 4, "87016"))
            {
                // DO1 is bit 1, so its box alone gives the output value 2.
                UserClick(w.Get<CheckBox>("ckDO1"));
                Assert.Equal(2, w.Sim.DO);
                // The power-on value copies the current outputs, 2.
                w.Click("btnSetPowerOn_Click", "btnSetPowerOn");
                Assert.Equal(2, w.Sim.PowerOn);

                w.Monitor();
                // The counter has advanced during the run, and the text box shows the simulator's
                // count.
                Assert.True(w.Sim.Counter[0] > 0);
                Assert.Equal(w.Sim.Counter[0].ToString(), w.Get<TextBox>("txtDICnt0").Text);
                // ClearCnt gets btnClearCnt0 as sender; only counter 0 is cleared and counter 1
                // keeps counting.
                w.Click("ClearCnt", "btnClearCnt0");
                Assert.Equal(0, w.Sim.Counter[0]);
                Assert.True(w.Sim.Counter[1] > 0);
            }
        }

        [Fact]
        public void ExcitationWrittenReadAndRejected()
        {
            using (SimLink link = new SimLink(1, null, "04=87016"))
            using (Win w = new Win(link, 4, "87016"))
            {
                TextBox vo = w.Get<TextBox>("txtVO");
                vo.Text = "7.5";
                w.Click("btnWriteAO_Click", "btnWriteAO");
                // Both the output value and the power-on value reach the simulator as 7.5 V.
                Assert.Equal(7.5f, w.Sim.Excitation);
                w.Click("btnAOPowerOn_Click", "btnAOPowerOn");
                Assert.Equal(7.5f, w.Sim.ExcitationPowerOn);

                // Above 10 V the module answers "?": the box shows the value it kept.
                vo.Text = "12";
                w.Click("btnWriteAO_Click", "btnWriteAO");
                Assert.Equal("07.500", vo.Text);
                CmdDebug debug = new CmdDebug("Write_AO");
                // Calling the protocol directly shows the module's reply to 12 V is an invalid
                // command.
                Assert.Equal(IOAPI.InvalidCommand, AOProtocol.Write_AO(w.Io, ref debug, -1, 0, 12f, 0));

                // A module that no longer answers gives no reading.
                link.Line.Modules.Remove(4);
                // The arguments are boxed as short and float because reflection's Invoke does not
                // narrow an int to a short parameter. With the module gone, the read times out.
                Assert.Equal(IOAPI.Timeout, (short)w.Call("ReadAI", (short)0, 0f, (short)0));
            }
        }
    }
}
