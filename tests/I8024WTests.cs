/*
 * Tests the window frmI8024W against the pac8024W library: opening a slot's window, writing analog
 * outputs through its sliders, and saving the shown gain and offset values. xUnit builds a new
 * instance for each test, so the constructor writes slots.ini before every test. Dispose deletes
 * that file and the saved info file after every test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using pac8024WNet;
using PlatForm;
using Xunit;
using static LANNOTRA.Tests.Reflect;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// The I-8024W card window (frmI8024W) on the driver stand-in, with the card in slot 1.
    /// </summary>
    public class I8024WTests : IDisposable
    {
        readonly string slots = Path.Combine(Platform.GetAppPath(), "slots.ini");
        readonly string info = Path.Combine(Platform.GetAppPath(), "Slot1_8017HW_Info.txt");

        public I8024WTests()
        {
            // Slots 1 and 4 hold the 8024W card, and slot 3 has no entry, which the missing-card
            // test opens.
            File.WriteAllText(slots, "[SLOTS]\r\nCOUNT=8\r\nS1=8024W\r\nS2=87016\r\nS4=8024W\r\n");
        }

        public void Dispose()
        {
            // File.Delete does not throw for a missing file, so a test that never saved the info
            // file still disposes without error.
            File.Delete(slots);
            File.Delete(info);
        }

        /// <summary>
        /// The window for the slot, created as the plug-in creates it.
        /// </summary>
        static frmI8024W Open(short slot)
        {
            CIO io = new CIO();
            io.slotLocate = slot;
            io.module.ID = "8024W";
            return new frmI8024W(io);
        }

        static void Click(frmI8024W frm, string handler)
        {
            Call(frm, handler, null, EventArgs.Empty);
        }

        [Fact]
        public void InitShowsVersionsAndGainOffsetOfTheCard()
        {
            using (frmI8024W frm = Open(1))
            {
                Assert.Equal("1", Get<TextBox>(frm, "txtSlot").Text);
                Assert.Equal(pac8024W.LibVersion().ToString("X"), Get<Label>(frm, "lbVer").Text);
                Assert.Equal(pac8024W.FirmwareVersion(1).ToString("X"), Get<Label>(frm, "lbFirm").Text);
                // Each channel shows two gain/offset pairs: type 0 is read into the V labels and
                // type 1 into the C labels, as float.ToString text.
                for (short ch = 0; ch < 4; ch++)
                {
                    float gain = 0, offset = 0;
                    pac8024W.GainOffset_Info(1, ch, 0, ref gain, ref offset);
                    Assert.Equal(gain.ToString(), Get<Label>(frm, "lbGainV" + ch).Text);
                    Assert.Equal(offset.ToString(), Get<Label>(frm, "lbOffsetV" + ch).Text);
                    pac8024W.GainOffset_Info(1, ch, 1, ref gain, ref offset);
                    Assert.Equal(gain.ToString(), Get<Label>(frm, "lbGainC" + ch).Text);
                    Assert.Equal(offset.ToString(), Get<Label>(frm, "lbOffsetC" + ch).Text);
                    Assert.Equal(0, Get<ComboBox>(frm, "cboType" + ch).SelectedIndex);
                    Assert.Equal(-1000, Get<TrackBar>(frm, "tkOut" + ch).Minimum);
                }
                // The two types of channel 0 differ, so this fails if both label sets were filled
                // from one type.
                Assert.NotEqual(Get<Label>(frm, "lbGainV0").Text, Get<Label>(frm, "lbGainC0").Text);
            }
        }

        [Fact]
        public void InitOfASlotWithoutTheCardShowsItsMessage()
        {
            string message = null;
            Timer timer = new Timer { Interval = 200 };
            // A Windows Forms timer ticks on a message loop, here the one of the other window
            // opened while Open(3) runs. The tick reads and closes that window so the constructor
            // can return.
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    if (box is frmI8024W) continue;
                    message = string.Empty;
                    // The text is gathered from every private string field along the window's type
                    // chain, joined with "|", so the check does not depend on which field holds
                    // it.
                    for (Type t = box.GetType(); t != null; t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                            if (f.FieldType == typeof(string)) message += f.GetValue(box) + "|";
                    box.Close();
                    timer.Stop();
                    break;
                }
            };
            timer.Start();
            using (frmI8024W frm = Open(3))
            {
                timer.Dispose();
                Assert.Contains("ret =-1  I-8017HW is not at slot 3", message);
                Assert.Equal("3", Get<TextBox>(frm, "txtSlot").Text);
                Assert.Equal(string.Empty, Get<Label>(frm, "lbVer").Text);
                Assert.Equal("0", Get<Label>(frm, "lbGainV0").Text);
                Assert.Equal(-1, Get<ComboBox>(frm, "cboType0").SelectedIndex);
            }
        }

        [Fact]
        public void SliderWritesVoltageOrCurrentByTheType()
        {
            using (frmI8024W frm = Open(1))
            using (Open(4))    // a second card's window leaves this one on its slot
            {
                TrackBar slider = Get<TrackBar>(frm, "tkOut2");
                ComboBox type = Get<ComboBox>(frm, "cboType2");
                bool current = true;

                // 250 on the slider is written as 2.5, a voltage while the type is 0, to channel 2
                // of slot 1. LastOutput returns the value and sets current to whether it was a
                // current.
                slider.Value = 250;
                Assert.Equal(2.5f, pac8024W.LastOutput(1, 2, ref current));
                Assert.False(current);
                Assert.Equal(2.5f.ToString("0.000"), Get<Label>(frm, "lbOut2").Text);

                // The type change alone writes nothing; the next slider move writes a current.
                type.SelectedIndex = 1;
                Assert.Equal("+20 mA", Get<Label>(frm, "lbUE2").Text);
                Assert.Equal(2000, slider.Maximum);
                Assert.Equal(2.5f, pac8024W.LastOutput(1, 2, ref current));
                Assert.False(current);
                slider.Value = 1500;
                // 1500 is written as 15, now as a current, so the slider value is divided by 100
                // for both types.
                Assert.Equal(15f, pac8024W.LastOutput(1, 2, ref current));
                Assert.True(current);
                Assert.Equal(0f, pac8024W.LastOutput(1, 1, ref current));
            }
        }

        [Fact]
        public void SaveInfoWritesTheShownValues()
        {
            using (frmI8024W frm = Open(1))
            {
                // The changed label shows that the file takes the labels' text, not values read
                // again from the card.
                Get<Label>(frm, "lbOffsetC3").Text = "7.5";
                Click(frm, "btnSaveInfo_Click");
                string[] lines = File.ReadAllLines(info);
                Assert.Equal(9, lines.Length);
                Assert.Equal("Library Version =" + Get<Label>(frm, "lbVer").Text, lines[0]);
                Assert.Equal("CH: 0 Voltage Output Gain=" + Get<Label>(frm, "lbGainV0").Text + ", Offset=" + Get<Label>(frm, "lbOffsetV0").Text, lines[1]);
                Assert.Equal("CH: 3 Current Output Gain=" + Get<Label>(frm, "lbGainC3").Text + ", Offset=7.5", lines[8]);
            }
        }
    }
}
