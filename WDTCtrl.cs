/*
 * A WinForms user control for a module's watchdog timer. It lets the user set the timeout, in
 * tenths of a second, and the enable flag, reset the watchdog, and mirror a "Send Host OK"
 * checkbox into a public flag. Online, each action goes through a DIOProtocol call on the CIO
 * passed to the constructor. Offline, no device calls are made, and the constructor loads timeout
 * and enable from the slot's stored configuration instead. The fields wdtTimeout and wdtEnable are
 * shared state: the constructor and the Set WDT handler write them, and WDTStatus reads and clears
 * wdtEnable.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using NLDP.COMMON.Structure;
using NLDP.PROTOCOL;

namespace LANNOTRA
{
    public class WDTCtrl : UserControl
    {
        private System.Windows.Forms.Label lbWDTSec;
        private System.Windows.Forms.Button btnResetWDT;
        private System.Windows.Forms.CheckBox ckHostOK;
        private System.Windows.Forms.CheckBox ckWDTEnable;
        private System.Windows.Forms.TextBox txtWDTTime;
        private System.Windows.Forms.Label lbWDT;
        private System.Windows.Forms.Button btnSetWDT;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Timeout in tenths of a second; 255 means 25.5 s, the top of the range shown on the
        /// label.
        /// </summary>
        private short wdtTimeout = 255;
        /// <summary>
        /// 1 when the watchdog is enabled, 0 otherwise.
        /// </summary>
        private short wdtEnable = 0;
        private CIO gIO;
        /// <summary>
        /// Follows the "Send Host OK" checkbox; this control only writes it.
        /// </summary>
        public bool needBroadcast = false;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        /// <summary> 
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// 此為 Designer 支援所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbWDTSec = new System.Windows.Forms.Label();
            this.btnResetWDT = new System.Windows.Forms.Button();
            this.ckHostOK = new System.Windows.Forms.CheckBox();
            this.ckWDTEnable = new System.Windows.Forms.CheckBox();
            this.txtWDTTime = new System.Windows.Forms.TextBox();
            this.lbWDT = new System.Windows.Forms.Label();
            this.btnSetWDT = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbWDTSec
            // 
            this.lbWDTSec.Location = new System.Drawing.Point(298, 59);
            this.lbWDTSec.Name = "lbWDTSec";
            this.lbWDTSec.Size = new System.Drawing.Size(108, 20);
            this.lbWDTSec.Text = "(0.1 ~ 25.5 sec)";
            // 
            // btnResetWDT
            // 
            this.btnResetWDT.Location = new System.Drawing.Point(92, 168);
            this.btnResetWDT.Name = "btnResetWDT";
            this.btnResetWDT.Size = new System.Drawing.Size(97, 23);
            this.btnResetWDT.TabIndex = 145;
            this.btnResetWDT.Text = "Reset WDT";
            this.btnResetWDT.Click += new System.EventHandler(this.btnResetWDT_Click);
            // 
            // ckHostOK
            // 
            this.ckHostOK.Location = new System.Drawing.Point(92, 130);
            this.ckHostOK.Name = "ckHostOK";
            this.ckHostOK.Size = new System.Drawing.Size(119, 18);
            this.ckHostOK.TabIndex = 144;
            this.ckHostOK.Text = "Send Host OK";
            this.ckHostOK.CheckStateChanged += new System.EventHandler(this.ckHostOK_CheckStateChanged);
            // 
            // ckWDTEnable
            // 
            this.ckWDTEnable.Location = new System.Drawing.Point(92, 94);
            this.ckWDTEnable.Name = "ckWDTEnable";
            this.ckWDTEnable.Size = new System.Drawing.Size(111, 16);
            this.ckWDTEnable.TabIndex = 143;
            this.ckWDTEnable.Text = "Enable WDT";
            // 
            // txtWDTTime
            // 
            this.txtWDTTime.Location = new System.Drawing.Point(207, 59);
            this.txtWDTTime.Name = "txtWDTTime";
            this.txtWDTTime.Size = new System.Drawing.Size(74, 23);
            this.txtWDTTime.TabIndex = 142;
            this.txtWDTTime.Text = "0";
            // 
            // lbWDT
            // 
            this.lbWDT.Location = new System.Drawing.Point(98, 59);
            this.lbWDT.Name = "lbWDT";
            this.lbWDT.Size = new System.Drawing.Size(103, 20);
            this.lbWDT.Text = "WDT Timeout";
            // 
            // btnSetWDT
            // 
            this.btnSetWDT.Location = new System.Drawing.Point(207, 94);
            this.btnSetWDT.Name = "btnSetWDT";
            this.btnSetWDT.Size = new System.Drawing.Size(74, 20);
            this.btnSetWDT.TabIndex = 141;
            this.btnSetWDT.Text = "Set WDT";
            this.btnSetWDT.Click += new System.EventHandler(this.btnSetWDT_Click);
            // 
            // WDTCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbWDTSec);
            this.Controls.Add(this.btnResetWDT);
            this.Controls.Add(this.ckHostOK);
            this.Controls.Add(this.ckWDTEnable);
            this.Controls.Add(this.txtWDTTime);
            this.Controls.Add(this.lbWDT);
            this.Controls.Add(this.btnSetWDT);
            this.Name = "WDTCtrl";
            this.Size = new System.Drawing.Size(467, 283);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set once by the constructor; when true, every handler and public method skips its
        /// DIOProtocol call.
        /// </summary>
        private bool OffLineFlag = false;
        private AutoConfigStruct offlineConfig = new AutoConfigStruct();
        /// <summary>
        /// Assembly name and version are read first, and the layout is built before gIO is stored.
        /// In offline mode, gIO's slotLocate and module are read here.
        /// </summary>
        public WDTCtrl(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName myAssemblyName = myAssembly.GetName();
            assemName = myAssemblyName.Name;
            assemVer = myAssemblyName.Version.ToString();

            InitializeComponent();
            gIO = io;
            OffLineFlag = ifOffline;

            if (ifOffline)
            {
                // The stored configuration is used only when it belongs to this slot's module and
                // holds command 57; otherwise the defaults of 255 and disabled apply.
                if (Document.configArr[gIO.slotLocate] != null && Document.configArr[gIO.slotLocate].ConfigID == gIO.module.ID
                    && Document.configArr[gIO.slotLocate].ConfigCmd.Count > 57)
                {
                    offlineConfig = Document.configArr[gIO.slotLocate];
                    // Offline values come from command 57 in the stored configuration, ~AA3EVV
                    // stored as "7E3EVV..": the enable digit E, then the timeout VV, in hex.
                    wdtEnable = System.Convert.ToInt16(offlineConfig.ConfigCmd[57].Substring(3, 1), 16);
                    // For example, a stored "7E31FF" gives enable 1 and timeout 0xFF = 255.
                    wdtTimeout = System.Convert.ToInt16(offlineConfig.ConfigCmd[57].Substring(4, 2), 16);
                }
                else
                {
                    wdtTimeout = 255;
                    wdtEnable = 0;
                }
            }
        }
        private void btnSetWDT_Click(object sender, System.EventArgs e)
        {
            short status = 0;
            // The watchdog is reset first; a timeout that is not a number from 0 to 25.5 s is
            // then not sent.
            CmdDebug resetCmd = new CmdDebug("ResetWDT");
            if (!OffLineFlag)
                status = DIOProtocol.ResetWDT(gIO, ref resetCmd);

            // Typed seconds become tenths of a second, e.g. "2.5" gives 25 and "25.5" gives 255.
            float seconds;
            // When the text is rejected, the reset above has still been sent and the stored fields
            // keep their old values.
            if (!float.TryParse(txtWDTTime.Text, out seconds) || seconds < 0 || seconds > 25.5f) return;
            // The cast truncates, so "0.05" becomes 0.
            wdtTimeout = (short)(seconds * 10);
            // The fields are updated even offline, so a later WDTStatus sees the new enable value.
            if (ckWDTEnable.Checked)
                wdtEnable = 1;
            else
                wdtEnable = 0;

            CmdDebug cmd = new CmdDebug("SetWDTTimeoutStatus");
            if (!OffLineFlag)
            {
                status = DIOProtocol.SetWDTTimer(gIO, ref cmd, wdtTimeout, wdtEnable);
            }
        }
        /// <summary>
        /// Reads timeout and enable from the device and shows them. The textbox and checkbox change
        /// only when the call returns status 0.
        /// </summary>
        public void GetWDTConfig()
        {
            short status = 0;
            bool[] enableFlag = { false, true };
            short timeout = 0;
            short enable = 0;
            string tmp = string.Empty;
            CmdDebug cmd = new CmdDebug("GetWDTConfig");

            if (!OffLineFlag)
            {
                status = DIOProtocol.GetWDTTimer(gIO, ref cmd, ref timeout, ref enable);
                if (status == 0)
                {
                    // The value is in tenths, so 255 is shown as "25.5".
                    txtWDTTime.Text = string.Format("{0:0.0}", (timeout / 10.0));
                    // An enable of 0 selects false and 1 selects true.
                    ckWDTEnable.Checked = enableFlag[enable];
                }
            }
        }
        /// <summary>
        /// Asks the device whether the host watchdog has expired, and returns that result. Offline,
        /// it always returns false.
        /// </summary>
        public bool WDTStatus()
        {
            short status = 0;
            bool timeoutStatus = false;
            string tmp = string.Empty;
            CmdDebug cmd = new CmdDebug("GetWDTStatus");

            if (!OffLineFlag)
            {
                status = DIOProtocol.GetWDTStatus(gIO, ref cmd, ref timeoutStatus);
                if (timeoutStatus)
                {
                    // After the first timeout seen while enabled, the display is refreshed from
                    // the device. wdtEnable is then cleared, so later timeouts skip the refresh
                    // until Set WDT enables it again.
                    if (wdtEnable == 1)
                    {
                        GetWDTConfig();
                        wdtEnable = 0;
                    }
                    // The warning event is raised on every call that reports a timeout.
                    EventCenter.ConfigEvent((int)EventCenter.gradeTag.ok, "Warning", "Host WDT Timeout");
                }
            }
            return timeoutStatus;
        }
        public void HostOK()
        {
            short status = 0;
            string tmp = string.Empty;
            CmdDebug cmd = new CmdDebug("HostOK");
            if (!OffLineFlag)
            {
                // Host OK is sent only when the I/O uses protocol 0.
                if (gIO.useProtocol == 0)
                {
                    status = DIOProtocol.HostOK(gIO, ref cmd);
                }
            }
        }

        /// <summary>
        /// Resets the watchdog without sending a new timeout or enable flag.
        /// </summary>
        private void btnResetWDT_Click(object sender, System.EventArgs e)
        {
            short status = 0;
            CmdDebug cmd = new CmdDebug("ResetWDT");
            if (!OffLineFlag)
                status = DIOProtocol.ResetWDT(gIO, ref cmd);
        }

        private void ckHostOK_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (ckHostOK.Checked)
                needBroadcast = true;
            else
                needBroadcast = false;
        }
    }
}
