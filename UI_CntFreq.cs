/*
 * Hosts a Windows Forms dialog that configures and monitors a counter/frequency module, started
 * through a plugin entry point. CounterFreq.Execute builds UI_CntFreq around the module's CIO,
 * shows it modally and raises load failures through EventCenter. The form subscribes to
 * EventCenter config, exception and IO-update events when constructed and unsubscribes when
 * closing. For IDs containing "7080" or "87082" it docks configuration, counter, alarm and
 * watchdog controls into its tabs. On first activation it runs a polling loop on the UI thread
 * that keeps message handling alive through Application.DoEvents until runFlag is cleared by Exit,
 * closing or a remind event.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

using Utility;

namespace LANNOTRA
{
    public class CounterFreq : IPlugin
    {
        /// =====IPlugin start
        public void Execute(CIO io, bool ifOffline)
        {            
            try
            {
                UI_CntFreq frm = new UI_CntFreq(io, ifOffline);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    frm.Text = io.module.ID + "====[" + io.module.Firmware + "]";                    
                }
                // ShowDialog does not dispose the form when it closes, so it is disposed here once
                // the dialog has returned.
                frm.Dispose();

            }
            catch (Exception e)
            {
                // Any failure while building or showing the dialog ends up here, with the module
                // ID put in front of the title.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
        }

        /// =====IPlugin finished
    }

    public class UI_CntFreq : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabCF;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Label lbCntMode;
        private System.Windows.Forms.ComboBox cboTypeCode;
        private System.Windows.Forms.TabPage tbCF;
        private System.Windows.Forms.TabPage tabDO;
        private System.Windows.Forms.TabPage tabWDT;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;

        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.StatusBar statusBar;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboGateTime;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.PictureBox picFreq;
        private System.Windows.Forms.Label lbFreqDisable;

        /// <summary>
        /// wdt and ioConfig are created for every module; i7080 and alarmConfig are created only
        /// when the ID test in the constructor matches and stay null otherwise, while the load,
        /// closing, monitor and IO-update paths use them without a check.
        /// </summary>
        private WDTCtrl wdt;
        private ConfigCtrl ioConfig;
        private i7080Ctrl i7080;
        private i7080Alarm alarmConfig;


        /// <summary>
        /// 清除任何使用中的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose; during finalization
            // they must not be touched.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_CntFreq));
            this.tabCF = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.cboGateTime = new System.Windows.Forms.ComboBox();
            this.lbCntMode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.tbCF = new System.Windows.Forms.TabPage();
            this.tabDO = new System.Windows.Forms.TabPage();
            this.tabWDT = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.picFreq = new System.Windows.Forms.PictureBox();
            this.lbFreqDisable = new System.Windows.Forms.Label();
            this.tabCF.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCF
            // 
            this.tabCF.Controls.Add(this.tbConfiguration);
            this.tabCF.Controls.Add(this.tbCF);
            this.tabCF.Controls.Add(this.tabDO);
            this.tabCF.Controls.Add(this.tabWDT);
            this.tabCF.Controls.Add(this.tbEvent);
            this.tabCF.Controls.Add(this.tbAbout);
            this.tabCF.Location = new System.Drawing.Point(3, 3);
            this.tabCF.Name = "tabCF";
            this.tabCF.SelectedIndex = 0;
            this.tabCF.Size = new System.Drawing.Size(671, 316);
            this.tabCF.TabIndex = 126;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbFreqDisable);
            this.tbConfiguration.Controls.Add(this.picFreq);
            this.tbConfiguration.Controls.Add(this.label1);
            this.tbConfiguration.Controls.Add(this.cboGateTime);
            this.tbConfiguration.Controls.Add(this.lbCntMode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(663, 287);
            this.tbConfiguration.Text = "Configuration";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.Text = "Freq. GateTime";
            // 
            // cboGateTime
            // 
            this.cboGateTime.Location = new System.Drawing.Point(119, 164);
            this.cboGateTime.Name = "cboGateTime";
            this.cboGateTime.Size = new System.Drawing.Size(124, 23);
            this.cboGateTime.TabIndex = 116;
            this.cboGateTime.SelectedIndexChanged += new System.EventHandler(this.cboGateTime_SelectedIndexChanged);
            // 
            // lbCntMode
            // 
            this.lbCntMode.Location = new System.Drawing.Point(10, 148);
            this.lbCntMode.Name = "lbCntMode";
            this.lbCntMode.Size = new System.Drawing.Size(90, 16);
            this.lbCntMode.Text = "Mode Select";
            // 
            // cboTypeCode
            // 
            this.cboTypeCode.Location = new System.Drawing.Point(119, 139);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 78;
            this.cboTypeCode.SelectedIndexChanged += new System.EventHandler(this.cboTypeCode_SelectedIndexChanged);
            // 
            // tbCF
            // 
            this.tbCF.Location = new System.Drawing.Point(4, 25);
            this.tbCF.Name = "tbCF";
            this.tbCF.Size = new System.Drawing.Size(663, 287);
            this.tbCF.Text = "Counter/Frequency";
            // 
            // tabDO
            // 
            this.tabDO.Location = new System.Drawing.Point(4, 25);
            this.tabDO.Name = "tabDO";
            this.tabDO.Size = new System.Drawing.Size(663, 287);
            this.tabDO.Text = "DO/Alarm/LED";
            // 
            // tabWDT
            // 
            this.tabWDT.Location = new System.Drawing.Point(4, 25);
            this.tabWDT.Name = "tabWDT";
            this.tabWDT.Size = new System.Drawing.Size(663, 287);
            this.tabWDT.Text = "Host WDT";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(663, 287);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(350, 237);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 122;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 234);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 121;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(657, 226);
            this.lstEvent.TabIndex = 120;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(221, 234);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 119;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(663, 287);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(486, 242);
            this.lstAbout.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 325);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 24);
            this.btnExit.TabIndex = 127;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 369);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(678, 24);
            // 
            // picFreq
            // 
            this.picFreq.Image = ((System.Drawing.Image)(resources.GetObject("picFreq.Image")));
            this.picFreq.Location = new System.Drawing.Point(249, 20);
            this.picFreq.Name = "picFreq";
            this.picFreq.Size = new System.Drawing.Size(411, 220);
            this.picFreq.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lbFreqDisable
            // 
            this.lbFreqDisable.Location = new System.Drawing.Point(249, 0);
            this.lbFreqDisable.Name = "lbFreqDisable";
            this.lbFreqDisable.Size = new System.Drawing.Size(411, 16);
            this.lbFreqDisable.Text = "Frequency Mode Disabled Items ";
            // 
            // UI_CntFreq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(678, 393);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabCF);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UI_CntFreq";
            this.Text = "UI_CntFreq";
            this.Load += new System.EventHandler(this.UI_CntFreq_Load);
            this.Activated += new System.EventHandler(this.UI_CntFreq_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_CntFreq_Closing);
            this.tabCF.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Dispose
        // 必需的设计器变量。
        private System.ComponentModel.IContainer components = null;


        #endregion

        #region Init module members
        /// <summary>
        /// The CIO of this window's module; each IO update replaces it.
        /// </summary>
        CIO gIO;
        #endregion        
        #region My Constants
        /// <summary>
        /// Filled from the executing assembly in the constructor and listed on the About tab by
        /// LoadVer.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        #endregion
        #region My Variables
        /// <summary>
        /// Set on the first Activated so that later activations do not enter RunMonitor again, and
        /// cleared on closing.
        /// </summary>
        bool frmActivated = false;
        /// <summary>
        /// Gates IO updates, exception boxes and combo write-back; Load clears it and Activated
        /// sets it, so values loaded during Load are not written back to the module.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// Loop condition of RunMonitor; clearing it lets the loop end on its next check.
        /// </summary>
        bool runFlag = false;
        //========
        bool OfflineFlag = false;
        #endregion
        #region Constructor
        public UI_CntFreq(CIO io,bool ifOffline)
        {
            // Get assembly info
            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyName asmName = asm.GetName();
            assemName = asmName.Name;
            assemVer = asmName.Version.ToString();

            // gIO must be set before ConfigID runs, because the ID and Firmware properties read
            // gIO.module.
            gIO = io;

            wdt = new WDTCtrl(io, ifOffline);
            ioConfig = new ConfigCtrl(io, ifOffline);
            activated = false;
            frmActivated = false; ;
            // InitializeComponent must come before ConfigID, which adds controls to the tab pages
            // and items to the combo boxes it creates.
            InitializeComponent();

            // EventCenter handlers are attached before the try, so they stay attached even if the
            // setup below fails; they are removed only in UI_CntFreq_Closing.
            EventCenter.doConfigEvent +=new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.doUpdateIOEvent += new EventCenter.UpdatedIOHandler(OnUpdateIO);

            try
            {
                OfflineFlag = ifOffline;
                // This is a substring test, so any ID that contains either text matches.
                if (gIO.module.ID.IndexOf("7080") >= 0 || gIO.module.ID.IndexOf("87082") >= 0)
                {
                    i7080 = new i7080Ctrl(io, ifOffline);
                    alarmConfig = new i7080Alarm(io, ifOffline);
                }

                ConfigID();

                ioConfig.LoadUI();                
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Init UI failed ");
            }
        }
        void ConfigID()
        {
            try
            {
                if (gIO.module.ID.IndexOf("7080") >= 0 || gIO.module.ID.IndexOf("87082") >= 0)
                {
                    // Page indexes follow the order used in InitializeComponent: Configuration,
                    // Counter/Frequency, DO/Alarm/LED, Host WDT.
                    tabCF.TabPages[0].Controls.Add(ioConfig);                   
                    tabCF.TabPages[1].Controls.Add(i7080);
                    tabCF.TabPages[2].Controls.Add(alarmConfig);
                    tabCF.TabPages[3].Controls.Add(wdt);

                    // An item's index equals bit 2 of FF: FF = 0x04 gives (0x04 & 0x4) >> 2 = 1,
                    // which selects "1.0 Second".
                    cboGateTime.Items.Add("0.1 Second");
                    cboGateTime.Items.Add("1.0 Second");

                    // Items start at type code 0x50, so index = TT - 0x50; TT 0x51 gives index 1,
                    // and the third item (0x52) exists only when the ID contains "B".
                    cboTypeCode.Items.Add("[" + Utility.Utility.Hex(0x50, 2) + "] " + Var.gsRangeCode[0x50]);
                    cboTypeCode.Items.Add("[" + Utility.Utility.Hex(0x51, 2) + "] " + Var.gsRangeCode[0x51]);
                    if (ID.IndexOf("B") >= 0) cboTypeCode.Items.Add("[" + Utility.Utility.Hex(0x52, 2) + "] " + Var.gsRangeCode[0x52]);

                    // Firmware is compared as an integer: 0xA203 enables parity but not delay
                    // time, while 0xA204 and above enable both.
                    if (this.Firmware < 0xA204) ioConfig.SupportDelayTime = false;
                    else ioConfig.SupportDelayTime = true;

                    if (this.Firmware < 0xA203) ioConfig.SupportParity = false;
                    else ioConfig.SupportParity = true;

                    wdt.GetWDTConfig();
                }
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "ConfigID failed ");
            }
        }

        #endregion
        /// <summary>
        /// Shown only while activated, with exceptionSource as the box text and msg as its caption.
        /// </summary>
        void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                System.Windows.Forms.MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Ignored until the first activation. pg and ok go to the status bar and are logged only
        /// when ckLogOption is checked; error, checkCOM and initCheck are always logged and shown
        /// in a message box; other grades only pump messages.
        /// </summary>
        void OnConfigEvent(int grade, string title, string message)
        {
            if (frmActivated)
            {
                switch (grade)
                {
                    case (int)EventCenter.gradeTag.pg:
                    case (int)EventCenter.gradeTag.ok:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case (int)EventCenter.gradeTag.error:
                        System.Windows.Forms.MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case (int)EventCenter.gradeTag.remind:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.communicationConfigInfo, message);
                        // runFlag is cleared before Close so that RunMonitor, still running
                        // further up the stack, exits once control returns to it.
                        runFlag = false;
                        this.Close();
                        break;
                    case (int)EventCenter.gradeTag.checkCOM:
                        lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case (int)EventCenter.gradeTag.initCheck:
                        System.Windows.Forms.MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                // Processes pending window messages so the status bar and list repaint before the
                // event source continues.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        /// <summary>
        /// Replaces gIO and mirrors FF bit 2 and TT into the combo boxes. Setting SelectedIndex
        /// raises SelectedIndexChanged only when the index actually changes, and while activated
        /// that handler writes the value back through ioConfig. A TT below 0x50 or past the last
        /// item throws; the empty catch then skips the rest of the update without notice.
        /// </summary>
        void OnUpdateIO(CIO io)
        {
            try
            {
                if (activated)
                {
                    gIO = io;
                    cboGateTime.SelectedIndex = (gIO.FF & 0x4) >> 2;
                    cboTypeCode.SelectedIndex = gIO.TT - 0x50;
                    i7080.UpdateTT((byte)gIO.TT);
                    alarmConfig.UpdateTT((byte)gIO.TT);

                    // Only type code 0x51 shows the disabled-items label and picture; every other
                    // code hides them.
                    if(gIO.TT == 0x51) // 8F Freq not support
                    {
                        lbFreqDisable.Visible = true;
                        picFreq.Visible = true;
                    }
                    else
                    {
                        lbFreqDisable.Visible = false;
                        picFreq.Visible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Adds six lines: one for each docked control, one for this form's assembly and one for
        /// the protocol version taken from ioConfig.
        /// </summary>
        void LoadVer()
        {
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(i7080.assemName + ".dll Version :" + i7080.assemVer);
            lstAbout.Items.Add(alarmConfig.assemName + ".dll Version :" + alarmConfig.assemVer);
            lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }

        /// <summary>
        /// Both flags are cleared before Close so the polling loop stops and no handler writes
        /// while the form shuts down.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            activated = false;
            this.Close();
        }
        private void UI_CntFreq_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps the combo handlers from writing back while the SelectedIndex values below
                // are loaded.
                activated = false;

                LoadVer();
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);

                // The offline path reads only the stored configuration and watchdog settings; the
                // online path also loads the counter configuration and syncs the combos and
                // picture from gIO.
                if (OfflineFlag)
                {
                    ioConfig.GetConfig();
                    wdt.GetWDTConfig();
                }
                else
                {
                    ioConfig.GetConfig();
                    i7080.LoadCntConfig();
                    cboGateTime.SelectedIndex = (gIO.FF & 0x4) >> 2;
                    cboTypeCode.SelectedIndex = gIO.TT - 0x50;

                    i7080.UpdateTT((byte)gIO.TT);
                    alarmConfig.UpdateTT((byte)gIO.TT);

                    if (gIO.TT == 0x51) // 8F Freq not support
                    {
                        lbFreqDisable.Visible = true;
                        picFreq.Visible = true;
                    }
                    else
                    {
                        lbFreqDisable.Visible = false;
                        picFreq.Visible = false;
                    }
                    Thread.Sleep(100);
                }
            }
            catch (Exception e0)
            {
                EventCenter.Raise(e0.Message, "Exception at FormLoad");
            }
            // Set outside the try, so the title appears even when loading fails; Firmware is shown
            // as four hex digits, e.g. 0xA204 becomes "A204".
            this.Text = ID + "Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }

        private void UI_CntFreq_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removing new delegate instances works because delegates compare equal when target
            // and method match.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.doUpdateIOEvent -= new EventCenter.UpdatedIOHandler(OnUpdateIO);

            runFlag = false;
            activated = false;
            i7080.Release();
            alarmConfig.Release();
            // Reset so that a later Activated on a reused form would start the loop again.
            frmActivated = false;//wait for activation again
        }

        /// <summary>
        /// Activated fires every time the window gains focus, and the frmActivated guard lets only
        /// the first one start RunMonitor. That call does not return until runFlag is cleared, so
        /// this handler stays on the stack for the life of the dialog. An exception leaves
        /// frmActivated true, so polling is not restarted.
        /// </summary>
        private void UI_CntFreq_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;

                activated = true;
                try
                {
                    RunMonitor();
                }
                catch (Exception msg)
                {
                    runFlag = false;
                    EventCenter.Raise(msg.Message, "Run Monitor Error");
                }
            }
        }
        /// <summary>
        /// Each pass sends HostOK only when wdt asks for a broadcast, then reads watchdog status,
        /// counters and alarm status, sleeping 2 + 2 + 3 = 7 ms in total. DoEvents lets clicks,
        /// closing and EventCenter callbacks run between passes.
        /// </summary>
        void RunMonitor()
        {
            while (runFlag)
            {
                if (wdt.needBroadcast)
                    wdt.HostOK();
                wdt.WDTStatus();
                Thread.Sleep(2);

                i7080.ReadCnt();
                Thread.Sleep(2);

                alarmConfig.GetAlarmStatus();
                Thread.Sleep(3);                

                Application.DoEvents();
            }//end while            
        }

        private void cboTypeCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (frmActivated && activated)
            {
                // The reverse of the mapping in ConfigID: index 2 becomes type code 0x52.
                byte tt = (byte)(cboTypeCode.SelectedIndex + 0x50);
                ioConfig.TypeCode = tt;
            }
        }

        private void cboGateTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (frmActivated && activated)
            {
                byte gateTimeMode = (byte)cboGateTime.SelectedIndex;
                // Index 0 or 1 is written as FF bit 2, the inverse of (FF & 0x4) >> 2 used when
                // reading.
                ioConfig.SetFFBit(2, gateTimeMode);
            }
        }
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each entry is written through Document.TLog under the module ID in list order;
                // the list itself is left unchanged.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(gIO.module.ID, lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }
                //----------------------
        // Property provide basic feature of module
        #region Basic feature of a module

        public int Firmware
        {
            get
            {
                // The firmware value converted by ToFirmware; ConfigID compares it with 0xA203 and
                // 0xA204.
                return Utility.Utility.ToFirmware(gIO.module.Firmware);
            }
        }
        public string ID//Name
        {
            get
            {
                // Like the other properties here, it reads gIO on each call, so after an IO update
                // it reflects the new CIO.
                return gIO.module.ID;
            }
        }
        public short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }
        public short CFCh
        {
            get
            {
                return gIO.module.cfCh;
            }
        }
        public short CommunicationInterface
        {
            get
            {
                return gIO.useInterface;
            }
        }
        public short Comport
        {
            get
            {
                return gIO.usePort;
            }
        }
        public short SupportProtocol
        {
            get
            {
                return gIO.supportedProtocol;
            }
        }
        public short SlotLocate
        {
            get
            {
                return gIO.slotLocate;
            }
        }

        #endregion

    }
}
