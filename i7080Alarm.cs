/*
 * Displays a module's alarm mode, the alarm limit of each counter and the two digital outputs the
 * alarm drives, all read through the CIO handle given to the constructor. UpdateTT relabels the
 * limits for the type code and reads both limits. GetAlarmStatus is meant to be polled to refresh
 * the mode and the output boxes. The offline flag and the released flag gate these reads, and
 * Release sets the released flag before disposing, so later calls return at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    /// <summary>
    /// The I-7080's alarm: its mode, the limit of each counter and the state of the two DO that
    /// the alarm drives.
    /// </summary>
    public class i7080Alarm : UserControl
    {
        private System.Windows.Forms.GroupBox gbAlarm;
        private System.Windows.Forms.Label lbAlarmMode;
        private System.Windows.Forms.TextBox txtAlarmMode;
        private System.Windows.Forms.Label lbLimit0;
        private System.Windows.Forms.TextBox txtLimit0;
        private System.Windows.Forms.Label lbLimit1;
        private System.Windows.Forms.TextBox txtLimit1;
        private System.Windows.Forms.GroupBox gbDO;
        private System.Windows.Forms.CheckBox ckDO0;
        private System.Windows.Forms.CheckBox ckDO1;
        private System.ComponentModel.IContainer components = null;
        private CIO gIO;
        /// <summary>
        /// Set in the constructor to the name and version of the assembly that holds this control.
        /// </summary>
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
            this.gbAlarm = new System.Windows.Forms.GroupBox();
            this.lbAlarmMode = new System.Windows.Forms.Label();
            this.txtAlarmMode = new System.Windows.Forms.TextBox();
            this.lbLimit0 = new System.Windows.Forms.Label();
            this.txtLimit0 = new System.Windows.Forms.TextBox();
            this.lbLimit1 = new System.Windows.Forms.Label();
            this.txtLimit1 = new System.Windows.Forms.TextBox();
            this.gbDO = new System.Windows.Forms.GroupBox();
            this.ckDO0 = new System.Windows.Forms.CheckBox();
            this.ckDO1 = new System.Windows.Forms.CheckBox();
            this.gbAlarm.SuspendLayout();
            this.gbDO.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAlarm
            // 
            this.gbAlarm.Controls.Add(this.lbAlarmMode);
            this.gbAlarm.Controls.Add(this.txtAlarmMode);
            this.gbAlarm.Controls.Add(this.lbLimit0);
            this.gbAlarm.Controls.Add(this.txtLimit0);
            this.gbAlarm.Controls.Add(this.lbLimit1);
            this.gbAlarm.Controls.Add(this.txtLimit1);
            this.gbAlarm.Location = new System.Drawing.Point(8, 8);
            this.gbAlarm.Name = "gbAlarm";
            this.gbAlarm.Size = new System.Drawing.Size(360, 135);
            this.gbAlarm.Text = "Alarm";
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new System.Drawing.Point(12, 30);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new System.Drawing.Size(190, 20);
            this.lbAlarmMode.Text = "Alarm Mode";
            // 
            // txtAlarmMode
            // 
            this.txtAlarmMode.Location = new System.Drawing.Point(210, 27);
            this.txtAlarmMode.Name = "txtAlarmMode";
            this.txtAlarmMode.ReadOnly = true;
            this.txtAlarmMode.Size = new System.Drawing.Size(135, 23);
            this.txtAlarmMode.TabIndex = 1;
            // 
            // lbLimit0
            // 
            this.lbLimit0.Location = new System.Drawing.Point(12, 62);
            this.lbLimit0.Name = "lbLimit0";
            this.lbLimit0.Size = new System.Drawing.Size(190, 20);
            this.lbLimit0.Text = "Alarm Limit Counter 0";
            // 
            // txtLimit0
            // 
            this.txtLimit0.Location = new System.Drawing.Point(210, 59);
            this.txtLimit0.Name = "txtLimit0";
            this.txtLimit0.ReadOnly = true;
            this.txtLimit0.Size = new System.Drawing.Size(135, 23);
            this.txtLimit0.TabIndex = 2;
            this.txtLimit0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbLimit1
            // 
            this.lbLimit1.Location = new System.Drawing.Point(12, 94);
            this.lbLimit1.Name = "lbLimit1";
            this.lbLimit1.Size = new System.Drawing.Size(190, 20);
            this.lbLimit1.Text = "Alarm Limit Counter 1";
            // 
            // txtLimit1
            // 
            this.txtLimit1.Location = new System.Drawing.Point(210, 91);
            this.txtLimit1.Name = "txtLimit1";
            this.txtLimit1.ReadOnly = true;
            this.txtLimit1.Size = new System.Drawing.Size(135, 23);
            this.txtLimit1.TabIndex = 3;
            this.txtLimit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbDO
            // 
            this.gbDO.Controls.Add(this.ckDO0);
            this.gbDO.Controls.Add(this.ckDO1);
            this.gbDO.Location = new System.Drawing.Point(380, 8);
            this.gbDO.Name = "gbDO";
            this.gbDO.Size = new System.Drawing.Size(200, 135);
            this.gbDO.Text = "Digital Output";
            // 
            // ckDO0
            // 
            this.ckDO0.AutoCheck = false;
            this.ckDO0.Location = new System.Drawing.Point(16, 30);
            this.ckDO0.Name = "ckDO0";
            this.ckDO0.Size = new System.Drawing.Size(160, 20);
            this.ckDO0.TabIndex = 4;
            this.ckDO0.Text = "DO0";
            // 
            // ckDO1
            // 
            this.ckDO1.AutoCheck = false;
            this.ckDO1.Location = new System.Drawing.Point(16, 62);
            this.ckDO1.Name = "ckDO1";
            this.ckDO1.Size = new System.Drawing.Size(160, 20);
            this.ckDO1.TabIndex = 5;
            this.ckDO1.Text = "DO1";
            // 
            // i7080Alarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbAlarm);
            this.Controls.Add(this.gbDO);
            this.Name = "i7080Alarm";
            this.Size = new System.Drawing.Size(660, 283);
            this.gbAlarm.ResumeLayout(false);
            this.gbAlarm.PerformLayout();
            this.gbDO.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private bool OffLineFlag = false;
        private bool released = false;
        /// <summary>
        /// Indexed by the mode that GetAlarmStatus_7080 returns; a mode outside 0 to 2 is shown as
        /// its number instead.
        /// </summary>
        private static readonly string[] alarmModeStr = { "Disabled", "Momentary", "Latched" };

        public i7080Alarm(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName myAssemblyName = myAssembly.GetName();
            assemName = myAssemblyName.Name;
            assemVer = myAssemblyName.Version.ToString();

            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;
        }

        /// <summary>
        /// Names each limit for what its channel gives under the type code (a count or a
        /// frequency, as in i7080Ctrl) and reads both limits. Offline it sends nothing.
        /// </summary>
        public void UpdateTT(byte typeCode)
        {
            if (released) return;
            lbLimit0.Text = typeCode == 0x51 ? "Alarm Limit Frequency 0 (Hz)" : "Alarm Limit Counter 0";
            lbLimit1.Text = typeCode == 0x51 || typeCode == 0x52 ? "Alarm Limit Frequency 1 (Hz)" : "Alarm Limit Counter 1";
            // The labels change even offline, so they follow the type code without a device.
            if (OffLineFlag) return;

            TextBox[] txtLimit = { txtLimit0, txtLimit1 };
            for (short i = 0; i < 2; i++)
            {
                uint limit = 0;
                CmdDebug cmd = new CmdDebug("GetAlarmLimit");
                short status = DIOProtocol.GetAlarmLimit_7080(gIO, ref cmd, i, ref limit);
                // A failed read leaves the box's earlier text, unlike GetAlarmStatus, which shows
                // "----".
                if (status == 0) txtLimit[i].Text = limit.ToString();
            }
        }

        /// <summary>
        /// Reads the alarm mode and the DO, once each monitor cycle. Offline it sends nothing.
        /// </summary>
        public void GetAlarmStatus()
        {
            if (OffLineFlag || released) return;
            short mode = 0;
            uint doValue = 0;
            CmdDebug cmd = new CmdDebug("GetAlarmStatus");
            short status = DIOProtocol.GetAlarmStatus_7080(gIO, ref cmd, ref mode, ref doValue);
            // On failure only the mode box shows "----"; the output boxes keep their last state.
            if (status == 0)
            {
                // For example, mode 2 shows "Latched" and mode 5 shows "5"; the bounds check keeps
                // a negative or large mode from indexing past the array.
                txtAlarmMode.Text = mode >= 0 && mode < alarmModeStr.Length ? alarmModeStr[mode] : mode.ToString();
                // Bit 0 drives DO0 and bit 1 drives DO1, so doValue 3 checks both boxes and 2
                // checks only DO1; higher bits are ignored. AutoCheck is off, so only this code
                // changes the boxes.
                ckDO0.Checked = (doValue & 0x01) != 0;
                ckDO1.Checked = (doValue & 0x02) != 0;
            }
            else
                txtAlarmMode.Text = "----";
        }

        /// <summary>
        /// Stops the reads and disposes the control.
        /// </summary>
        public void Release()
        {
            // Set before disposing so that a later UpdateTT or GetAlarmStatus returns at its guard
            // instead of writing to disposed controls.
            released = true;
            base.Dispose();
        }
    }
}
