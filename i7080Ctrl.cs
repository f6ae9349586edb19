/*
 * Displays a module's two channel values and its counter configuration, all read through the CIO
 * handle given to the constructor. The typeCode field, set by UpdateTT, decides through
 * IsFrequency whether each channel is labelled and logged as a counter or a frequency.
 * LoadCntConfig reads the input mode and each counter's maximum and preset values, while ReadCnt
 * is meant to be polled for the channel values. The gate time comes from bit 2 of gIO.FF, and both
 * UpdateTT and LoadCntConfig redraw it. The offline and released flags gate the device reads, and
 * Release sets the released flag before disposing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// The I-7080's two channels, each a counter or a frequency as the type code sets it, and the
    /// counter configuration (gate time, input mode, maximum and preset values).
    /// </summary>
    public class i7080Ctrl : UserControl
    {
        private System.Windows.Forms.GroupBox gbValue;
        private System.Windows.Forms.Label lbCh0;
        private System.Windows.Forms.TextBox txtCh0;
        private System.Windows.Forms.Label lbCh1;
        private System.Windows.Forms.TextBox txtCh1;
        private System.Windows.Forms.GroupBox gbConfig;
        private System.Windows.Forms.Label lbGateTime;
        private System.Windows.Forms.TextBox txtGateTime;
        private System.Windows.Forms.Label lbInputMode;
        private System.Windows.Forms.TextBox txtInputMode;
        private System.Windows.Forms.Label lbMax0;
        private System.Windows.Forms.TextBox txtMax0;
        private System.Windows.Forms.Label lbMax1;
        private System.Windows.Forms.TextBox txtMax1;
        private System.Windows.Forms.Label lbPreset0;
        private System.Windows.Forms.TextBox txtPreset0;
        private System.Windows.Forms.Label lbPreset1;
        private System.Windows.Forms.TextBox txtPreset1;
        private System.ComponentModel.IContainer components = null;
        private CIO gIO;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary> 
        /// Releases the resources in use.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.gbValue = new System.Windows.Forms.GroupBox();
            this.lbCh0 = new System.Windows.Forms.Label();
            this.txtCh0 = new System.Windows.Forms.TextBox();
            this.lbCh1 = new System.Windows.Forms.Label();
            this.txtCh1 = new System.Windows.Forms.TextBox();
            this.gbConfig = new System.Windows.Forms.GroupBox();
            this.lbGateTime = new System.Windows.Forms.Label();
            this.txtGateTime = new System.Windows.Forms.TextBox();
            this.lbInputMode = new System.Windows.Forms.Label();
            this.txtInputMode = new System.Windows.Forms.TextBox();
            this.lbMax0 = new System.Windows.Forms.Label();
            this.txtMax0 = new System.Windows.Forms.TextBox();
            this.lbMax1 = new System.Windows.Forms.Label();
            this.txtMax1 = new System.Windows.Forms.TextBox();
            this.lbPreset0 = new System.Windows.Forms.Label();
            this.txtPreset0 = new System.Windows.Forms.TextBox();
            this.lbPreset1 = new System.Windows.Forms.Label();
            this.txtPreset1 = new System.Windows.Forms.TextBox();
            this.gbValue.SuspendLayout();
            this.gbConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbValue
            // 
            this.gbValue.Controls.Add(this.lbCh0);
            this.gbValue.Controls.Add(this.txtCh0);
            this.gbValue.Controls.Add(this.lbCh1);
            this.gbValue.Controls.Add(this.txtCh1);
            this.gbValue.Location = new System.Drawing.Point(8, 8);
            this.gbValue.Name = "gbValue";
            this.gbValue.Size = new System.Drawing.Size(310, 100);
            this.gbValue.Text = "Counter/Frequency Value";
            // 
            // lbCh0
            // 
            this.lbCh0.Location = new System.Drawing.Point(12, 30);
            this.lbCh0.Name = "lbCh0";
            this.lbCh0.Size = new System.Drawing.Size(140, 20);
            this.lbCh0.Text = "Counter 0";
            // 
            // txtCh0
            // 
            this.txtCh0.Location = new System.Drawing.Point(160, 27);
            this.txtCh0.Name = "txtCh0";
            this.txtCh0.ReadOnly = true;
            this.txtCh0.Size = new System.Drawing.Size(135, 23);
            this.txtCh0.TabIndex = 1;
            this.txtCh0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbCh1
            // 
            this.lbCh1.Location = new System.Drawing.Point(12, 64);
            this.lbCh1.Name = "lbCh1";
            this.lbCh1.Size = new System.Drawing.Size(140, 20);
            this.lbCh1.Text = "Counter 1";
            // 
            // txtCh1
            // 
            this.txtCh1.Location = new System.Drawing.Point(160, 61);
            this.txtCh1.Name = "txtCh1";
            this.txtCh1.ReadOnly = true;
            this.txtCh1.Size = new System.Drawing.Size(135, 23);
            this.txtCh1.TabIndex = 2;
            this.txtCh1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbConfig
            // 
            this.gbConfig.Controls.Add(this.lbGateTime);
            this.gbConfig.Controls.Add(this.txtGateTime);
            this.gbConfig.Controls.Add(this.lbInputMode);
            this.gbConfig.Controls.Add(this.txtInputMode);
            this.gbConfig.Controls.Add(this.lbMax0);
            this.gbConfig.Controls.Add(this.txtMax0);
            this.gbConfig.Controls.Add(this.lbMax1);
            this.gbConfig.Controls.Add(this.txtMax1);
            this.gbConfig.Controls.Add(this.lbPreset0);
            this.gbConfig.Controls.Add(this.txtPreset0);
            this.gbConfig.Controls.Add(this.lbPreset1);
            this.gbConfig.Controls.Add(this.txtPreset1);
            this.gbConfig.Location = new System.Drawing.Point(330, 8);
            this.gbConfig.Name = "gbConfig";
            this.gbConfig.Size = new System.Drawing.Size(320, 230);
            this.gbConfig.Text = "Counter Configuration";
            // 
            // lbGateTime
            // 
            this.lbGateTime.Location = new System.Drawing.Point(12, 30);
            this.lbGateTime.Name = "lbGateTime";
            this.lbGateTime.Size = new System.Drawing.Size(150, 20);
            this.lbGateTime.Text = "Freq. Gate Time";
            // 
            // txtGateTime
            // 
            this.txtGateTime.Location = new System.Drawing.Point(170, 27);
            this.txtGateTime.Name = "txtGateTime";
            this.txtGateTime.ReadOnly = true;
            this.txtGateTime.Size = new System.Drawing.Size(135, 23);
            this.txtGateTime.TabIndex = 3;
            // 
            // lbInputMode
            // 
            this.lbInputMode.Location = new System.Drawing.Point(12, 62);
            this.lbInputMode.Name = "lbInputMode";
            this.lbInputMode.Size = new System.Drawing.Size(150, 20);
            this.lbInputMode.Text = "Input Mode";
            // 
            // txtInputMode
            // 
            this.txtInputMode.Location = new System.Drawing.Point(170, 59);
            this.txtInputMode.Name = "txtInputMode";
            this.txtInputMode.ReadOnly = true;
            this.txtInputMode.Size = new System.Drawing.Size(135, 23);
            this.txtInputMode.TabIndex = 4;
            // 
            // lbMax0
            // 
            this.lbMax0.Location = new System.Drawing.Point(12, 94);
            this.lbMax0.Name = "lbMax0";
            this.lbMax0.Size = new System.Drawing.Size(150, 20);
            this.lbMax0.Text = "Max. Value Counter 0";
            // 
            // txtMax0
            // 
            this.txtMax0.Location = new System.Drawing.Point(170, 91);
            this.txtMax0.Name = "txtMax0";
            this.txtMax0.ReadOnly = true;
            this.txtMax0.Size = new System.Drawing.Size(135, 23);
            this.txtMax0.TabIndex = 5;
            this.txtMax0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbMax1
            // 
            this.lbMax1.Location = new System.Drawing.Point(12, 126);
            this.lbMax1.Name = "lbMax1";
            this.lbMax1.Size = new System.Drawing.Size(150, 20);
            this.lbMax1.Text = "Max. Value Counter 1";
            // 
            // txtMax1
            // 
            this.txtMax1.Location = new System.Drawing.Point(170, 123);
            this.txtMax1.Name = "txtMax1";
            this.txtMax1.ReadOnly = true;
            this.txtMax1.Size = new System.Drawing.Size(135, 23);
            this.txtMax1.TabIndex = 6;
            this.txtMax1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbPreset0
            // 
            this.lbPreset0.Location = new System.Drawing.Point(12, 158);
            this.lbPreset0.Name = "lbPreset0";
            this.lbPreset0.Size = new System.Drawing.Size(150, 20);
            this.lbPreset0.Text = "Preset Value Counter 0";
            // 
            // txtPreset0
            // 
            this.txtPreset0.Location = new System.Drawing.Point(170, 155);
            this.txtPreset0.Name = "txtPreset0";
            this.txtPreset0.ReadOnly = true;
            this.txtPreset0.Size = new System.Drawing.Size(135, 23);
            this.txtPreset0.TabIndex = 7;
            this.txtPreset0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbPreset1
            // 
            this.lbPreset1.Location = new System.Drawing.Point(12, 190);
            this.lbPreset1.Name = "lbPreset1";
            this.lbPreset1.Size = new System.Drawing.Size(150, 20);
            this.lbPreset1.Text = "Preset Value Counter 1";
            // 
            // txtPreset1
            // 
            this.txtPreset1.Location = new System.Drawing.Point(170, 187);
            this.txtPreset1.Name = "txtPreset1";
            this.txtPreset1.ReadOnly = true;
            this.txtPreset1.Size = new System.Drawing.Size(135, 23);
            this.txtPreset1.TabIndex = 8;
            this.txtPreset1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // i7080Ctrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbValue);
            this.Controls.Add(this.gbConfig);
            this.Name = "i7080Ctrl";
            this.Size = new System.Drawing.Size(660, 283);
            this.gbValue.ResumeLayout(false);
            this.gbValue.PerformLayout();
            this.gbConfig.ResumeLayout(false);
            this.gbConfig.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private bool OffLineFlag = false;
        private bool released = false;
        /// <summary>
        /// Starts at 0x50, which IsFrequency treats as counting on both channels; this matches the
        /// designer labels until UpdateTT sets the real code.
        /// </summary>
        private byte typeCode = 0x50;
        private Label[] lbCh;
        private TextBox[] txtCh;
        /// <summary>
        /// Indexed by the mode that GetInputMode_7080 returns; any other value is shown as its
        /// number.
        /// </summary>
        private static readonly string[] inputModeStr = { "Isolated", "Non-isolated (TTL)" };

        public i7080Ctrl(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName myAssemblyName = myAssembly.GetName();
            assemName = myAssemblyName.Name;
            assemVer = myAssemblyName.Version.ToString();

            InitializeComponent();
            // Built after InitializeComponent, because these fields are still null before it runs;
            // the arrays let the channel loops reach each label and box by number.
            lbCh = new Label[] { lbCh0, lbCh1 };
            txtCh = new TextBox[] { txtCh0, txtCh1 };
            gIO = io;
            OffLineFlag = ifOffline;
        }

        /// <summary>
        /// Whether a channel gives a frequency: both with type code 0x51, channel 1 with 0x52
        /// (channel 0 then counts).
        /// </summary>
        private bool IsFrequency(int channel)
        {
            // Any type code other than 0x51 or 0x52 counts on both channels.
            return typeCode == 0x51 || (typeCode == 0x52 && channel == 1);
        }

        /// <summary>
        /// Names each channel as a counter or a frequency for the module's type code and shows the
        /// gate time that bit 2 of the data format sets. Values read before the change are
        /// cleared.
        /// </summary>
        public void UpdateTT(byte typeCode)
        {
            if (released) return;
            // Values are cleared only when the code changes, so a count is not left under a
            // frequency label; repeating the same code keeps them.
            if (this.typeCode != typeCode)
            {
                txtCh0.Text = string.Empty;
                txtCh1.Text = string.Empty;
            }
            // Stored before the loop because IsFrequency reads the field, not this parameter.
            this.typeCode = typeCode;
            for (int i = 0; i < 2; i++)
            {
                // For example, 0x52 gives "Counter 0" and "Frequency 1 (Hz)".
                lbCh[i].Text = IsFrequency(i) ? "Frequency " + i + " (Hz)" : "Counter " + i;
            }
            // Runs even offline, unlike the device reads, since it only reads gIO.FF.
            ShowGateTime();
        }

        /// <summary>
        /// The gate time of a frequency read, from bit 2 of the data format that GetConfig read.
        /// </summary>
        private void ShowGateTime()
        {
            // Only bit 2 counts: FF 0x04 or 0x07 shows "1.0 Second", while 0x00 or 0x03 shows "0.1
            // Second".
            txtGateTime.Text = (gIO.FF & 0x04) != 0 ? "1.0 Second" : "0.1 Second";
        }

        /// <summary>
        /// Shows the counter configuration: the gate time and what it reads, the input mode and
        /// the maximum and preset value of each counter.
        /// Offline it sends nothing.
        /// </summary>
        public void LoadCntConfig()
        {
            if (OffLineFlag || released) return;
            short status = 0;
            short mode = 0;
            // Reused for every maximum and preset read; a failed read leaves its box unchanged, so
            // the value left from an earlier read is not written to it.
            uint value = 0;
            TextBox[] txtMax = { txtMax0, txtMax1 };
            TextBox[] txtPreset = { txtPreset0, txtPreset1 };

            // Shown again here so the box follows gIO.FF at load time as well as on a type change.
            ShowGateTime();
            CmdDebug cmd = new CmdDebug("GetInputMode");
            status = CFProtocol.GetInputMode_7080(gIO, ref cmd, ref mode);
            if (status == 0)
                txtInputMode.Text = mode >= 0 && mode < inputModeStr.Length ? inputModeStr[mode] : mode.ToString();

            for (short i = 0; i < 2; i++)
            {
                cmd = new CmdDebug("GetMaxCounter");
                status = CFProtocol.GetMaxCounter_CF(gIO, ref cmd, i, ref value);
                if (status == 0) txtMax[i].Text = value.ToString();

                cmd = new CmdDebug("GetPresetCounter");
                status = CFProtocol.GetPresetCounterValue_CF(gIO, ref cmd, i, ref value);
                if (status == 0) txtPreset[i].Text = value.ToString();
            }
        }

        /// <summary>
        /// Reads the count or frequency of both channels, once each monitor cycle. A failed read
        /// shows "----". Offline it sends nothing.
        /// </summary>
        public void ReadCnt()
        {
            if (OffLineFlag || released) return;
            for (short i = 0; i < 2; i++)
            {
                uint value = 0;
                // Only the debug label differs; the same ReadCounter_7080 call reads counts and
                // frequencies alike.
                CmdDebug cmd = new CmdDebug(IsFrequency(i) ? "ReadFrequency" : "ReadCounter");
                short status = CFProtocol.ReadCounter_7080(gIO, ref cmd, i, ref value);
                // A failure marks only that channel with "----"; the other channel is still read.
                if (status == 0)
                {
                    txtCh[i].Text = value.ToString();
                }
                else
                    txtCh[i].Text = "----";
            }
        }

        /// <summary>
        /// Stops the reads and disposes the control.
        /// </summary>
        public void Release()
        {
            // Set before disposing so that a later UpdateTT, LoadCntConfig or ReadCnt returns at
            // its guard rather than writing to disposed controls.
            released = true;
            base.Dispose();
        }
    }
}
