/*
 * Tests the counter and frequency window for a simulated I-7080 by opening it as the plug-in
 * would, letting its monitor loop read the module for a fixed time, and then checking the texts it
 * shows. Open calls the load handler and sets the activation flags. Monitor sets runFlag and lets
 * a WinForms timer clear it after the given milliseconds, so RunMonitor returns. Close calls the
 * closing handler before disposing. The last test builds i7080Ctrl and i7080Alarm alone to check
 * error reporting through EventCenter.doConfigEvent and the offline mode.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;
using static LANNOTRA.Tests.Reflect;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The I-7080 window (UI_CntFreq with i7080Ctrl and i7080Alarm) against the simulated module
    /// at address 2 on COM1.
    /// </summary>
    public class Counter7080Tests
    {
        /// <summary>
        /// Text of a named control inside a window or sub-control.
        /// </summary>
        static string Text(object o, string control) { return Get<Control>(o, control).Text; }

        /// <summary>
        /// The window as the plug-in creates it, loaded and activated (without the monitor loop).
        /// </summary>
        static UI_CntFreq Open(string id)
        {
            UI_CntFreq f = new UI_CntFreq(SimLink.Module(1, 2, id), false);
            // The load handler is called directly; the form is never shown.
            Call(f, "UI_CntFreq_Load", f, EventArgs.Empty);
            // Both flags are set by hand, since no Activated event fires for a form that is not
            // shown.
            Set(f, "frmActivated", true);
            Set(f, "activated", true);
            return f;
        }

        static void Close(UI_CntFreq f)
        {
            // The closing handler runs with a fresh CancelEventArgs before Dispose.
            Call(f, "UI_CntFreq_Closing", f, new CancelEventArgs());
            f.Dispose();
        }

        /// <summary>
        /// Runs the window's monitor loop for ms milliseconds.
        /// </summary>
        static void Monitor(UI_CntFreq f, int ms)
        {
            Set(f, "runFlag", true);
            // This is the WinForms Timer, whose Tick runs only while the thread processes
            // messages; RunMonitor returns only if it does so while runFlag is true.
            Timer t = new Timer { Interval = ms };
            // The tick stops its own timer so runFlag is cleared once.
            t.Tick += (s, e) => { t.Stop(); Set(f, "runFlag", false); };
            t.Start();
            Call(f, "RunMonitor");
            t.Dispose();
        }

        [Fact]
        public void MonitorReadsChangingCounts()
        {
            using (SimLink link = new SimLink(1, null, "02=7080"))
            {
                UI_CntFreq f = Open("7080");
                try
                {
                    object cnt = Get<object>(f, "i7080");
                    // Two 300 ms runs: the channel 0 count after the second must exceed the first,
                    // as the simulator's count keeps rising.
                    Monitor(f, 300);
                    long first = long.Parse(Text(cnt, "txtCh0"));
                    Monitor(f, 300);
                    Assert.True(long.Parse(Text(cnt, "txtCh0")) > first);
                    Assert.Equal("Counter 0", Text(cnt, "lbCh0"));
                    // With the default type code, channel 0 is a counter, the gate time reads 0.1
                    // Second, and channel 1's max shows 4294967295, the largest 32-bit unsigned
                    // value.
                    Assert.Equal("0.1 Second", Text(cnt, "txtGateTime"));
                    Assert.Equal("4294967295", Text(cnt, "txtMax1"));
                }
                finally { Close(f); }
            }
        }

        [Fact]
        public void TypeCodeAndGateTimeFromTheCombosReachTheModule()
        {
            using (SimLink link = new SimLink(1, null, "02=7080"))
            {
                Simulator.Counter7080 m = (Simulator.Counter7080)link.Line.Modules[2];
                UI_CntFreq f = Open("7080");
                try
                {
                    // The second entry of each combo, sent by the ioConfig sub-panel's Set
                    // handler, gives type code 0x51 and sets bit 0x04 of the data format.
                    Get<ComboBox>(f, "cboTypeCode").SelectedIndex = 1;
                    Get<ComboBox>(f, "cboGateTime").SelectedIndex = 1;
                    object config = Get<object>(f, "ioConfig");
                    Call(config, "btnSetting_Click", config, EventArgs.Empty);
                    Assert.Equal(0x51, m.TypeCode);
                    Assert.Equal(0x04, m.DataFormat & 0x04);

                    // The window follows the module: both channels now give frequencies.
                    object cnt = Get<object>(f, "i7080");
                    // The monitor re-reads the setup: channel 1 is labelled as a frequency, the
                    // gate time shows 1.0 Second, and channel 0 reads about 1000 Hz (970 to 1030).
                    Monitor(f, 200);
                    Assert.Equal("Frequency 1 (Hz)", Text(cnt, "lbCh1"));
                    Assert.Equal("1.0 Second", Text(cnt, "txtGateTime"));
                    Assert.InRange(long.Parse(Text(cnt, "txtCh0")), 970, 1030);
                }
                finally { Close(f); }
            }
        }

        [Fact]
        public void TypeCode52CountsOnChannel0AndMeasuresChannel1()
        {
            using (SimLink link = new SimLink(1, null, "02=7080B"))
            {
                // The type code is set on the simulator before the window opens, so the window
                // starts from 0x52; the 7080B ID gives the type combo three entries.
                link.Line.Modules[2].TypeCode = 0x52;
                UI_CntFreq f = Open("7080B");
                try
                {
                    Assert.Equal(3, Get<ComboBox>(f, "cboTypeCode").Items.Count);
                    object cnt = Get<object>(f, "i7080");
                    Monitor(f, 200);
                    Assert.Equal("Counter 0", Text(cnt, "lbCh0"));
                    Assert.Equal("Frequency 1 (Hz)", Text(cnt, "lbCh1"));
                    // Channel 1, measured as a frequency, reads 240 to 260.
                    Assert.InRange(long.Parse(Text(cnt, "txtCh1")), 240, 260);
                }
                finally { Close(f); }
            }
        }

        [Fact]
        public void AlarmAndDOShownFollowTheModule()
        {
            using (SimLink link = new SimLink(1, null, "02=7080"))
            {
                Simulator.Counter7080 m = (Simulator.Counter7080)link.Line.Modules[2];
                // Alarm mode 1 with limit 10 shows as Momentary and 10, with DO0 checked and DO1
                // not.
                m.AlarmMode = 1;
                m.AlarmLimit[0] = 10;
                UI_CntFreq f = Open("7080");
                try
                {
                    object alarm = Get<object>(f, "alarmConfig");
                    Monitor(f, 200);
                    Assert.Equal("Momentary", Text(alarm, "txtAlarmMode"));
                    Assert.Equal("10", Text(alarm, "txtLimit0"));
                    Assert.True(Get<CheckBox>(alarm, "ckDO0").Checked);
                    Assert.False(Get<CheckBox>(alarm, "ckDO1").Checked);

                    // Alarm off and DO 2: only bit 1 is set, so ckDO1 is checked and ckDO0 clear.
                    m.AlarmMode = 0;
                    m.DO = 2;
                    Monitor(f, 200);
                    Assert.Equal("Disabled", Text(alarm, "txtAlarmMode"));
                    Assert.False(Get<CheckBox>(alarm, "ckDO0").Checked);
                    Assert.True(Get<CheckBox>(alarm, "ckDO1").Checked);
                }
                finally { Close(f); }
            }
        }

        [Fact]
        public void FailedReadsAreShownAndReportedAndOfflineSendsNothing()
        {
            // A module that answers "?" to the counter commands, then one that does not answer.
            using (SimLink link = new SimLink(1, null, "02=7000"))
            {
                // Each config event is appended as group, title and message, one line each.
                string events = string.Empty;
                EventCenter.ConfigEventHandler h = (g, title, message) => events += g + title + message + "\n";
                EventCenter.doConfigEvent += h;
                try
                {
                    // The CIO says 7080 while address 2 holds a 7000 simulator; its "?" reply to
                    // $023 leaves txtMax0 empty and is reported as Invalid command.
                    CIO io = SimLink.Module(1, 2, "7080");
                    i7080Ctrl cnt = new i7080Ctrl(io, false);
                    cnt.LoadCntConfig();
                    Assert.Equal(string.Empty, Text(cnt, "txtMax0"));
                    Assert.StartsWith("0", events);
                    Assert.Contains("Cmd=$023", events);
                    Assert.Contains("Invalid command", events);

                    // With address 2 removed nothing answers, so the alarm panel shows "----" and
                    // a Timeout event is raised.
                    link.Line.Modules.Remove(2);
                    i7080Alarm alarm = new i7080Alarm(io, false);
                    alarm.GetAlarmStatus();
                    Assert.Equal("----", Text(alarm, "txtAlarmMode"));
                    Assert.Contains("Timeout", events);

                    events = string.Empty;
                    // true as the second argument makes the controls offline: loading, reading and
                    // the alarm status raise no events and leave txtCh0 empty.
                    i7080Ctrl offline = new i7080Ctrl(io, true);
                    offline.LoadCntConfig();
                    offline.ReadCnt();
                    alarm = new i7080Alarm(io, true);
                    alarm.GetAlarmStatus();
                    Assert.Equal(string.Empty, events + Text(offline, "txtCh0"));
                    cnt.Release();
                    alarm.Release();
                    offline.Release();
                }
                finally { EventCenter.doConfigEvent -= h; }
            }
        }
    }
}
