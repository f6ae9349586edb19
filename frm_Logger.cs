/*
 * Runs a repeated command test against one chosen module. Start copies the form's settings into
 * the ptn struct and enables a fast timer. Each tick sends the command only once the chosen
 * interval has passed, classifies the result and updates the counters. Records are buffered in
 * records and appended to the log file every saveInterval commands. StopLog writes the last of
 * them and ends the run, whether it is called from the Stop button, from closing the form or after
 * the final loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NLDP.PROTOCOL;
using PlatForm;

namespace LANNOTRA
{
    /// <summary>
    /// Sends one command to a module in a loop, compares each reply with the expected one, counts
    /// timeouts and errors and saves the results in a Log file (log_report/). The modules to pick
    /// from are those the program has reached, or those that io.ini lists.
    /// </summary>
    public class frm_Logger : System.Windows.Forms.Form
    {
        private const string FileHead = "No,Time,Command,Reply,Result";

        /// <summary>
        /// The running loop. LogPattern is a struct, so it is only ever changed in this field.
        /// </summary>
        private LogPattern ptn;
        /// <summary>
        /// Kept in the same order as the cmbModule items, so the combo box's SelectedIndex picks
        /// the CIO.
        /// </summary>
        private List<CIO> modules = new List<CIO>();
        // Records waiting to be saved at the next save interval.
        private List<string> records = new List<string>();

        private System.Windows.Forms.GroupBox grpCommand;
        private System.Windows.Forms.Label lbModule;
        private System.Windows.Forms.ComboBox cmbModule;
        private System.Windows.Forms.Label lbCmd;
        private System.Windows.Forms.TextBox txtCmd;
        private System.Windows.Forms.Label lbLoop;
        private System.Windows.Forms.NumericUpDown numLoop;
        private System.Windows.Forms.Label lbInterval;
        private System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.CheckBox ckCompare;
        private System.Windows.Forms.TextBox txtCompare;
        private System.Windows.Forms.GroupBox grpLog;
        private System.Windows.Forms.CheckBox ckDefaultName;
        private System.Windows.Forms.Label lbFileName;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lbSaveMode;
        private System.Windows.Forms.ComboBox cmbSaveMode;
        private System.Windows.Forms.Label lbSaveInterval;
        private System.Windows.Forms.NumericUpDown numSaveInterval;
        private System.Windows.Forms.Label lbSaveUnit;
        private System.Windows.Forms.Label lbSent;
        private System.Windows.Forms.TextBox txtSent;
        private System.Windows.Forms.Label lbTimeout;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label lbError;
        private System.Windows.Forms.TextBox txtError;
        private System.Windows.Forms.Label lbLastError;
        private System.Windows.Forms.TextBox txtLastError;
        private System.Windows.Forms.ListBox lstReply;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frm_Logger()
        {
            InitializeComponent();
            // The combo box must exist before it is filled, so InitializeComponent has to run
            // first.
            LoadModules();
        }

        /// <summary>
        /// Lists the modules of every interface. LoadSearchIOInfo fills the interfaces from io.ini
        /// only when the program has none yet.
        /// </summary>
        private void LoadModules()
        {
            try
            {
                Document.LoadSearchIOInfo();
                foreach (ClientInterface ci in IOAPI.InterfaceContainer)
                {
                    foreach (CIO io in ci)
                    {
                        modules.Add(io);
                        // An item reads, for example, "Slot 2 [01] ID" or "COM3 [1F] ID", with the
                        // address as two hex digits.
                        cmbModule.Items.Add((io.slotLocate >= 0 ? "Slot " + io.slotLocate : "COM" + io.usePort)
                            + " [" + String.Format("{0:X2}", io.netAddress) + "] " + io.module.ID);
                    }
                }
                // Selecting the first module means Start works without a pick; with an empty list,
                // Start refuses because SelectedIndex stays -1.
                if (modules.Count > 0) cmbModule.SelectedIndex = 0;
                else statusBar.Text = "No module found: start the program with a module or load io.ini";
            }
            catch (Exception ex)
            {
                statusBar.Text = "Load io.ini failed ==>" + ex.Message;
            }
        }

        private void ckDefaultName_CheckedChanged(object sender, System.EventArgs e)
        {
            // With the default name on, the box stays disabled and is filled in by Start.
            txtFileName.Enabled = !ckDefaultName.Checked;
        }

        /// <summary>
        /// Takes the settings into a new LogPattern (counters at zero) and starts the timer.
        /// </summary>
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            if (cmbModule.SelectedIndex < 0 || txtCmd.Text.Trim() == string.Empty)
            {
                statusBar.Text = "Choose a module and enter a command";
                return;
            }
            if (!ckDefaultName.Checked && txtFileName.Text.Trim() == string.Empty)
            {
                statusBar.Text = "Enter a file name";
                return;
            }

            // A fresh struct resets the timeout count, the error count and errType to 0 for every
            // run.
            ptn = new LogPattern();
            ptn.io = modules[cmbModule.SelectedIndex];
            // The command text is kept as the name: cmd and rec receive what was sent and received.
            ptn.cmdPtn = new CmdDebug(txtCmd.Text.Trim());
            ptn.sendLoopCnt = (uint)numLoop.Value;
            // A tick is 100 ns, so the default 1000 ms gives 10,000,000 ticks; 0 ms sends on every
            // timer tick.
            ptn.timespan = (long)numInterval.Value * TimeSpan.TicksPerMillisecond;
            ptn.preTicks = 0;
            ptn.compareMode = ckCompare.Checked;
            ptn.comparedStr = txtCompare.Text.Trim();
            ptn.saveMode = (short)cmbSaveMode.SelectedIndex;
            ptn.saveInterval = (short)numSaveInterval.Value;
            ptn.ifDefaultName = ckDefaultName.Checked;
            ptn.fileStamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // With the default name on, the name is "Logger_", then the start time as
            // yyyyMMdd_HHmmss, then ".csv", so each run gets its own file.
            if (ptn.ifDefaultName) txtFileName.Text = "Logger_" + ptn.fileStamp + ".csv";
            ptn.fileName = txtFileName.Text.Trim();
            ptn.useLog = new Log(Document.logPath, ptn.fileName);

            // Slot modules pass their slot to Platform.ChangeToSlot before the first command; COM
            // modules have slotLocate -1 and skip it.
            if (ptn.io.slotLocate >= 0) Platform.ChangeToSlot((byte)ptn.io.slotLocate);
            records.Clear();
            lstReply.Items.Clear();
            ShowCounts();
            // Disabling both groups during a run keeps numLoop fixed, which the sent count in
            // SendCmd and ShowCounts relies on.
            SetRunning(true);
            statusBar.Text = "Logging to " + Document.logPath + ptn.fileName;
            // The timer polls every 10 ms, so the real gap between commands is the chosen interval
            // rounded up to the timer's pace.
            timer1.Enabled = true;
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            StopLog();
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frm_Logger_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            StopLog();
        }

        /// <summary>
        /// Sends the command once the interval has passed since the last one, and stops after the
        /// last loop.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // preTicks starts at 0, so the first tick sends at once.
            if (DateTime.Now.Ticks - ptn.preTicks < ptn.timespan) return;
            ptn.preTicks = DateTime.Now.Ticks;
            try
            {
                SendCmd();
                // Once the last loop is done, sendLoopCnt reaches 0 and the run ends through
                // StopLog, which saves the remaining records.
                if (ptn.sendLoopCnt == 0) StopLog();
            }
            catch (Exception ex)
            {
                // An exception ends the run here rather than through StopLog, and the status bar
                // shows the message.
                timer1.Enabled = false;
                SetRunning(false);
                statusBar.Text = "Logger stopped ==>" + ex.Message;
            }
        }

        /// <summary>
        /// One loop: sends the command, counts a timeout (no reply) or an error (any other failure,
        /// a "?" reply, or a reply that differs from the compared one), keeps the record as the
        /// save mode says and saves the kept records every saveInterval commands.
        /// </summary>
        private void SendCmd()
        {
            string response = string.Empty;
            short status = 0, recTime = 0;
            IOAPI.doDCONCmd(ptn.io, ptn.cmdPtn, ref status, ptn.cmdPtn.cmdName, ref response, ref recTime);
            // The count is lowered before the record is built so that "sent" below already
            // includes this command.
            ptn.sendLoopCnt--;

            ptn.errType = status;
            // The order matters: a timeout is counted apart from other failures, and "?" or a
            // compare mismatch is checked only on a successful exchange. For example, comparing
            // with "!01ABC" against the reply "!01ABD" counts one error as InvalidReply.
            if (status == IOAPI.Timeout) ptn.timeoutCnt++;
            else if (status != IOAPI.NoError) ptn.errorCnt++;
            else if (response.StartsWith("?"))
            {
                ptn.errType = IOAPI.InvalidCommand;
                ptn.errorCnt++;
            }
            else if (ptn.compareMode && response != ptn.comparedStr)
            {
                ptn.errType = IOAPI.InvalidReply;
                ptn.errorCnt++;
            }

            // With a loop count of 100, the first command leaves sendLoopCnt at 99, so sent is 1.
            uint sent = (uint)numLoop.Value - ptn.sendLoopCnt;
            // The result is quoted: a text such as "Timeout, no reply" holds a comma.
            string record = sent + "," + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "," + ptn.cmdPtn.cmd + ","
                + ptn.cmdPtn.rec + ",\"" + (ptn.errType == IOAPI.NoError ? "OK" : Var.ErrorCodeStr[ptn.errType]) + "\"";
            // Save mode 0 keeps every command, 1 only those that failed.
            if (ptn.saveMode == 0 || ptn.errType != IOAPI.NoError) records.Add(record);
            // With a save interval of 10, the file is written after commands 10, 20, 30 and so on;
            // StopLog writes whatever is left over.
            if (sent % (uint)ptn.saveInterval == 0) SaveRecords();

            lstReply.Items.Add(record);
            // Scrolls the list so the newest record is visible.
            lstReply.TopIndex = lstReply.Items.Count - 1;
            ShowCounts();
        }

        /// <summary>
        /// Appends the kept records to the Log file (the header goes only into a new file).
        /// </summary>
        private void SaveRecords()
        {
            // Every save appends and then empties the buffer, so no record is written twice.
            ptn.useLog.OpenAppend(FileHead);
            ptn.useLog.Append(records);
            records.Clear();
        }

        /// <summary>
        /// Stops the timer and saves what the last interval kept.
        /// </summary>
        private void StopLog()
        {
            // The guard makes a second call do nothing: closing the form after Stop or after the
            // last loop saves nothing again, and closing before any run never touches the empty
            // ptn.
            if (!timer1.Enabled) return;
            timer1.Enabled = false;
            SaveRecords();
            SetRunning(false);
            statusBar.Text = "Saved in " + Document.logPath + ptn.fileName;
        }

        private void SetRunning(bool run)
        {
            // Only one of Start and Stop is usable at a time.
            btnStart.Enabled = !run;
            btnStop.Enabled = run;
            grpCommand.Enabled = !run;
            grpLog.Enabled = !run;
        }

        private void ShowCounts()
        {
            // Shows the number sent over the loop count, for example "0 / 100" right after Start.
            txtSent.Text = ((uint)numLoop.Value - ptn.sendLoopCnt) + " / " + numLoop.Value;
            txtTimeout.Text = ptn.timeoutCnt.ToString();
            txtError.Text = ptn.errorCnt.ToString();
            // errType is the last command's code, so it shows "No error" after a good command even
            // if earlier ones failed.
            txtLastError.Text = Var.ErrorCodeStr[ptn.errType];
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCommand = new System.Windows.Forms.GroupBox();
            this.lbModule = new System.Windows.Forms.Label();
            this.cmbModule = new System.Windows.Forms.ComboBox();
            this.lbCmd = new System.Windows.Forms.Label();
            this.txtCmd = new System.Windows.Forms.TextBox();
            this.lbLoop = new System.Windows.Forms.Label();
            this.numLoop = new System.Windows.Forms.NumericUpDown();
            this.lbInterval = new System.Windows.Forms.Label();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.ckCompare = new System.Windows.Forms.CheckBox();
            this.txtCompare = new System.Windows.Forms.TextBox();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this.ckDefaultName = new System.Windows.Forms.CheckBox();
            this.lbFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.lbSaveMode = new System.Windows.Forms.Label();
            this.cmbSaveMode = new System.Windows.Forms.ComboBox();
            this.lbSaveInterval = new System.Windows.Forms.Label();
            this.numSaveInterval = new System.Windows.Forms.NumericUpDown();
            this.lbSaveUnit = new System.Windows.Forms.Label();
            this.lbSent = new System.Windows.Forms.Label();
            this.txtSent = new System.Windows.Forms.TextBox();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.lbError = new System.Windows.Forms.Label();
            this.txtError = new System.Windows.Forms.TextBox();
            this.lbLastError = new System.Windows.Forms.Label();
            this.txtLastError = new System.Windows.Forms.TextBox();
            this.lstReply = new System.Windows.Forms.ListBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grpCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLoop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            this.grpLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSaveInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCommand
            // 
            this.grpCommand.Controls.Add(this.lbModule);
            this.grpCommand.Controls.Add(this.cmbModule);
            this.grpCommand.Controls.Add(this.lbCmd);
            this.grpCommand.Controls.Add(this.txtCmd);
            this.grpCommand.Controls.Add(this.lbLoop);
            this.grpCommand.Controls.Add(this.numLoop);
            this.grpCommand.Controls.Add(this.lbInterval);
            this.grpCommand.Controls.Add(this.numInterval);
            this.grpCommand.Controls.Add(this.ckCompare);
            this.grpCommand.Controls.Add(this.txtCompare);
            this.grpCommand.Location = new System.Drawing.Point(8, 8);
            this.grpCommand.Name = "grpCommand";
            this.grpCommand.Size = new System.Drawing.Size(300, 180);
            this.grpCommand.TabIndex = 0;
            this.grpCommand.TabStop = false;
            this.grpCommand.Text = "Command";
            // 
            // lbModule
            // 
            this.lbModule.Location = new System.Drawing.Point(10, 24);
            this.lbModule.Name = "lbModule";
            this.lbModule.Size = new System.Drawing.Size(90, 20);
            this.lbModule.Text = "Module";
            // 
            // cmbModule
            // 
            this.cmbModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModule.Location = new System.Drawing.Point(110, 21);
            this.cmbModule.Name = "cmbModule";
            this.cmbModule.Size = new System.Drawing.Size(180, 21);
            this.cmbModule.TabIndex = 1;
            // 
            // lbCmd
            // 
            this.lbCmd.Location = new System.Drawing.Point(10, 56);
            this.lbCmd.Name = "lbCmd";
            this.lbCmd.Size = new System.Drawing.Size(90, 20);
            this.lbCmd.Text = "Command";
            // 
            // txtCmd
            // 
            this.txtCmd.Location = new System.Drawing.Point(110, 53);
            this.txtCmd.Name = "txtCmd";
            this.txtCmd.Size = new System.Drawing.Size(180, 20);
            this.txtCmd.TabIndex = 2;
            this.txtCmd.Text = "$01M";
            // 
            // lbLoop
            // 
            this.lbLoop.Location = new System.Drawing.Point(10, 88);
            this.lbLoop.Name = "lbLoop";
            this.lbLoop.Size = new System.Drawing.Size(90, 20);
            this.lbLoop.Text = "Loop count";
            // 
            // numLoop
            // 
            this.numLoop.Location = new System.Drawing.Point(110, 85);
            this.numLoop.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.numLoop.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numLoop.Name = "numLoop";
            this.numLoop.Size = new System.Drawing.Size(100, 20);
            this.numLoop.TabIndex = 3;
            this.numLoop.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lbInterval
            // 
            this.lbInterval.Location = new System.Drawing.Point(10, 120);
            this.lbInterval.Name = "lbInterval";
            this.lbInterval.Size = new System.Drawing.Size(90, 20);
            this.lbInterval.Text = "Interval (ms)";
            // 
            // numInterval
            // 
            this.numInterval.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numInterval.Location = new System.Drawing.Point(110, 117);
            this.numInterval.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(100, 20);
            this.numInterval.TabIndex = 4;
            this.numInterval.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // ckCompare
            // 
            this.ckCompare.Location = new System.Drawing.Point(10, 150);
            this.ckCompare.Name = "ckCompare";
            this.ckCompare.Size = new System.Drawing.Size(95, 20);
            this.ckCompare.TabIndex = 5;
            this.ckCompare.Text = "Compare";
            // 
            // txtCompare
            // 
            this.txtCompare.Location = new System.Drawing.Point(110, 149);
            this.txtCompare.Name = "txtCompare";
            this.txtCompare.Size = new System.Drawing.Size(180, 20);
            this.txtCompare.TabIndex = 6;
            // 
            // grpLog
            // 
            this.grpLog.Controls.Add(this.ckDefaultName);
            this.grpLog.Controls.Add(this.lbFileName);
            this.grpLog.Controls.Add(this.txtFileName);
            this.grpLog.Controls.Add(this.lbSaveMode);
            this.grpLog.Controls.Add(this.cmbSaveMode);
            this.grpLog.Controls.Add(this.lbSaveInterval);
            this.grpLog.Controls.Add(this.numSaveInterval);
            this.grpLog.Controls.Add(this.lbSaveUnit);
            this.grpLog.Location = new System.Drawing.Point(316, 8);
            this.grpLog.Name = "grpLog";
            this.grpLog.Size = new System.Drawing.Size(300, 180);
            this.grpLog.TabIndex = 7;
            this.grpLog.TabStop = false;
            this.grpLog.Text = "Log File";
            // 
            // ckDefaultName
            // 
            this.ckDefaultName.Checked = true;
            this.ckDefaultName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckDefaultName.Location = new System.Drawing.Point(10, 22);
            this.ckDefaultName.Name = "ckDefaultName";
            this.ckDefaultName.Size = new System.Drawing.Size(200, 20);
            this.ckDefaultName.TabIndex = 8;
            this.ckDefaultName.Text = "Default file name";
            this.ckDefaultName.CheckedChanged += new System.EventHandler(this.ckDefaultName_CheckedChanged);
            // 
            // lbFileName
            // 
            this.lbFileName.Location = new System.Drawing.Point(10, 56);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(90, 20);
            this.lbFileName.Text = "File name";
            // 
            // txtFileName
            // 
            this.txtFileName.Enabled = false;
            this.txtFileName.Location = new System.Drawing.Point(110, 53);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(180, 20);
            this.txtFileName.TabIndex = 9;
            // 
            // lbSaveMode
            // 
            this.lbSaveMode.Location = new System.Drawing.Point(10, 88);
            this.lbSaveMode.Name = "lbSaveMode";
            this.lbSaveMode.Size = new System.Drawing.Size(90, 20);
            this.lbSaveMode.Text = "Save";
            // 
            // cmbSaveMode
            // 
            this.cmbSaveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaveMode.Items.AddRange(new object[] { "All commands", "Errors only" });
            this.cmbSaveMode.Location = new System.Drawing.Point(110, 85);
            this.cmbSaveMode.Name = "cmbSaveMode";
            this.cmbSaveMode.Size = new System.Drawing.Size(180, 21);
            this.cmbSaveMode.TabIndex = 10;
            this.cmbSaveMode.SelectedIndex = 0;
            // 
            // lbSaveInterval
            // 
            this.lbSaveInterval.Location = new System.Drawing.Point(10, 120);
            this.lbSaveInterval.Name = "lbSaveInterval";
            this.lbSaveInterval.Size = new System.Drawing.Size(90, 20);
            this.lbSaveInterval.Text = "Save every";
            // 
            // numSaveInterval
            // 
            this.numSaveInterval.Location = new System.Drawing.Point(110, 117);
            this.numSaveInterval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numSaveInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSaveInterval.Name = "numSaveInterval";
            this.numSaveInterval.Size = new System.Drawing.Size(100, 20);
            this.numSaveInterval.TabIndex = 11;
            this.numSaveInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // lbSaveUnit
            // 
            this.lbSaveUnit.Location = new System.Drawing.Point(216, 120);
            this.lbSaveUnit.Name = "lbSaveUnit";
            this.lbSaveUnit.Size = new System.Drawing.Size(74, 20);
            this.lbSaveUnit.Text = "commands";
            // 
            // lbSent
            // 
            this.lbSent.Location = new System.Drawing.Point(8, 200);
            this.lbSent.Name = "lbSent";
            this.lbSent.Size = new System.Drawing.Size(45, 20);
            this.lbSent.Text = "Sent";
            // 
            // txtSent
            // 
            this.txtSent.Location = new System.Drawing.Point(55, 197);
            this.txtSent.Name = "txtSent";
            this.txtSent.ReadOnly = true;
            this.txtSent.Size = new System.Drawing.Size(110, 20);
            this.txtSent.TabIndex = 12;
            // 
            // lbTimeout
            // 
            this.lbTimeout.Location = new System.Drawing.Point(175, 200);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(55, 20);
            this.lbTimeout.Text = "Timeout";
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(230, 197);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.ReadOnly = true;
            this.txtTimeout.Size = new System.Drawing.Size(60, 20);
            this.txtTimeout.TabIndex = 13;
            // 
            // lbError
            // 
            this.lbError.Location = new System.Drawing.Point(300, 200);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(40, 20);
            this.lbError.Text = "Error";
            // 
            // txtError
            // 
            this.txtError.Location = new System.Drawing.Point(340, 197);
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.Size = new System.Drawing.Size(60, 20);
            this.txtError.TabIndex = 14;
            // 
            // lbLastError
            // 
            this.lbLastError.Location = new System.Drawing.Point(410, 200);
            this.lbLastError.Name = "lbLastError";
            this.lbLastError.Size = new System.Drawing.Size(40, 20);
            this.lbLastError.Text = "Last";
            // 
            // txtLastError
            // 
            this.txtLastError.Location = new System.Drawing.Point(450, 197);
            this.txtLastError.Name = "txtLastError";
            this.txtLastError.ReadOnly = true;
            this.txtLastError.Size = new System.Drawing.Size(166, 20);
            this.txtLastError.TabIndex = 15;
            // 
            // lstReply
            // 
            this.lstReply.HorizontalScrollbar = true;
            this.lstReply.Location = new System.Drawing.Point(8, 228);
            this.lstReply.Name = "lstReply";
            this.lstReply.Size = new System.Drawing.Size(608, 160);
            this.lstReply.TabIndex = 16;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(316, 398);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(90, 28);
            this.btnStart.TabIndex = 17;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(421, 398);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(90, 28);
            this.btnStop.TabIndex = 18;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(526, 398);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 28);
            this.btnExit.TabIndex = 19;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 436);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(624, 22);
            this.statusBar.TabIndex = 20;
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frm_Logger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(624, 458);
            this.Controls.Add(this.grpCommand);
            this.Controls.Add(this.grpLog);
            this.Controls.Add(this.lbSent);
            this.Controls.Add(this.txtSent);
            this.Controls.Add(this.lbTimeout);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.lbLastError);
            this.Controls.Add(this.txtLastError);
            this.Controls.Add(this.lstReply);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.statusBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Logger";
            this.Text = "Logger";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_Logger_Closing);
            this.grpCommand.ResumeLayout(false);
            this.grpCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLoop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSaveInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
