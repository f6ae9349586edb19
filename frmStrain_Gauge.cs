/*
 * Configures and live-monitors a strain-gauge analog input module through the CIO handle gIO.
 * Modules whose ID contains "87016" get per-channel enable, type-code and bridge controls built at
 * run time; other modules get single or dual channel selection. The constructor runs ConfigID to
 * adapt the controls, Load reads device settings into them, and the first Activated event starts
 * RunMonitor, a polling loop on the UI thread that runs until runFlag is cleared. The activated
 * flag gates the selection and check-change handlers, so values set by code send no command.
 * Helpers that test OfflineFlag skip the device call and keep or return local values instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace LANNOTRA
{
    using NLDP.PROTOCOL;
    using Utility = global::Utility.Utility;

	/// <summary>
	/// All device state lives in these fields. OnUpdateIO can replace gIO, and the properties near
	/// the end read it on every access, so they always follow the current handle.
	/// </summary>
	public class frmStrain_Gauge : System.Windows.Forms.Form
	{
        
		#region Object Declaration
        /// <summary>
        /// ConfigID hosts this watchdog control on tab 5 (tbWDT). RunMonitor calls its WDTStatus,
        /// and its HostOK when needBroadcast is set, once per polling pass.
        /// </summary>
        private WDTCtrl wdt;
        /// <summary>
        /// ConfigID hosts this configuration control on tab 0. It owns the FF bit writes and the
        /// module type code, and its CProtocol value selects how readings, linear-map fields and
        /// range limits are formatted.
        /// </summary>
        private ConfigCtrl ioConfig;
        //=================87016==================
        private ComboBox[] cboChType;
        /// <summary>
        /// ConfigID allocates cboBridge, cboChType, ckCh and enableChBit only for 87016 modules, so
        /// on other modules they stay null. Any code that indexes them must sit behind an 87016 ID
        /// check.
        /// </summary>
        private ComboBox[] cboBridge;
        /// <summary>
        /// Both ConfigID branches fill this with two yellow labels. RunMonitor writes each
        /// channel's formatted reading into lbAI[ch].
        /// </summary>
        private Label[] lbAI;
        /// <summary>
        /// Each check box is named "CH0" or "CH1". OnCHStatusChanged recovers the channel from
        /// Name.Substring(2), so "CH1" gives 1.
        /// </summary>
        private CheckBox[] ckCh;
        //==========================================
		private CIO gIO;
        /// <summary>
        /// Holds one 0/1 entry per DO and is sized DOCh in ConfigID. SetPowerOnSafeValue packs
        /// entry i as bit i, and GetPowerOnSafeConfig spreads the device mask back into it.
        /// </summary>
        private byte[] powerOnBit;
        /// <summary>
        /// Has the same layout and life cycle as powerOnBit, but holds the safe-value DO pattern.
        /// </summary>
        private byte[] safeBit;
        /// <summary>
        /// Holds per-channel enable flags spread from the device channel mask. In the 87016 branch,
        /// RunMonitor reads only channels whose entry is 1.
        /// </summary>
        private byte[] enableChBit;
       
        /// <summary>
        /// ConfigID adds ioConfig to TabPages[0] and wdt to TabPages[5], which match
        /// tbConfiguration and tbWDT in the order InitializeComponent adds the pages. Reordering
        /// the tabs moves those controls.
        /// </summary>
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tbLinear;
        private System.Windows.Forms.TabPage tbAlarm;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.Label lbDataFormat;
        private System.Windows.Forms.ComboBox cboDataFormat;
        private System.Windows.Forms.Label lbFilter;
        private System.Windows.Forms.ComboBox cboInputFilter;
        private System.Windows.Forms.Label lbTypeCode;
        private System.Windows.Forms.ComboBox cboTypeCode;
        private System.Windows.Forms.RadioButton rdoCh1;
        private System.Windows.Forms.RadioButton rdoCh0;
        private System.Windows.Forms.TextBox txtSourceLow0;
        private System.Windows.Forms.TextBox txtSourceHigh0;
        private System.Windows.Forms.TextBox txtTargetLow0;
        private System.Windows.Forms.TextBox txtTargetHigh0;
        private System.Windows.Forms.Label lbTgtHigh0;
        private System.Windows.Forms.Label lbTgtLow0;
        private System.Windows.Forms.Label lbSrcHigh0;
        private System.Windows.Forms.Label lbSrcLow0;
        private System.Windows.Forms.TabPage tbExcitation;
        private System.Windows.Forms.Button btnConfigLinear;
        private System.Windows.Forms.CheckBox ckLinearMap;
        private System.Windows.Forms.Button btnAOPowerOn;
        /// <summary>
        /// btnWriteAO parses this text with Convert.ToSingle, and showExcitation rewrites it in
        /// "00.000" form after every read.
        /// </summary>
        private System.Windows.Forms.TextBox txtVO;
        private System.Windows.Forms.Label lbExcitation;
        /// <summary>
        /// ckDO2 and ckDO3 are hidden on 87016 modules. RunMonitor touches them only when the ID
        /// does not contain "87016".
        /// </summary>
        private System.Windows.Forms.CheckBox ckDO3;
        private System.Windows.Forms.CheckBox ckDO2;
        /// <summary>
        /// rdoSA, rdoPO and rdoDO choose what RunMonitor shows in the DO boxes: the live DO state,
        /// the stored power-on pattern or the stored safe pattern.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoSA;
        private System.Windows.Forms.RadioButton rdoPO;
        private System.Windows.Forms.RadioButton rdoDO;
        private System.Windows.Forms.Button btnSetSafeValue;
        private System.Windows.Forms.Button btnSetPowerOn;
        private System.Windows.Forms.Button btnClearCnt0;
        private System.Windows.Forms.Label lbAlarmMode;
        private System.Windows.Forms.Label lbLowAlarm;
        private System.Windows.Forms.Label lbHighAlarm;
        private System.Windows.Forms.Button btnClrAlarmLatch;
        private System.Windows.Forms.Button btnSetAlarm;
        private System.Windows.Forms.CheckBox ckDO1;
        private System.Windows.Forms.CheckBox ckDO0;
        private System.Windows.Forms.ComboBox cboAlarmMode;
        /// <summary>
        /// btnSetAlarm parses txtHiLimit and txtLoLimit with Convert.ToSingle. GetAlarmConfig
        /// rewrites both in "00.000" form.
        /// </summary>
        private System.Windows.Forms.TextBox txtHiLimit;
        private System.Windows.Forms.TextBox txtLoLimit;
        private System.Windows.Forms.Label lbLoDO;
        private System.Windows.Forms.Label lbHiDO;
        /// <summary>
        /// RunMonitor rewrites txtDICnt0 and txtDICnt1 on every pass with the values from ReadCnt.
        /// </summary>
        private System.Windows.Forms.TextBox txtDICnt0;
        private System.Windows.Forms.Label lbDIStatus0;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.Label lbUnit;
        /// <summary>
        /// When this is checked, OnConfigEvent also logs pg, ok and remind events in lstEvent.
        /// Error, checkCOM and initCheck events are logged either way.
        /// </summary>
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnClearCnt1;
        private System.Windows.Forms.TextBox txtDICnt1;
        private System.Windows.Forms.Label lbDIStatus1;
        private System.Windows.Forms.Label lbLinearCh1;
        private System.Windows.Forms.TextBox txtSourceLow1;
        private System.Windows.Forms.TextBox txtSourceHigh1;
        private System.Windows.Forms.TextBox txtTargetLow1;
        private System.Windows.Forms.TextBox txtTargetHigh1;
        private System.Windows.Forms.Label lbTgtHigh1;
        private System.Windows.Forms.Label lbTgtLow1;
        private System.Windows.Forms.Label lbSrcHigh1;
        private System.Windows.Forms.Label lbSrcLow1;
        private System.Windows.Forms.Label lbLinearCh0;
        private System.Windows.Forms.Label lbSampleRate;
        /// <summary>
        /// This combo serves two purposes. On 87016 modules it holds the AI sample rate. On other
        /// modules ConfigID replaces its items, and index 0 means single channel while index 1
        /// means dual channel.
        /// </summary>
        private System.Windows.Forms.ComboBox cboSampleRate;
        private System.Windows.Forms.Button btnWriteAO;
        private System.Windows.Forms.Label lbCh1;
        private System.Windows.Forms.Label lbCh0;
        /// <summary>
        /// The constructor fills assemName and assemVer from the executing assembly's name. LoadVer
        /// lists them on the About tab.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
		
        /// <summary>
        /// Set on the first Activated event so RunMonitor starts only once, and cleared on Closing.
        /// OnConfigEvent and the FF handlers also require it.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Cleared during construction and Load, and set when monitoring starts. While it is false,
        /// the change handlers return without sending commands, which keeps the SelectedIndex and
        /// Checked assignments made by code from reaching the device.
        /// </summary>
        private bool activated = false;
        //==================== Routing variables ==========
        private bool runFlag = false;
        //====================
        private bool OfflineFlag = false;
        /// <summary>
        /// Holds one entry per channel: 0 for the first bridge item (Full Bridge) and 1 for the
        /// second (Half Bridge). OnBridgeChanged packs channel 0 into bit 0 and channel 1 into bit
        /// 1.
        /// </summary>
        private byte[] bridgeBit = new byte[2];
        /// <summary>
        /// Non-87016 channel mode: 0 for a single selected channel, 2 for dual channel. Set by
        /// cboSampleRate_SelectedIndexChanged, and by GetChSelectMode when the device reads both.
        /// </summary>
        private short chMode = 0;
        /// <summary>
        /// Holds the low two bits of gIO.FF as set by Load and OnUpdateIO. ReadAI overwrites it
        /// with Engineering while enableLinearMap is true, and RunMonitor uses the Hex layout when
        /// it equals Var.DataFormat.Hex.
        /// </summary>
        private short useDataFormat = 0;
        /// <summary>
        /// Holds per-channel type codes for 87016 modules. ReadAI, the RunMonitor decimal choice
        /// and UpdateLinearMap read it, and it is the second index into rangeL and rangeH.
        /// </summary>
        private short[] useChTypeCode = new short[2];
        private bool pressed = false;
        /// <summary>
        /// Shared alarm and DO state: mode, isAlarmDO, limits, DI status and DO bits.
        /// GetAlarmDIOStatus and GetAlarmConfig fill it, and RunMonitor, WriteDO and the set
        /// buttons read it.
        /// </summary>
        private DO_AlarmMap doAlarmMap;
        /// <summary>
        /// These hold the last packed power-on and safe masks. Offline, GetPowerOnSafeConfig
        /// returns them instead of querying the device.
        /// </summary>
        private ushort powerONValue = 0;
        private ushort safeValue = 0;
        /// <summary>
        /// GetLinearConfig sets this from the device's linear mode status. While it is true, every
        /// ReadAI call forces useDataFormat to Engineering.
        /// </summary>
        private bool enableLinearMap = false;
        /// <summary>
        /// rangeL and rangeH are indexed [channel, type code] with room for 2 channels and 10
        /// codes. UpdateLinearMap fills only the entry for each channel's current code 0–6, and
        /// btnConfigLinear clamps the source values against that entry.
        /// </summary>
        private float[,] rangeL = new float[2,10];
        private float[,] rangeH = new float[2,10];

		#endregion
		
        #region "Init and Close"
        /// <summary>
        /// Nothing in this class assigns components, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// InitializeComponent must run before the EventCenter subscriptions and ConfigID because
		/// both touch controls. Any exception from ConfigID or ioConfig.LoadUI is reported through
		/// EventCenter.Raise instead of failing construction.
		/// </summary>
		public frmStrain_Gauge(CIO io,bool ifOffline)
		{
            //Version 
            System.Reflection.Assembly myAssembly;
            System.Reflection.AssemblyName myAssemName;
            // The name and version of the running assembly are copied into assemName and assemVer
            // for the About list.
            myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            myAssemName = myAssembly.GetName();
            assemName = myAssemName.Name;
            assemVer = myAssemName.Version.ToString();
            gIO = io;
            // wdt and ioConfig are created before the form's controls, and ConfigID later places
            // them on their tab pages.
            wdt = new WDTCtrl(io, ifOffline);
            ioConfig = new ConfigCtrl(io, ifOffline);
            activated = false;
            frmActivated = false;  
			InitializeComponent();
            // These are static events, so they keep a reference to this form until
            // frmStrain_Gauge_Closing removes the same three handlers.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(this.OnExceptionMessage);
            EventCenter.doUpdateIOEvent += new EventCenter.UpdatedIOHandler(this.OnUpdateIO);
            try
            {
                // OfflineFlag is set before ConfigID because the device reads inside it
                // (GetChSelectMode, GetAlarmConfig) test this flag.
                OfflineFlag = ifOffline;
                ConfigID();
                ioConfig.LoadUI();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
		}

        /// <summary>
        /// Only ckDO0 and ckDO1 are wired to this handler in ConfigID, so Tag is "0" or "1". It
        /// writes 1 for a checked box and 0 for a cleared one. Click is used because RunMonitor
        /// changes Checked by code, and that raises no Click.
        /// </summary>
        private void DOButtonHandler(object sender, EventArgs  e)
        {
            CheckBox[] ckDO = new CheckBox[2] { ckDO0, ckDO1 };
            short chIndex = 0;
            chIndex = Int16.Parse(((CheckBox)sender).Tag.ToString());
            if (ckDO[chIndex].Checked)          
                WriteDO(chIndex,1);            
            else
                WriteDO(chIndex,0);    
        }
        /// <summary>
        /// activated is cleared first so that every SelectedIndex assigned below passes through the
        /// handlers without sending a command. Offline, only the ioConfig and wdt configurations
        /// are loaded. Online, the device settings are read in order and copied into the controls.
        /// The title always shows ID plus the firmware as four hex digits, so 0xB107 shows as
        /// "B107".
        /// </summary>
        private void frmStrain_Gauge_Load(object sender, System.EventArgs e)
        {
            try
            {            	
                activated = false;
                LoadVer();
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);
                if (OfflineFlag)
                {
                    ioConfig.GetConfig();
                    wdt.GetWDTConfig();
                }
                else
                {
                    ioConfig.GetConfig();
                    // Channel status is read before the type codes. Each GetChTypeCode sets a
                    // cboChType index while activated is false, so OnCHTypeCodeChanged sends
                    // nothing.
                    if (gIO.module.ID.IndexOf("87016") >= 0)
                    {
                        GetChannelStatus();
                        for (int i = 0; i < AICh; i++)
                            GetChTypeCode((short)i);
                    }
                    else
                        cboTypeCode.SelectedIndex = gIO.TT;
                    
                    // For example, FF = 0x82 gives format index 2 (the "2's Complement" item) and
                    // filter index (0x80 >> 7) = 1, which is "50Hz".
                    cboDataFormat.SelectedIndex =  gIO.FF & 0x03;
                    useDataFormat = (short)(gIO.FF & 0x03);
                    cboInputFilter.SelectedIndex = (gIO.FF & 0x80) >> 7;  
                    // GetAISampleRate, GetLinearConfig, showExcitation and GetBridgeStatus each
                    // copy one group of device settings into their tab. GetBridgeStatus is limited
                    // to 87016 modules because only they have cboBridge.
                    GetAISampleRate();
                    GetLinearConfig();
                    showExcitation();
                    if (gIO.module.ID.IndexOf("87016") >= 0)
                        GetBridgeStatus();
                    lbUnit.Text = "0 ~ 10 V";
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            this.Text = ID + "Firmware["+String.Format("{0:X4}",Firmware ) + "]";
            EventCenter.ActivatedEvent(ID);
        }
        /// <summary>
        /// Called once from the constructor. It wires the DO clicks, hosts the sub-controls, sizes
        /// the DO buffers from DOCh and then reshapes the tabs for the module family. It ends by
        /// reading alarm and watchdog settings, and an exception anywhere skips the remaining
        /// steps.
        /// </summary>
        private void ConfigID()
        {
            // This is the pixel gap placed between the controls laid out side by side below.
            int interval = 10;
            try
            {
                string tmpID = gIO.module.ID;
                int tmpFirmware = Firmware;
                //=========================================
                ckDO0.Click += new EventHandler(this.DOButtonHandler);
                ckDO1.Click += new EventHandler(this.DOButtonHandler);               
                tabAI.TabPages[0].Controls.Add(this.ioConfig);
                tabAI.TabPages[5].Controls.Add(this.wdt);

                // RunMonitor indexes entries 0–1, and also 2–3 when the ID lacks "87016", so those
                // modules need DOCh of at least 4.
                powerOnBit = new byte[DOCh];
                safeBit = new byte[DOCh];
                doAlarmMap.doBit = new byte[DOCh];
               
                // On 87016 modules DO2 and DO3 are hidden. Type code moves to per-channel combos
                // on the AI tab, so the module-wide type code controls are hidden and the filter
                // and format controls move up into their places.
                if (gIO.module.ID.IndexOf("87016") >= 0)
                {
                    ckDO2.Visible = false;
                    ckDO3.Visible = false;
                    lbFilter.Location = lbDataFormat.Location;
                    cboInputFilter.Location = cboDataFormat.Location;
                    lbDataFormat.Location = lbTypeCode.Location;
                    cboDataFormat.Location = cboTypeCode.Location;
                    lbTypeCode.Visible = false;
                    cboTypeCode.Visible = false;

                    // 87016 modules always get parity and delay-time support. Other modules get
                    // them only above the firmware thresholds checked further down.
                    ioConfig.SupportParity = true;
                    ioConfig.SupportDelayTime = true;
                    //初始化控件
                    enableChBit = new byte[2];
                    cboChType = new ComboBox[2];
                    cboBridge = new ComboBox[2];
                    lbAI = new Label[2];
                    ckCh = new CheckBox[2];

                    for (int i = 0; i < AICh; i++)
                    {
                        cboBridge[i] = new ComboBox();
                        // The "CH" + i names let OnBridgeChanged, OnCHTypeCodeChanged and
                        // OnCHStatusChanged recover the channel with Substring(2).
                        cboBridge[i].Name = "CH" + i.ToString();
                        cboChType[i] = new System.Windows.Forms.ComboBox();
                        cboChType[i].Name = "CH" + i.ToString();
                        lbAI[i] = new Label();
                        ckCh[i] = new System.Windows.Forms.CheckBox();
                        ckCh[i].Name = "CH" + i.ToString();

                        lbAI[i].BackColor = Color.Yellow;
                        cboBridge[i].Items.Add("Full Bridge");
                        cboBridge[i].Items.Add("Half Bridge");
                        // Items 0 to 6 are added, so an item's index equals its type code. Type
                        // code 3, for example, selects the fourth item.
                        for (int j = 0; j <= 6; j++)
                        {
                            cboChType[i].Items.Add("[" + Utility.Hex(j, 2) + "] " + Var.gsRangeCode[j]);
                        }
         
                        tbAI.Controls.Add(ckCh[i]);
                        // These handlers are wired before Load assigns SelectedIndex and Checked.
                        // activated is false at that point, so those first events send nothing.
                        cboBridge[i].SelectedIndexChanged += new EventHandler(this.OnBridgeChanged);
                        tbAI.Controls.Add(cboBridge[i]);
                        cboChType[i].SelectedIndexChanged += new EventHandler(this.OnCHTypeCodeChanged);
                        tbAI.Controls.Add(cboChType[i]);
                        tbAI.Controls.Add(lbAI[i]);
                        ckCh[i].CheckStateChanged += new EventHandler(OnCHStatusChanged);
                        tbAI.Controls.Add(ckCh[i]);
                    }
                    // The check boxes take the radio buttons' places and captions. Each row then
                    // runs type combo, bridge combo and value label from left to right. For
                    // example, ckCh[0] sits at Left 16 with Width 60, so cboChType[0] starts at 16
                    // + 60 + 10 = 86.
                    ckCh[0].Location = rdoCh0.Location;
                    ckCh[1].Location = rdoCh1.Location;
                    ckCh[0].Size = rdoCh0.Size;
                    ckCh[1].Size = rdoCh1.Size;
                    ckCh[0].Text = rdoCh0.Text;
                    ckCh[1].Text = rdoCh1.Text;
                    ckCh[0].Name = "CH0";
                    ckCh[1].Name = "CH1";
                    rdoCh0.Visible =false;
                    rdoCh1.Visible = false;
                    cboChType[0].Left = ckCh[0].Left + ckCh[0].Width + interval;
                    cboChType[0].Top = ckCh[0].Top;
                    cboChType[1].Left = ckCh[1].Left + ckCh[1].Width + interval;
                    cboChType[1].Top = ckCh[1].Top;

                    cboBridge[0].Left = cboChType[0].Left + cboChType[0].Width +interval;
                    cboBridge[0].Top = ckCh[0].Top;
                    cboBridge[0].Width = 140;
                    cboBridge[1].Left = cboChType[1].Left + cboChType[1].Width + interval;
                    cboBridge[1].Top = ckCh[1].Top;
                    cboBridge[1].Width = 140;

                    lbAI[0].Left = cboBridge[0].Left + cboBridge[0].Width + interval;
                    lbAI[0].Top = ckCh[0].Top;
                    lbAI[0].Width = 120;
                    lbAI[1].Left = cboBridge[1].Left + cboBridge[1].Width + interval;
                    lbAI[1].Top = ckCh[1].Top;
                    lbAI[1].Width = 120;
                    // The static CH labels are hidden because the check boxes carry the channel
                    // captions.
                    lbCh0.Visible = false;
                    lbCh1.Visible = false;
                }
                else
                {
                    // Other modules have one set of channel-1 linear and DI controls to hide, and
                    // cboSampleRate becomes the channel-select-mode combo.
                    lbAI = new Label[2];
                    lbLinearCh1.Visible = false;
                    lbSrcLow1.Visible = false;
                    lbSrcHigh1.Visible = false;
                    lbTgtLow1.Visible = false;
                    lbTgtHigh1.Visible = false;
                    txtSourceLow1.Visible =false;
                    txtSourceHigh1.Visible = false;
                    txtTargetLow1.Visible = false;
                    txtTargetHigh1.Visible = false;
                    btnClearCnt1.Visible = false;
                    txtDICnt1.Visible = false;
                    lbDIStatus1.Visible = false;

                    lbSampleRate.Text = "Channel Selected Mode";

                    lbSampleRate.Width = 128;
                    // The label widens to 128 px and now ends at x = 144, so the combo moves from
                    // 123 to 173.
                    cboSampleRate.Left = cboSampleRate.Left + 50;                    
                    cboSampleRate.Items.Clear();
                    cboSampleRate.Items.Add("Single Channel");
                    // The dual-channel item exists only for firmware 0xb103 or later. Without it,
                    // index 1 cannot be selected.
                    if (Firmware >= 0xb103)
                    cboSampleRate.Items.Add("2-Channel (By  Switch)");

                    rdoCh0.Visible = true;
                    rdoCh1.Visible = true;
                    // The radio buttons are wired only here, so the radio branch of
                    // OnCHStatusChanged is reached only on non-87016 modules.
                    rdoCh0.CheckedChanged += new EventHandler(OnCHStatusChanged);
                    rdoCh1.CheckedChanged += new EventHandler(OnCHStatusChanged);
                    for (int i = 0; i < 2; i++)
                    {
                        lbAI[i] = new Label();
                        lbAI[i].BackColor = Color.Yellow;
                        tbAI.Controls.Add(lbAI[i]);
                    }
                    // Each value label is placed right of its radio button, at the same gap used
                    // in the 87016 layout.
                    lbAI[0].Left = rdoCh0.Left + rdoCh0.Width + interval;
                    lbAI[0].Top = rdoCh0.Top;
                    lbAI[0].Width = 120;
                    lbAI[1].Left = rdoCh1.Left + rdoCh1.Width + interval;
                    lbAI[1].Top = rdoCh1.Top;
                    lbAI[1].Width = 120;

                    // The type code combo gets items 0 to 6 here, so Load can use gIO.TT directly
                    // as its index.
                    for (int j = 0; j <= 6; j++)
                    {
                        cboTypeCode.Items.Add("[" + Utility.Hex(j, 2) + "] " + Var.gsRangeCode[j]);
                    }
                    // Delay time needs firmware 0xb107 or later, and parity needs 0xb106 or later.
                    if (Firmware >= 0xb107)
                        ioConfig.SupportDelayTime = true;
                    else
                        ioConfig.SupportDelayTime = false;
                    if (Firmware >= 0xb106)
                        ioConfig.SupportParity = true;
                    else
                        ioConfig.SupportParity = false;
                    // This call comes after the cboSampleRate items are filled, because it assigns
                    // SelectedIndex 0 or 1 on that combo.
                    GetChSelectMode();
                }
                // The alarm read comes last because GetAlarmDIOStatus writes into
                // doAlarmMap.doBit, which is allocated above.
                GetAlarmConfig();
                wdt.GetWDTConfig();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }
        } 
        /// <summary>
        /// The dialog is shown only while monitoring is active. The first argument is the box text
        /// and the second is the caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Events are routed by grade, and only after the first activation. pg and ok update the
        /// status bar. Error shows a box and always logs. Remind stops monitoring and closes the
        /// form. checkCOM and initCheck show fixed messages.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (frmActivated)
            {
                switch (grade)
                {
                    case (int)(EventCenter.gradeTag.pg):
                    case (int)(EventCenter.gradeTag.ok):
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case (int)(EventCenter.gradeTag.error):
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case (int)(EventCenter.gradeTag.remind):
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);					
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        // runFlag is cleared before Close so that RunMonitor leaves its loop after
                        // the current pass instead of polling a closing form.
                        runFlag = false;
                        this.Close();
                        break;
                    case (int)(EventCenter.gradeTag.checkCOM):
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case (int)(EventCenter.gradeTag.initCheck):
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    default :
                        break;
                }
                // Lets the status bar and list repaint, since these events can arrive from calls
                // made inside the RunMonitor loop.
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Refreshes the controls from a new CIO pushed by another window. The type-code index is
        /// TT. Any exception from an out-of-range index is ignored.
        /// </summary>
        private void OnUpdateIO(CIO io)
        {
            try
            {
                if (activated)
                {
                    // Later commands and the ID, DOCh and AICh properties now use the new handle.
                    // Because activated is true here, a changed SelectedIndex also passes the
                    // format, filter and type-code handler gates and writes through ioConfig.
                    gIO = io;
                    cboDataFormat.SelectedIndex = gIO.FF & 0x03;
                    useDataFormat = (short)(gIO.FF & 0x03);
                    cboInputFilter.SelectedIndex = (gIO.FF & 0x80) >> 7;
                    cboTypeCode.SelectedIndex = gIO.TT;                  
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Adds four lines to the About tab: the two hosted controls, this assembly and the
        /// protocol library.
        /// </summary>
        private void LoadVer()
        {
            lstAbout.Items.Add(this.ioConfig.assemName + ".dll Version :" + this.ioConfig.assemVer);
            lstAbout.Items.Add(this.wdt.assemName + ".dll Version :" + this.wdt.assemVer);
            lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + this.ioConfig.protoVer);
        }
        #endregion

        #region "Form Event"
 		/// <summary>
 		/// Stops the polling loop and handler gating before closing, the same state Closing sets.
 		/// </summary>
 		private void btnExit_Click(object sender, System.EventArgs e)
		{
            runFlag = false;
            activated = false;
            this.Close();
		}
        #endregion
        #region "Functional Subroutine"
        //========================================
        private  short SetLEDMode(short mode, short ledFormat)
        {
            // Offline, this returns 0 without a device call. Online, it returns the protocol
            // status. GetLEDMode and SetLEDData follow the same pattern.
            short status = 0;
            CmdDebug cDebug = new CmdDebug("SetLEDMode");
            if (!OfflineFlag)
            {
                status = AIProtocol.SetLEDMode(gIO, ref cDebug, mode, ledFormat);               
            }         
            return status; 
        }
        private  short GetLEDMode(ref short mode, ref short ledFormat)
        {
            // Offline, mode and ledFormat are left as the caller passed them.
            short status = 0;
            CmdDebug cDebug = new CmdDebug("GetLEDMode");
            if (!OfflineFlag)
            {
                status = AIProtocol.GetLEDMode(gIO, ref cDebug, ref mode,ref ledFormat);
            }
            return status; 
        }
        private  short SetLEDData(string data)
        {
            short status = 0;
            CmdDebug cDebug = new CmdDebug("SetLEDData");
            if (!OfflineFlag)
            {
                status = AIProtocol.SetLEDData(gIO, ref cDebug, data);   
            }
            return status; 
        }

        private short ReadCnt(ref uint cnt,short chIndex)
        {
            // Offline, cnt is left unchanged. RunMonitor resets its variable to 0 before each
            // call, so offline counters show 0.
            short status = 0;
            CmdDebug cDebug = new CmdDebug("ReadDICnt_"+chIndex.ToString());
            if (!OfflineFlag)
            {
                status =  DIOProtocol.ReadDICnt(gIO, ref cDebug,chIndex, ref cnt);
            }
            return status; 
        }

        private short ClearDICnt(short chIndex)
        {
            // The channel comes from the Clear button's Tag through ClearCnt. Offline, this
            // returns 0 and does nothing.
            short status = 0;
            CmdDebug cDebug = new CmdDebug("ClearDICnt_"+chIndex.ToString());
            if (!OfflineFlag)
            {
                status = DIOProtocol.ClearDICnt(gIO, ref cDebug, chIndex);               
            }
            return status;
        }

        /// <summary>
        /// Packs powerOnBit and safeBit into masks and writes both in one call. For example,
        /// powerOnBit {1,0,1,0} gives 1 + 4 = 5. The cached values change online only on PASS, and
        /// offline always.
        /// </summary>
        private  short SetPowerOnSafeValue()
        {
            short status = 0;
            CmdDebug cDebug = new CmdDebug("SetPower_Safe_AI");
            ushort powerOn = 0;
            ushort safe = 0;
            for (int i = 0; i < DOCh; i++)
                powerOn += (ushort)(powerOnBit[i] << i);
            for(int i = 0; i < DOCh; i++)
                safe += (ushort)(safeBit[i] << i);
            if (!OfflineFlag)
            {
                status = AIProtocol.SetPower_Safe_AI(gIO, ref cDebug, powerOn, safe);
                if (status == Var.PASS)
                {
                    powerONValue = powerOn;
                    safeValue = safe;
                } 
            }
            else
            {
                powerONValue = powerOn;
                safeValue = safe;
            }
            return status;
        }

        /// <summary>
        /// Online, the device result is copied into the cache whatever the status. Offline, the
        /// cache is returned. Either way the masks are spread back into powerOnBit and safeBit for
        /// RunMonitor.
        /// </summary>
        private short GetPowerOnSafeConfig(ref ushort po, ref ushort sa)
        {
            short status = 0;

            CmdDebug cDebug = new CmdDebug("GetPower_Safe_AI");
            if (!OfflineFlag)
            {
                status = AIProtocol.GetPower_Safe_AI(gIO, ref cDebug, ref po, ref sa);
                powerONValue = po;
                safeValue = sa;
            }
            else
            {
                po = powerONValue;
                sa = safeValue;
            }
            Protocol.toBinary(po,gIO.module.doCh,powerOnBit);
            Protocol.toBinary(sa, gIO.module.doCh, safeBit);
            return status;
        }

        /// <summary>
        /// Starts from -1, so offline it returns -1, unlike the 0 returned by the other wrappers.
        /// In the disable case it sends one command. Otherwise it sends the mode and then both
        /// limits, and only the low-limit status is returned.
        /// </summary>
        private short UpdateAlarmConfig()
        {
            // The alarm mode index picks its letter from this array: 1 gives "M" and 2 gives "L",
            // matching the Momentary and Latch items in cboAlarmMode.
            string[] tmpMode = new string[3] { "D", "M", "L" };
            short status = -1;
            CmdDebug cDebug = new CmdDebug("");
            if (!OfflineFlag)
            {
                if(doAlarmMap.alarmMode == (short)(Var.AlarmMode.DisableMode))
                {
                    cDebug = new CmdDebug("DisableAI_Alarm");
                    status = AIProtocol.DisableAI_Alarm(gIO, ref cDebug,0, -1);
                }
                else
                {
                    cDebug = new CmdDebug("EnableSimpleAI_Alarm");
                    status = AIProtocol.EnableSimpleAI_Alarm(gIO, ref cDebug, tmpMode[doAlarmMap.alarmMode]);

                    cDebug = new CmdDebug("Set_High_AlarmLimit");
                    status = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cDebug, doAlarmMap.aiTypeCode, (short)(Var.AlarmLimit.HighAlarm), doAlarmMap.hiAlarmLimit);

                    cDebug = new CmdDebug("Set_Low_AlarmLimit");
                    status = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cDebug, doAlarmMap.aiTypeCode, (short)(Var.AlarmLimit.LowAlarm), doAlarmMap.loAlarmLimit);
                }
            }
            return status;
        }
        /// <summary>
        /// One call returns alarm mode, DO bits and DI status. doAlarmMap changes only on PASS. Any
        /// mode other than disable sets isAlarmDO, which keeps the DO boxes under alarm control.
        /// </summary>
        private short GetAlarmDIOStatus()
        {
            short status = 0;

            short mode = 0;
            short doBit =0;
            short diStatus=0;
            CmdDebug cDebug = new CmdDebug("GetAlarmStatus_DIO");
            if (!OfflineFlag)
            {
                status = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cDebug, ref mode,ref doBit,ref diStatus);
                if (status == Var.PASS)
                {
                    doAlarmMap.alarmMode = mode;
                    if (mode == (short)Var.AlarmMode.DisableMode)
                        doAlarmMap.isAlarmDO = false;
                    else
                        doAlarmMap.isAlarmDO = true;
                    doAlarmMap.diStatus = diStatus;
                    // Casting to ushort before uint keeps only the 16-bit pattern, so doBit -1
                    // becomes 0xFFFF rather than a sign-extended 0xFFFFFFFF.
                    Protocol.toBinary((uint)(ushort)doBit, DOCh, doAlarmMap.doBit);    
                }
            }
            return status;
        }
        /// <summary>
        /// Reads both limits, then shows the cached limits even when a read failed or the form is
        /// offline. For example, 5.5 shows as "05.500". It refreshes mode and DO state before
        /// setting cboAlarmMode and returns the high-limit status. No handler is wired to
        /// cboAlarmMode, so setting it sends nothing.
        /// </summary>
        private short GetAlarmConfig()
        {
            short status = 0;
            float lowPoint = 0.0f;
            float highPoint = 0.0f;
            CmdDebug cDebug = new CmdDebug("");
            if (!OfflineFlag)
            {
                cDebug = new CmdDebug("Get_Low_AlarmLimit");
                status = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cDebug, (short)(Var.AlarmLimit.LowAlarm), ref lowPoint);
                if (status == Var.PASS)
                {
                    doAlarmMap.loAlarmLimit = lowPoint;
                }
                cDebug = new CmdDebug("Get_High_AlarmLimit");
                status = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cDebug, (short)(Var.AlarmLimit.HighAlarm), ref highPoint);
                if (status == Var.PASS)
                {
                    doAlarmMap.hiAlarmLimit = highPoint;
                }
            }
            txtHiLimit.Text = String.Format("{0:00.000}", doAlarmMap.hiAlarmLimit);
            txtLoLimit.Text = String.Format("{0:00.000}", doAlarmMap.loAlarmLimit);

            // This first pass uses isAlarmDO from before the refresh below. The second pass after
            // GetAlarmDIOStatus applies the fresh value.
            if (doAlarmMap.isAlarmDO)
            {
                ckDO0.Enabled = false;
                ckDO1.Enabled = false;
            }
            else
            {
                ckDO0.Enabled = true;
                ckDO1.Enabled = true;
            }
            GetAlarmDIOStatus();
            cboAlarmMode.SelectedIndex = doAlarmMap.alarmMode;

            if (doAlarmMap.isAlarmDO)
            {
                ckDO0.Enabled = false;
                ckDO1.Enabled = false;
            }
            else
            {
                ckDO0.Enabled = true;
                ckDO1.Enabled = true;
            }
            return status;
        }
        /// <summary>
        /// Clears the low latch and then the high latch. Only the high-latch status is returned,
        /// and offline it returns 0.
        /// </summary>
        private short ClearAlarmLatch()
        {
            short status = 0;
            CmdDebug cDebug = new CmdDebug("");
            if (!OfflineFlag)
            {
                cDebug = new CmdDebug("Clear_Low_AlarmLatch");
                status = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, (short)(Var.AlarmLimit.LowAlarm)
                    , -1);
                cDebug = new CmdDebug("Clear_High_AlarmLatch");
                status = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, (short)(Var.AlarmLimit.HighAlarm)
                    , -1);
            }
            return status;
        }
        /// <summary>
        /// Offline, nothing changes, not even the cached bit. Online, the bit is cached first. With
        /// CProtocol above 0 a single DO is written by index. Otherwise a whole-port mask is built
        /// from DO0 and DO1, so bits {1,1} send 3.
        /// </summary>
        private  short WriteDO(short doIndex, short status)
        {
            short ret = 0;
            CmdDebug cDebug = new CmdDebug("");
            if (!OfflineFlag)
            {
                cDebug = new CmdDebug("WriteDO");
                // Only the low bit of status is kept, so any odd value counts as on.
                doAlarmMap.doBit[doIndex] = (byte)(status & 0x01);
                if (ioConfig.CProtocol > 0)
                    ret = AIProtocol.SetAI_DOOutput(gIO, ref cDebug, doIndex, status);
                else
                {
                    short dout = (short)(doAlarmMap.doBit[0] + doAlarmMap.doBit[1] * 2);
                    ret = AIProtocol.SetAI_DOOutput(gIO, ref cDebug, -1, dout);
                }
            }
            return ret;
        }
        /// <summary>
        /// Converts the module's firmware value to the integer that ConfigID compares against
        /// 0xb103, 0xb106 and 0xb107.
        /// </summary>
        public int Firmware { get { return Utility.ToFirmware(gIO.module.Firmware); } }
        public string ID { get { return gIO.module.ID; } }
        public short DOCh { get { return gIO.module.doCh; } }
        public short DICh { get { return gIO.module.diCh; } }
        /// <summary>
        /// On non-87016 modules GetChSelectMode rewrites the module aiCh to 1 or 2, so every AICh
        /// loop follows the selected channel mode.
        /// </summary>
        public short AICh { get { return gIO.module.aiCh; } }
        public short CommunicationInterface { get { return gIO.useInterface; } }
        public short Comport { get { return gIO.usePort; } }
       
        #endregion
        /// <summary>
        /// Each -= creates a new delegate with the same target and method, which removes the
        /// handler added in the constructor. Clearing the flags ends RunMonitor and stops further
        /// dialogs and logging.
        /// </summary>
        private void frmStrain_Gauge_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(this.OnExceptionMessage);
            EventCenter.doUpdateIOEvent -= new EventCenter.UpdatedIOHandler(this.OnUpdateIO);
            runFlag = false;
            activated = false;
            frmActivated = false;
        }

        /// <summary>
        /// Activated fires each time the window regains focus, and frmActivated lets only the first
        /// call start monitoring. RunMonitor does not return until runFlag is cleared, so this
        /// handler stays on the stack while the loop processes other events through DoEvents.
        /// </summary>
        private void frmStrain_Gauge_Activated(object sender, System.EventArgs e)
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
                catch (Exception ex)
                {
                    // After an exception the loop is stopped, but frmActivated stays true, so a
                    // later activation does not restart it.
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }
        
        #region Data Monitor
        /// <summary>
        /// Polls on the UI thread until runFlag is false. Each pass checks the watchdog, reads each
        /// AI channel into lbAI, shows DO or stored patterns and DI, reads both counters and calls
        /// DoEvents. All button and close handlers run nested inside this loop.
        /// </summary>
        private void RunMonitor()
        {
            short status = 0;
            byte tt = 0;
            int ch = 0;
            float aiF = 0;
            short aiH = 0;
            long aiL = 0;           
            uint v = 0;
            ushort doVal = 0;
            ushort sfVal = 0;
            while (runFlag)
            {
                if (wdt.needBroadcast)
                    wdt.HostOK();
                wdt.WDTStatus();
                Thread.Sleep(2);
                // AICh is read on every test. In single-channel mode GetChSelectMode has set it to
                // 1, so the loop makes one pass.
                for (int i = 0; i < AICh; i++)
                {
                    if (ID.IndexOf("87016") >= 0)
                    {
                        // Only channels whose enable bit is 1 are read.
                        if (enableChBit[i] == 1)
                        {
                            status = ReadAI((short)i, ref aiF, ref aiH);
                            ch = i;
                        }
                    }
                    else
                    {
                        // In single mode the checked radio button picks the channel and the loop
                        // index is not used.
                        if (chMode == 0)
                        {
                            if (rdoCh0.Checked)
                            {
                                ch = 0;
                                status = ReadAI(0, ref aiF, ref aiH);
                            }
                            else
                            {
                                ch = 1;
                                status = ReadAI(1, ref aiF, ref aiH);
                            }
                        }
                        else
                        {
                            // In dual mode each loop index is read as its own channel.
                            status = ReadAI((short)i, ref aiF, ref aiH);
                            ch = i;
                        }
                    }
                    // 87016 modules use the per-channel code, and other modules use the
                    // module-wide gIO.TT.
                    tt = (byte)(ID.IndexOf("87016") >= 0 ? useChTypeCode[ch] : gIO.TT);
                    // Labels change only on PASS. After a failed read the label keeps its previous
                    // text.
                    if (status == Var.PASS)
                    {
                        Thread.Sleep(5);
                        // Hex layout shows the raw word, then the value in brackets. For example,
                        // aiH 0x1A2B with aiF 1.2345 and tt 4 shows "1A2B [+01.2345]". A negative
                        // short such as -1 prints as "FFFF".
                        if (useDataFormat == (short)Var.DataFormat.Hex)
                        {
                            // A "+" is added only for values at or above 0. Negative values bring
                            // their own minus sign from the number format.
                            if (aiF >= 0)
                            {
                                // tt is the channel's type code: the volt codes 4 and 5 take
                                // four decimals.
                                if (tt == 4 
                                    || tt == 5
                                    || tt == 9
                                    || tt == 10)
                                {
                                    lbAI[ch].Text = String.Format("{0:X4}", aiH) + " [+" + String.Format("{0:00.0000}", aiF) + "]";
                                }
                                else
                                {
                                    lbAI[ch].Text = String.Format("{0:X4}", aiH) + " [+" + String.Format("{0:000.000}", aiF) + "]";
                                }
                            }
                            else
                            {
                                if (tt == 4 
                                        || tt == 5
                                        || tt == 9
                                        || tt == 10)
                                {
                                    lbAI[ch].Text = String.Format("{0:X4}", aiH) + " [" + String.Format("{0:00.0000}", aiF) + "]";
                                }
                                else
                                {
                                    lbAI[ch].Text = String.Format("{0:X4}", aiH) + " [" + String.Format("{0:000.000}", aiF) + "]";
                                }
                            }
                        }
                        else
                        {
                            if (aiF >= 0)
                            {
                                // With CProtocol 1 or more, the value prints as a five-digit
                                // count, followed in brackets by the count divided by
                                // Var.gMEnginSize for the channel's type code. For example, aiF
                                // 12345.6 prints "12346" first.
                                if (ioConfig.CProtocol >= 1)
                                {
                                    if (tt == 4 
                                        || tt == 5
                                        || tt == 9
                                        || tt == 10)
                                    {
                                        lbAI[ch].Text = String.Format("{0:00000} [+{1:00.0000}]",aiF, aiF / Var.gMEnginSize[tt]);
                                    }
                                    else
                                    {
                                        lbAI[ch].Text = String.Format("{0:00000} [+{1:000.000}]",aiF, aiF / Var.gMEnginSize[tt]);
                                    }
                                }
                                else
                                {
                                    // With CProtocol 0 the value prints directly. For example,
                                    // 12.5 with tt 0 shows "+012.500".
                                    if (tt == 4 
                                        || tt == 5
                                        || tt == 9
                                        || tt == 10)
                                    {
                                        lbAI[ch].Text = String.Format("+{0:00.0000}", aiF);
                                    }
                                    else
                                    {
                                        lbAI[ch].Text = String.Format("+{0:000.000}", aiF);
                                    }
                                }
                            }
                            else
                            {
                                if (ioConfig.CProtocol >= 1)
                                {
                                    if (tt == 4 
                                        || tt == 5
                                        || tt == 9
                                        || tt == 10)
                                    {
                                        lbAI[ch].Text = String.Format("{0:00000} [{1:00.0000}]", aiF, aiF / Var.gMEnginSize[tt]);
                                    }
                                    else
                                    {
                                        lbAI[ch].Text = String.Format("{0:00000} [{1:000.000}]", aiF, aiF / Var.gMEnginSize[tt]);
                                    }
                                }
                                else
                                {
                                    if (tt == 4 
                                        || tt == 5
                                        || tt == 9
                                        || tt == 10)
                                    {
                                        // A negative volt value keeps its sign inside the format.
                                        // For example, -0.25 with tt 4 shows "-00.2500".
                                        lbAI[ch].Text = String.Format("{0:00.0000}", aiF);
                                    }
                                    else
                                    {
                                        lbAI[ch].Text = String.Format("{0:000.000}", aiF);
                                    }
                                }
                            }
                        }
                    }
                }
                // "Read DO" shows the device's live DO and DI state. The other two options show
                // the stored power-on or safe pattern with the DO boxes disabled.
                if (rdoDO.Checked)
                {
                    GetAlarmDIOStatus();
                    ushort diState = (ushort)doAlarmMap.diStatus;
                    byte[] diStatus = new byte[2];
                    // Only the two low bits of the DI status are spread, one per DI label.
                    Protocol.toBinary(diState,2, diStatus);
                    if (diStatus[0] == 0)
                    {
                        lbDIStatus0.ForeColor = Color.White;
                        lbDIStatus0.Text = "OFF";
                        lbDIStatus0.BackColor = Color.DarkSeaGreen;
                    }
                    else
                    {
                        lbDIStatus0.ForeColor = Color.Black;
                        lbDIStatus0.Text = "ON";
                        lbDIStatus0.BackColor = Color.Green;
                    }
                    if (diStatus[1] == 0)
                    {
                        lbDIStatus1.ForeColor = Color.White;
                        lbDIStatus1.Text = "OFF";
                        lbDIStatus1.BackColor = Color.DarkSeaGreen;
                    }
                    else
                    {
                        lbDIStatus1.ForeColor = Color.Black;
                        lbDIStatus1.Text = "ON";
                        lbDIStatus1.BackColor = Color.Green;
                    }
                    // When the alarm does not drive the DOs, the boxes are enabled for manual
                    // writes and follow the device bits. Setting Checked here raises no Click, so
                    // DOButtonHandler does not echo it back.
                    if (!doAlarmMap.isAlarmDO)
                    {
                        ckDO0.Enabled = true;
                        ckDO1.Enabled = true;
                        if (ID.IndexOf("87016")<0)
                        {
                            ckDO2.Enabled = true;
                            ckDO3.Enabled = true;
                        }
                        if (doAlarmMap.doBit[0] == 1)   // Indicator High
                            ckDO0.Checked = true;
                        else                            // Indicator Low
                            ckDO0.Checked = false;
                        if (doAlarmMap.doBit[1] == 1)   // Indicator High
                            ckDO1.Checked = true;
                        else                            // Indicator Low
                            ckDO1.Checked = false;
                    }
                    else
                    {
                        // While the alarm drives the DOs, the first two boxes are shown cleared.
                        ckDO0.Checked = false;
                        ckDO1.Checked = false;
                    }
                    if (ID.IndexOf("87016") < 0)
                    {
                        if (doAlarmMap.doBit[2] == 1)   // Indicator High
                            ckDO2.Checked = true;
                        else                            // Indicator Low
                            ckDO2.Checked = false;
                        if (doAlarmMap.doBit[3] == 1)   // Indicator High
                            ckDO3.Checked = true;
                        else                            // Indicator Low
                            ckDO3.Checked = false;
                    }
                }
                else
                {
                    ckDO0.Enabled = false;
                    ckDO1.Enabled = false;
                    if (ID.IndexOf("87016") < 0)
                    {
                        ckDO2.Enabled = false;
                        ckDO3.Enabled = false;
                    }
                    // Reads both stored patterns on each pass. Offline it returns the cached masks
                    // from SetPowerOnSafeValue.
                    GetPowerOnSafeConfig(ref doVal, ref sfVal);
                    if (rdoPO.Checked)
                    {
                        if (powerOnBit[0] == 1)   // Indicator High
                            ckDO0.Checked = true;
                        else                            // Indicator Low
                            ckDO0.Checked = false;
                        if (powerOnBit[1] == 1)   // Indicator High
                            ckDO1.Checked = true;
                        else                            // Indicator Low
                            ckDO1.Checked = false;
                        if (ID.IndexOf("87016") < 0)
                        {
                            if (powerOnBit[2] == 1)   // Indicator High
                                ckDO2.Checked = true;
                            else                            // Indicator Low
                                ckDO2.Checked = false;
                            if (powerOnBit[3] == 1)   // Indicator High
                                ckDO3.Checked = true;
                            else                            // Indicator Low
                                ckDO3.Checked = false;
                        }
                    }
                    else
                    {
                        if (safeBit[0] == 1)   // Indicator High
                            ckDO0.Checked = true;
                        else                            // Indicator Low
                            ckDO0.Checked = false;
                        if (safeBit[1] == 1)   // Indicator High
                            ckDO1.Checked = true;
                        else                            // Indicator Low
                            ckDO1.Checked = false;
                        if (ID.IndexOf("87016") < 0)
                        {
                            if (safeBit[2] == 1)   // Indicator High
                                ckDO2.Checked = true;
                            else                            // Indicator Low
                                ckDO2.Checked = false;
                            if (safeBit[3] == 1)   // Indicator High
                                ckDO3.Checked = true;
                            else                            // Indicator Low
                                ckDO3.Checked = false;
                        }
                    }
                }

                // v is reset before each read so that a read that leaves it unchanged shows 0
                // instead of the other channel's count.
                v = 0;
                Thread.Sleep(5);
                ReadCnt(ref v, 0);
                txtDICnt0.Text = v.ToString();
                v = 0;
                Thread.Sleep(5);
                ReadCnt(ref v, 1);
                txtDICnt1.Text = v.ToString();
                Thread.Sleep(2);

                Thread.Sleep(3);
                // Processes queued UI messages so clicks, Exit and Closing can run and clear
                // runFlag between passes.
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Online, the device is read with the current format and type code. 87016 modules pass the
        /// per-channel code, and others pass gIO.TT. Offline, it returns status 0 with both values
        /// zeroed.
        /// </summary>
        private short ReadAI(short chIndex, ref float aiFVal, ref short aiHVal)
        {
            short status = 0;
            CmdDebug cDebug = new CmdDebug("ReadAI");
            if (!OfflineFlag)
            {
                // This writes the shared useDataFormat, so RunMonitor's layout choice also
                // switches to Engineering until Load or OnUpdateIO resets it.
                if(enableLinearMap)
                    useDataFormat = (short)(Var.DataFormat.Engineering);

                if(gIO.module.ID.IndexOf("87016") >= 0)//87016
                    status = AIProtocol.ReadAI(gIO, ref cDebug, chIndex, useDataFormat, useChTypeCode[chIndex], ref aiFVal, ref aiHVal);
                else
                    status = AIProtocol.ReadAI(gIO, ref cDebug, chIndex, useDataFormat, gIO.TT, ref aiFVal, ref aiHVal);            
            }
            else
            {
                aiHVal = 0;
                aiFVal = 0.0f;
            }
            return status;
        }        
        
        /// <summary>
        /// Has no OfflineFlag test and is called only from Load's online path. It reads the mode
        /// flag, then each channel's source and target values. CProtocol 0 shows them as "000.000",
        /// so -12.5 shows "-012.500", and other protocols use plain ToString. It ends by refreshing
        /// the limit hints.
        /// </summary>
        private void GetLinearConfig()
        {
            float sLow = 0.0f;
            float sHigh = 0.0f;
            float tLow = 0.0f;
            float tHigh = 0.0f;
            CmdDebug cDebug = new CmdDebug("GetLinearMode");
            short ch = 0;
            short status = AIProtocol.GetLinearModeStatus(gIO, ref cDebug, ref ch);
            if (status == Var.PASS)
            {
                if (ch == 1)
                {
                    ckLinearMap.Checked = true;
                    enableLinearMap = true;
                }
                else
                {
                    enableLinearMap = false;
                    ckLinearMap.Checked = false;
                }
            }
            // ch is reused as the channel counter. A failed read leaves that channel's text boxes
            // unchanged.
            for (ch = 0; ch < AICh; ch++)
            {
                cDebug = new CmdDebug("GetLinearConfig_" + ch.ToString());
                status = AIProtocol.GetLinearMapConfig(gIO, ref cDebug, ch, ref sLow, ref sHigh, ref tLow, ref tHigh);
                if (status == Var.PASS)
                {
                    if (ch == 0)
                    {
                        if (ioConfig.CProtocol == 0)
                        {
                            txtSourceLow0.Text = String.Format("{0:000.000}", sLow);
                            txtSourceHigh0.Text = String.Format("{0:000.000}", sHigh);
                            txtTargetLow0.Text = String.Format("{0:000.000}", tLow);
                            txtTargetHigh0.Text = String.Format("{0:000.000}", tHigh);
                        }
                        else
                        {
                            txtSourceLow0.Text = sLow.ToString();
                            txtSourceHigh0.Text = sHigh.ToString();
                            txtTargetLow0.Text = tLow.ToString();
                            txtTargetHigh0.Text = tHigh.ToString();
                        }
                    }
                    else
                    {
                        if (ioConfig.CProtocol == 0)
                        {
                            txtSourceLow1.Text = String.Format("{0:000.000}", sLow);
                            txtSourceHigh1.Text = String.Format("{0:000.000}", sHigh);
                            txtTargetLow1.Text = String.Format("{0:000.000}", tLow);
                            txtTargetHigh1.Text = String.Format("{0:000.000}", tHigh);
                        }
                        else
                        {
                            txtSourceLow1.Text = sLow.ToString();
                            txtSourceHigh1.Text = sHigh.ToString();
                            txtTargetLow1.Text = tLow.ToString();
                            txtTargetHigh1.Text = tHigh.ToString();
                        }
                    }
                }
            }
            UpdateLinearMap();
        }
        #region "Channel Status 87016 only"
        /// <summary>
        /// Copies the device's channel mask into enableChBit and the check boxes, and does nothing
        /// offline. Setting Checked raises CheckStateChanged, which is why OnCHStatusChanged clears
        /// activated around this call.
        /// </summary>
        public short GetChannelStatus()
        {
            short status = 0;
            uint channelStatus = 0;
            CmdDebug cDebug = new CmdDebug("GetChannelStatus");
            try
            {
                if (!OfflineFlag)
                {
                    status = Protocol.GetChannelStatus(gIO, ref cDebug, ref channelStatus);                
                    if (status == Var.PASS)
                    {
                        Protocol.toBinary(channelStatus, gIO.module.aiCh, enableChBit);
                        for (int i = 0; i < gIO.module.aiCh; i++)
                        {
                            if (enableChBit[i] == 1)
                                ckCh[i].Checked = true;
                            else
                                ckCh[i].Checked = false;
                        }
                    }

                }
                else { }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChannelStatus");
            }
            return status;
        }
        /// <summary>
        /// 87016 modules rebuild the full mask from enableChBit and send it. For example, channel 0
        /// on and channel 1 off gives 1, and both on gives 3. The device is then read back with
        /// activated cleared so the Checked updates do not re-enter. Other modules send the radio
        /// button's Tag channel, and only in single mode (index 0).
        /// </summary>
        private void OnCHStatusChanged(object sender, EventArgs e)
        {
            short status = 0;
            uint channelStatus = 0;
            if (activated)///frmActivated不能加，否則剛load的時侯，channelStatus不能正確的設置
            {
                if (ID.IndexOf("87016") >= 0)
                {
                    short index = 0;
                    index =  Convert.ToInt16(((CheckBox)sender).Name.Substring(2));
                    if (ckCh[index].Checked)
                        enableChBit[index] = 1;
                    else
                        enableChBit[index] = 0;
                    for (int i = 0; i < AICh; i++)
                        channelStatus += (ushort)(enableChBit[i] << i);
                    status = SetChannelStatus(channelStatus);                   
                    // activated is cleared around the read-back so that GetChannelStatus setting
                    // Checked cannot start another set-and-read cycle.
                    activated = false;
                    GetChannelStatus();
                    activated = true;
                }
                else
                {
                    short ch = Int16.Parse(((RadioButton)sender).Tag.ToString());

                    CmdDebug cDebug = new CmdDebug("Set7016ChannelSelect");
                    if (!OfflineFlag)
                    {
                        if (cboSampleRate.SelectedIndex == 0)
                            status = AIProtocol.Set7016ChannelSelect(gIO, ref cDebug, ch);
                    }
                }
            }
        }            
        /// <summary>
        /// Returns the protocol status, and 0 offline. Exceptions are reported through EventCenter
        /// rather than thrown.
        /// </summary>
        private short SetChannelStatus(uint channelStatus)
        {
            short status = 0;
            CmdDebug cDebug = new CmdDebug("SetChannelStatus");
            try
            {
                if (!OfflineFlag)
                {                    
                     status = Protocol.SetChannelStatus(gIO, ref cDebug, channelStatus);
                    if (status == Var.PASS)
                    {
                    }
                }
                else { }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetChannelStatus");
            }
            return status;
        }
        #endregion
        #region "AI Seeting 87016 only"
        /// <summary>
        /// The channel comes from the combo name ("CH1" gives 1), and the selected index is sent as
        /// the type code. The read-back leaves the combo and useChTypeCode showing what the device
        /// holds.
        /// </summary>
        private void OnCHTypeCodeChanged(object sender, EventArgs e)
        {
            short ch = Convert.ToInt16(((ComboBox)sender).Name.Substring(2));
            short status = 0;
            uint channelStatus = 0;
            if (activated)//ComboBox在才加載時，會調一次CHTypeCode，避免故木民妙的問題
            {
                byte tempTypeCode=0;
                tempTypeCode = (byte)(cboChType[ch].SelectedIndex);
                {
                    status = SetChTypeCode(ch, tempTypeCode);
                    GetChTypeCode(ch);
                }
            }
        }


        /// <summary>
        /// Copies the device's bridge mask into bridgeBit and both combos, and only on PASS.
        /// Setting the combos raises OnBridgeChanged, which sends only while activated is true.
        /// </summary>
        private void GetBridgeStatus()
        {
            short status = 0;
            CmdDebug cDebug = new CmdDebug("SetBridge");
            short bridge = 0;

            if (!OfflineFlag)
            {
                status = AIProtocol.GetAI_Bridge(gIO, ref cDebug, ref bridge);
                if (status == Var.PASS)
                {
                    // The ushort cast keeps the 16-bit pattern before widening, as in
                    // GetAlarmDIOStatus.
                    Protocol.toBinary((uint)(ushort)bridge,2,bridgeBit);
                    cboBridge[0].SelectedIndex = bridgeBit[0];
                    cboBridge[1].SelectedIndex = bridgeBit[1];
                }
            }
        }
        /// <summary>
        /// Updates one channel's bit, then sends the packed byte for both channels. For example,
        /// channel 0 on Half (1) and channel 1 on Full (0) sends 1, and both Half sends 3. The
        /// settings are read back on PASS.
        /// </summary>
        private void OnBridgeChanged(object sender, EventArgs e)
        {
            short ch = Convert.ToInt16(((ComboBox)sender).Name.Substring(2));
            short status = 0;          
            uint channelStatus = 0;            
            if (activated)
            {
                byte value=0;
                bridgeBit[ch] = (byte)(cboBridge[ch].SelectedIndex);
                value = (byte)(bridgeBit[0] + (bridgeBit[1] << 1));
                CmdDebug cDebug = new CmdDebug("SetBridge_"+ch.ToString());
                if (!OfflineFlag)
                {
 
                    status = AIProtocol.SetAI_Bridge(gIO, ref cDebug, value);
 
                }
                if(status == Var.PASS)
                    GetBridgeStatus();
            }
        }

        /// <summary>
        /// Returns -1 for non-87016 modules and offline. Online, the cached code changes only on
        /// PASS, and the linear-map hints are refreshed when mapping is checked, whatever the
        /// status. Offline, only the cache is updated.
        /// </summary>
        private short SetChTypeCode(short chIndex, byte typeCode)
        {
            short status = -1;
            string tmpID = gIO.module.ID;
            try
            {
                if (tmpID.IndexOf("87016") >= 0)
                {
                    CmdDebug cDebug = new CmdDebug("SetChTypeCode_"+chIndex.ToString());
                    if (!OfflineFlag)    
                    { 
                        status = Protocol.SetChTypeCode(gIO, ref cDebug, chIndex, typeCode);
                        if (status == Var.PASS)
                            useChTypeCode[chIndex] = typeCode;
                        //Applay Linear Mapping
                        if (ckLinearMap.Checked)
                        {
                            UpdateLinearMap();
                        }
                    }
                    else
                    {
                        useChTypeCode[chIndex] = typeCode;
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetChTypeCode");
            }
            return status;
        }

        /// <summary>
        /// 87016 modules write the selected sample rate and read it back. Other modules treat index
        /// 0 as single channel, which selects channel 0 and sets chMode 0, and index 1 as dual
        /// channel with chMode 2. GetChSelectMode then matches radios, labels and aiCh to the
        /// device.
        /// </summary>
        private void cboSampleRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            short status = -1;
            string tempID = gIO.module.ID;
            if (activated)
            {
                if (tempID.IndexOf("87016") >= 0)
                {
                    CmdDebug cDebug = new CmdDebug("SetSampleRate");
                    if (!OfflineFlag)
                    {
                        status = AIProtocol.SetSampleConfig_AI(gIO, ref cDebug, (byte)cboSampleRate.SelectedIndex);
                        GetAISampleRate();
                    
                    }
                }
                else
                {
                    CmdDebug cDebug = new CmdDebug("Set7016ChannelSelect");
                    if (!OfflineFlag)
                    {
                        if (cboSampleRate.SelectedIndex == 0)
                        {
                            chMode = 0;
                            status = AIProtocol.Set7016ChannelSelect(gIO, ref cDebug, 0);
                        }
                        else
                        {
                            chMode = 2;
                            cDebug = new CmdDebug("Set7016DualChannel");
                            status = AIProtocol.Set7016DualChannel(gIO, ref cDebug);
                        }
                        // GetChSelectMode assigns cboSampleRate.SelectedIndex. Because activated
                        // is true here, a value different from the current one runs this handler
                        // again.
                        GetChSelectMode();
                    }
                }
            }
        }
        /// <summary>
        /// Device channel-select mode 0 or 1 selects a single channel, and mode 2 selects dual.
        /// gIO.module.aiCh and, for dual, chMode are rewritten to match, so AICh loops cover one or
        /// two channels. Setting SelectedIndex here runs the handler again only while activated is
        /// true.
        /// </summary>
        private void GetChSelectMode()
        {
            short status = 0;
            short ch = 0;
            CmdDebug cDebug = new CmdDebug("Get7016ChannelSelect");
            if (!OfflineFlag)
            {
                status = AIProtocol.Get7016ChannelSelect(gIO, ref cDebug, ref ch);
                if (status == Var.PASS)
                {
                    switch (ch)
                    {
                        case 0:
                            lbCh0.Visible = false;
                            lbCh1.Visible = false;
                            rdoCh0.Visible = true;
                            rdoCh1.Visible = true;
                            // Setting Checked raises CheckedChanged on the radio buttons, so
                            // OnCHStatusChanged also sends a channel select when activated is true
                            // and single mode is selected.
                            rdoCh0.Checked = true;
                            cboSampleRate.SelectedIndex = 0;
                            // With aiCh set to 1, RunMonitor's channel loop makes one pass and
                            // reads the checked radio's channel.
                            gIO.module.aiCh = 1;
                            break;
                        case 1:
                            lbCh0.Visible = false;
                            lbCh1.Visible = false;
                            rdoCh0.Visible = true;
                            rdoCh1.Visible = true;
                            rdoCh1.Checked = true;
                            cboSampleRate.SelectedIndex = 0;
                            gIO.module.aiCh = 1;
                            break;
                        case 2:
                            lbCh0.Visible = true;
                            lbCh1.Visible = true;
                            rdoCh0.Visible = false;
                            rdoCh1.Visible = false;
                            cboSampleRate.SelectedIndex = 1;
                            // Dual mode shows the static CH labels in place of the radio buttons
                            // and sets aiCh to 2, so both channels are read.
                            gIO.module.aiCh = 2;
                            chMode = 2;
                            break;
                        default :
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Works for 87016 modules only. On PASS the rate byte becomes the combo index, where 0 is
        /// "2Hz" and 1 is "10Hz". The assignment runs the change handler, which sends only while
        /// activated is true.
        /// </summary>
        private void GetAISampleRate()
        {
            short status = -1;
            byte tempRate = 0;
            string tempID = gIO.module.ID;
            try
            {
                if (tempID.IndexOf("87016") >= 0)
                {
                    CmdDebug cDebug = new CmdDebug("GetSampleRate");
                    if (!OfflineFlag)    
                    { 
                       status =  AIProtocol.GetSampleConfig_AI(gIO, ref cDebug, ref tempRate);
                       if (status == Var.PASS)
                           cboSampleRate.SelectedIndex = tempRate;
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at Set Sample Rate");
            }
        }
        /// <summary>
        /// Works for 87016 modules only. The combo is set even when the read fails, and typeCode is
        /// then still 0, so the combo shows item 0 while useChTypeCode keeps its old value.
        /// </summary>
        private short GetChTypeCode(short chIndex)
        {
            short status = -1;

            byte typeCode = 0;
            string tmpID = gIO.module.ID;
            try
            {
                if (tmpID.IndexOf("87016") >= 0)
                {
                    CmdDebug cDebug = new CmdDebug("GetChTypeCode_"+chIndex.ToString());
                    if (!OfflineFlag)    
                    { 
                        status = Protocol.GetChTypeCode(gIO, ref cDebug, chIndex, ref typeCode);
                        if (status == Var.PASS)
                            useChTypeCode[chIndex] = typeCode;
                        cboChType[chIndex].SelectedIndex = typeCode;
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChTypeCode");
            }

            return status;
        }
        #endregion

        #region "Config UI  87016 and 87017"
        /// <summary>
        /// Engineering and Percent set FF bit 0 to the format value and clear bit 1; Hex clears bit 0
        /// and sets bit 1.
        /// </summary>
        private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // useDataFormat is not changed here. RunMonitor keeps its current layout until Load or
            // OnUpdateIO reloads it from gIO.FF.
            if ((frmActivated) && (activated))
            {
                byte value = (byte)cboDataFormat.SelectedIndex;
                switch (value)
                {
                    case (byte)(Var.DataFormat.Engineering):
                    case (byte)(Var.DataFormat.Percent):
                        ioConfig.SetFFBit(0x00, value);
                        ioConfig.SetFFBit(0x01, 0x00);
                        break;
                    case (byte)(Var.DataFormat.Hex):
                        ioConfig.SetFFBit(0x00, 0x00);
                        ioConfig.SetFFBit(0x01, 0x01);
                        break;    
                }
            }
        }
        /// <summary>
        /// The filter is FF bit 7: index 0 is 60Hz and 1 is 50Hz, the inverse of Load's (FF &amp;
        /// 0x80) &gt;&gt; 7.
        /// </summary>
        private void cboInputFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((frmActivated) && (activated))
            {
                byte value = (byte)cboInputFilter.SelectedIndex;
                ioConfig.SetFFBit(7, value);
            }
        }
        #endregion
        
        #region "Config UI  87015P and 87017 Only"
        /// <summary>
        /// This uses an exact comparison with "87016", unlike the IndexOf checks elsewhere. The
        /// combo is hidden on 87016 modules in any case.
        /// </summary>
        private void cboTypeCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ID != "87016")
            {
                if ((frmActivated) && (activated))
                {
                    byte value = (byte)cboTypeCode.SelectedIndex;
                    ioConfig.TypeCode=value;                      
                }
            }
        }
        #endregion

        #region "DI0 And Alarm UI"
        /// <summary>
        /// Copies the current DO bits into powerOnBit and writes both masks, so the safe pattern is
        /// resent unchanged. It is ignored while the alarm drives the DOs.
        /// </summary>
        private void btnSetPowerOn_Click(object sender, System.EventArgs e)
        {
            if (!doAlarmMap.isAlarmDO)
            {
                for (int i = 0; i < DOCh; i++)
                {
                    powerOnBit[i] = doAlarmMap.doBit[i];
                }
                SetPowerOnSafeValue();
            }
        }

        /// <summary>
        /// Same flow as the power-on button, except the current DO bits become the safe pattern.
        /// </summary>
        private void btnSetSafeValue_Click(object sender, System.EventArgs e)
        {
            if (!doAlarmMap.isAlarmDO)
            {
                for (int i = 0; i < DOCh; i++)
                {
                    safeBit[i] = doAlarmMap.doBit[i];
                }
                SetPowerOnSafeValue();
            }
        }

        /// <summary>
        /// Convert.ToSingle throws on text that is not a number, and nothing here catches it. After
        /// writing, the settings are read back so the boxes show what the device holds.
        /// </summary>
        private void btnSetAlarm_Click(object sender, System.EventArgs e)
        {
            doAlarmMap.hiAlarmLimit = Convert.ToSingle(txtHiLimit.Text);
            doAlarmMap.loAlarmLimit = Convert.ToSingle(txtLoLimit.Text);
            doAlarmMap.alarmMode = (short)cboAlarmMode.SelectedIndex;
            UpdateAlarmConfig();
            GetAlarmConfig();
        }

        private void btnClrAlarmLatch_Click(object sender, System.EventArgs e)
        {
            ClearAlarmLatch();
        }

        /// <summary>
        /// Shared by both Clear Counter buttons. The Tag "0" or "1" picks the counter.
        /// </summary>
        private void ClearCnt(object sender, System.EventArgs e)
        {
            short ch = 0;
            ch = Int16.Parse(((Button)sender).Tag.ToString());
            ClearDICnt(ch);
        }
        #endregion

        #region "Linear Mapping UI"
        /// <summary>
        /// Has no OfflineFlag test. It writes the mapping on/off flag, then, only when mapping is
        /// checked, refreshes the limits and sends each channel's source and target values. The
        /// source values are corrected in the text boxes before sending, and the target values are
        /// sent as typed.
        /// </summary>
        private void btnConfigLinear_Click(object sender, System.EventArgs e)
        {
            short ch = 0, typeCode = 0;
            string sTemp = "";
            CmdDebug cDebug = new CmdDebug("SetLinearModeStatus");
            short status = 0;
            if (ckLinearMap.Checked)
                status = AIProtocol.SetLinearModeStatus(gIO, ref cDebug, 1);
            else
                status = AIProtocol.SetLinearModeStatus(gIO, ref cDebug, 0);
            if (ckLinearMap.Checked)
            {
                UpdateLinearMap();
                for (ch = 0; ch < AICh; ch++)
                {
                    // 87016 modules use the channel's own code. Others use ioConfig.TypeCode,
                    // which indexes rangeL and rangeH the same way.
                    if (ID.IndexOf("87016") >= 0)
                        typeCode = useChTypeCode[ch];
                    else
                        typeCode = ioConfig.TypeCode;

                    if (ch == 0)
                    {
                        // Swaps reversed source bounds first, then clamps them. For example, low
                        // 20 and high -5 with type code 1 under protocol 0 become -5 and 20. A low
                        // of -60 is then raised to -50.
                        if (Convert.ToSingle(txtSourceLow0.Text) > Convert.ToSingle(txtSourceHigh0.Text))
                        {
                            sTemp = txtSourceLow0.Text;
                            txtSourceLow0.Text = txtSourceHigh0.Text;
                            txtSourceHigh0.Text = sTemp; 
                        }
                        // The range comes from rangeL/rangeH, which UpdateLinearMap filled above
                        // for this type code.
                        if (Convert.ToSingle(txtSourceLow0.Text) < rangeL[ch,typeCode])
                            txtSourceLow0.Text = rangeL[ch,typeCode].ToString();
                        if (Convert.ToSingle(txtSourceHigh0.Text) > rangeH[ch,typeCode])
                            txtSourceHigh0.Text = rangeH[ch,typeCode].ToString();
                        cDebug = new CmdDebug("SetLinearMapConfig_"+ch.ToString());

                        status = AIProtocol.SetLinearMapConfig(gIO, ref cDebug, typeCode, ch,
                        Convert.ToSingle(txtSourceLow0.Text), Convert.ToSingle(txtSourceHigh0.Text), Convert.ToSingle(txtTargetLow0.Text), Convert.ToSingle(txtTargetHigh0.Text));
                    }
                    else
                    {
                        if (Convert.ToSingle(txtSourceLow1.Text) > Convert.ToSingle(txtSourceHigh1.Text))
                        {
                            sTemp = txtSourceLow1.Text;
                            txtSourceLow1.Text = txtSourceHigh1.Text;
                            txtSourceHigh1.Text = sTemp; 
                        }
                        if (Convert.ToSingle(txtSourceLow1.Text) < rangeL[ch,typeCode])
                            txtSourceLow1.Text = rangeL[ch,typeCode].ToString();
                        if (Convert.ToSingle(txtSourceHigh1.Text) > rangeH[ch,typeCode])
                            txtSourceHigh1.Text = rangeH[ch,typeCode].ToString();
                        cDebug = new CmdDebug("SetLinearMapConfig_"+ch.ToString());

                        status = AIProtocol.SetLinearMapConfig(gIO, ref cDebug, typeCode, ch,
                        Convert.ToSingle(txtSourceLow1.Text), Convert.ToSingle(txtSourceHigh1.Text), Convert.ToSingle(txtTargetLow1.Text), Convert.ToSingle(txtTargetHigh1.Text));
                    }
                }
            }
        }
        /// <summary>
        /// Fills the allowed source range and its hint text for each channel's type code. Protocol
        /// 0 uses physical units (mV, V, mA). Other protocols use count limits.
        /// </summary>
        private void UpdateLinearMap()
        {
            short tt = 0;
            for (short ch = 0; ch < AICh; ch++)
            {
                if (ID.IndexOf("87016") >= 0)
                    tt = useChTypeCode[ch];
                else
                    tt = ioConfig.TypeCode;

                // Protocol 0 uses physical limits, so code 3 gives ±500 mV. Other protocols give
                // ±5000 counts for the same code. Codes outside 0–6 leave both the range and the
                // hint unchanged.
                if (ioConfig.CProtocol < 1)
                {
                    switch (tt)
                    {
                        case 0:
                            rangeL[ch, tt] = -15.0f;
                            rangeH[ch, tt] = 15.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-15.0, 15.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-15.0, 15.0] mV";
                            break;
                        case 1:
                            rangeL[ch, tt] = -50.0f;
                            rangeH[ch, tt] = 50.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-50.0, 50.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-50.0, 50.0] mV";
                            break;
                        case 2:
                            rangeL[ch, tt] = -100.0f;
                            rangeH[ch, tt] = 100.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-100.0, 100.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-100.0, 100.0] mV";
                            break;
                        case 3:
                            rangeL[ch, tt] = -500.0f;
                            rangeH[ch, tt] = 500.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-500.0, 500.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-500.0, 500.0] mV";
                            break;
                        case 4:
                            rangeL[ch, tt] = -1.0f;
                            rangeH[ch, tt] = 1.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-1.0, 1.0] V";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-1.0, 1.0] V";
                            break;
                        case 5:
                            rangeL[ch, tt] = -2.5f;
                            rangeH[ch, tt] = 2.5f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-2.5, 2.5] V";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-2.5, 2.5] V";
                            break;
                        case 6:
                            rangeL[ch, tt] = -20.0f;
                            rangeH[ch, tt] = 20.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-20.0, 20.0] mA";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-20.0, 20.0] mA";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (tt)
                    {
                        case 0:
                            rangeL[ch, tt] = -15000.0f;
                            rangeH[ch, tt] = 15000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-15000, 15000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-15000, 15000] ";
                            break;
                        case 1:
                            rangeL[ch, tt] = -5000.0f;
                            rangeH[ch, tt] = 5000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-5000, 5000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-5000, 5000] ";
                            break;
                        case 2:
                            rangeL[ch, tt] = -10000.0f;
                            rangeH[ch, tt] = 10000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-10000, 10000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-10000, 10000] ";
                            break;
                        case 3:
                            rangeL[ch, tt] = -5000.0f;
                            rangeH[ch, tt] = 5000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-5000, 5000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-5000, 5000] ";
                            break;
                        case 4:
                            rangeL[ch, tt] = -10000.0f;
                            rangeH[ch, tt] = 10000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-10000, 10000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-10000, 10000] ";
                            break;
                        case 5:
                            rangeL[ch, tt] = -25000.0f;
                            rangeH[ch, tt] = 25000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-25000, 25000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-25000, 25000] ";
                            break;
                        case 6:
                            rangeL[ch, tt] = -20000.0f;
                            rangeH[ch, tt] = 20000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-20000, 20000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-20000, 20000] ";
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        #region "Excitation"
        /// <summary>
        /// The returned status is neither checked nor shown.
        /// </summary>
        private void btnAOPowerOn_Click(object sender, EventArgs e)
        {
            short status = 0;
            CmdDebug cDebug = new CmdDebug("SetExcitationAOAsPowerOn");
            status = AOProtocol.SetPowerOn_AO(gIO, ref cDebug, -1, 0);
        }

        /// <summary>
        /// Reads the excitation output and shows it as "00.000", so 5 shows "05.000". A failed read
        /// leaves the text box unchanged.
        /// </summary>
        private void showExcitation()
        {
            int len = 0;
            float values = 0.0f;
            short status = 0;
            CmdDebug cDebug = new CmdDebug("Read Excitation AO");
            status = AOProtocol.Read_AO(gIO, ref cDebug, -1, 0, ref values, ref len);
            if (status == Var.PASS)
            {
                txtVO.Text = String.Format("{0:00.000}", values);
            }
        }

        /// <summary>
        /// Convert.ToSingle throws on text that is not a number. After the write, showExcitation
        /// reads the value back so the box shows what the device holds.
        /// </summary>
        private void btnWriteAO_Click(object sender, EventArgs e)
        {
            Single vo = Convert.ToSingle(txtVO.Text);
            short status = 0;            
            CmdDebug cDebug = new CmdDebug("Write Excitation AO");
            status = AOProtocol.Write_AO(gIO, ref cDebug, -1, 0, vo, 0);
            showExcitation();
        }
        #endregion
        #region "Event Handler"
        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        /// <summary>
        /// Writes each list line through Document.TLog tagged with the module ID. An exception
        /// stops the loop and is reported.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }


        #endregion
        /// <summary>
        /// 清除所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// components is always null here, so only the base class disposes the controls.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion
        #region "Windows Form Designer generated code"

		/// <summary>
		/// Builds the eight tabs in the order ConfigID relies on, with index 0 for configuration
		/// and index 5 for the watchdog. rdoCh0 and rdoDO start checked. The Tag strings on the DO
		/// boxes, radios and Clear buttons are the channel numbers the handlers parse.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStrain_Gauge));
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbDataFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.lbFilter = new System.Windows.Forms.Label();
            this.cboInputFilter = new System.Windows.Forms.ComboBox();
            this.lbTypeCode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.lbCh1 = new System.Windows.Forms.Label();
            this.lbCh0 = new System.Windows.Forms.Label();
            this.lbSampleRate = new System.Windows.Forms.Label();
            this.cboSampleRate = new System.Windows.Forms.ComboBox();
            this.rdoCh1 = new System.Windows.Forms.RadioButton();
            this.rdoCh0 = new System.Windows.Forms.RadioButton();
            this.tbLinear = new System.Windows.Forms.TabPage();
            this.lbLinearCh1 = new System.Windows.Forms.Label();
            this.txtSourceLow1 = new System.Windows.Forms.TextBox();
            this.txtSourceHigh1 = new System.Windows.Forms.TextBox();
            this.txtTargetLow1 = new System.Windows.Forms.TextBox();
            this.txtTargetHigh1 = new System.Windows.Forms.TextBox();
            this.lbTgtHigh1 = new System.Windows.Forms.Label();
            this.lbTgtLow1 = new System.Windows.Forms.Label();
            this.lbSrcHigh1 = new System.Windows.Forms.Label();
            this.lbSrcLow1 = new System.Windows.Forms.Label();
            this.lbLinearCh0 = new System.Windows.Forms.Label();
            this.btnConfigLinear = new System.Windows.Forms.Button();
            this.ckLinearMap = new System.Windows.Forms.CheckBox();
            this.txtSourceLow0 = new System.Windows.Forms.TextBox();
            this.txtSourceHigh0 = new System.Windows.Forms.TextBox();
            this.txtTargetLow0 = new System.Windows.Forms.TextBox();
            this.txtTargetHigh0 = new System.Windows.Forms.TextBox();
            this.lbTgtHigh0 = new System.Windows.Forms.Label();
            this.lbTgtLow0 = new System.Windows.Forms.Label();
            this.lbSrcHigh0 = new System.Windows.Forms.Label();
            this.lbSrcLow0 = new System.Windows.Forms.Label();
            this.tbExcitation = new System.Windows.Forms.TabPage();
            this.btnWriteAO = new System.Windows.Forms.Button();
            this.lbUnit = new System.Windows.Forms.Label();
            this.btnAOPowerOn = new System.Windows.Forms.Button();
            this.txtVO = new System.Windows.Forms.TextBox();
            this.lbExcitation = new System.Windows.Forms.Label();
            this.tbAlarm = new System.Windows.Forms.TabPage();
            this.btnClearCnt1 = new System.Windows.Forms.Button();
            this.txtDICnt1 = new System.Windows.Forms.TextBox();
            this.lbDIStatus1 = new System.Windows.Forms.Label();
            this.ckDO3 = new System.Windows.Forms.CheckBox();
            this.ckDO2 = new System.Windows.Forms.CheckBox();
            this.rdoSA = new System.Windows.Forms.RadioButton();
            this.rdoPO = new System.Windows.Forms.RadioButton();
            this.rdoDO = new System.Windows.Forms.RadioButton();
            this.btnSetSafeValue = new System.Windows.Forms.Button();
            this.btnSetPowerOn = new System.Windows.Forms.Button();
            this.btnClearCnt0 = new System.Windows.Forms.Button();
            this.lbAlarmMode = new System.Windows.Forms.Label();
            this.lbLowAlarm = new System.Windows.Forms.Label();
            this.lbHighAlarm = new System.Windows.Forms.Label();
            this.btnClrAlarmLatch = new System.Windows.Forms.Button();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.ckDO1 = new System.Windows.Forms.CheckBox();
            this.ckDO0 = new System.Windows.Forms.CheckBox();
            this.cboAlarmMode = new System.Windows.Forms.ComboBox();
            this.txtHiLimit = new System.Windows.Forms.TextBox();
            this.txtLoLimit = new System.Windows.Forms.TextBox();
            this.lbLoDO = new System.Windows.Forms.Label();
            this.lbHiDO = new System.Windows.Forms.Label();
            this.txtDICnt0 = new System.Windows.Forms.TextBox();
            this.lbDIStatus0 = new System.Windows.Forms.Label();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabAI.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbAI.SuspendLayout();
            this.tbLinear.SuspendLayout();
            this.tbExcitation.SuspendLayout();
            this.tbAlarm.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAI
            // 
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tbLinear);
            this.tabAI.Controls.Add(this.tbExcitation);
            this.tabAI.Controls.Add(this.tbAlarm);
            this.tabAI.Controls.Add(this.tbWDT);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(3, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(557, 313);
            this.tabAI.TabIndex = 0;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbDataFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Controls.Add(this.lbFilter);
            this.tbConfiguration.Controls.Add(this.cboInputFilter);
            this.tbConfiguration.Controls.Add(this.lbTypeCode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(549, 284);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbDataFormat
            // 
            this.lbDataFormat.Location = new System.Drawing.Point(11, 169);
            this.lbDataFormat.Name = "lbDataFormat";
            this.lbDataFormat.Size = new System.Drawing.Size(90, 16);
            this.lbDataFormat.Text = "Data Format";
            // 
            // cboDataFormat
            // 
            this.cboDataFormat.Items.Add("Engineering");
            this.cboDataFormat.Items.Add("Percent");
            this.cboDataFormat.Items.Add("2\'s Complement");
            this.cboDataFormat.Location = new System.Drawing.Point(120, 164);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 84;
            this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
            // 
            // lbFilter
            // 
            this.lbFilter.Location = new System.Drawing.Point(13, 197);
            this.lbFilter.Name = "lbFilter";
            this.lbFilter.Size = new System.Drawing.Size(101, 18);
            this.lbFilter.Text = "Filter (60/50Hz)";
            // 
            // cboInputFilter
            // 
            this.cboInputFilter.Items.Add("60Hz");
            this.cboInputFilter.Items.Add("50Hz");
            this.cboInputFilter.Location = new System.Drawing.Point(120, 192);
            this.cboInputFilter.Name = "cboInputFilter";
            this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
            this.cboInputFilter.TabIndex = 83;
            this.cboInputFilter.SelectedIndexChanged += new System.EventHandler(this.cboInputFilter_SelectedIndexChanged);
            // 
            // lbTypeCode
            // 
            this.lbTypeCode.Location = new System.Drawing.Point(11, 141);
            this.lbTypeCode.Name = "lbTypeCode";
            this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
            this.lbTypeCode.Text = "Type Code";
            // 
            // cboTypeCode
            // 
            this.cboTypeCode.Location = new System.Drawing.Point(120, 136);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 82;
            this.cboTypeCode.SelectedIndexChanged += new System.EventHandler(this.cboTypeCode_SelectedIndexChanged);
            // 
            // tbAI
            // 
            this.tbAI.Controls.Add(this.lbCh1);
            this.tbAI.Controls.Add(this.lbCh0);
            this.tbAI.Controls.Add(this.lbSampleRate);
            this.tbAI.Controls.Add(this.cboSampleRate);
            this.tbAI.Controls.Add(this.rdoCh1);
            this.tbAI.Controls.Add(this.rdoCh0);
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(549, 284);
            this.tbAI.Text = "AI";
            // 
            // lbCh1
            // 
            this.lbCh1.Location = new System.Drawing.Point(16, 95);
            this.lbCh1.Name = "lbCh1";
            this.lbCh1.Size = new System.Drawing.Size(61, 25);
            this.lbCh1.Text = "CH:1";
            // 
            // lbCh0
            // 
            this.lbCh0.Location = new System.Drawing.Point(16, 64);
            this.lbCh0.Name = "lbCh0";
            this.lbCh0.Size = new System.Drawing.Size(61, 25);
            this.lbCh0.Text = "CH:0";
            // 
            // lbSampleRate
            // 
            this.lbSampleRate.Location = new System.Drawing.Point(16, 28);
            this.lbSampleRate.Name = "lbSampleRate";
            this.lbSampleRate.Size = new System.Drawing.Size(88, 16);
            this.lbSampleRate.Text = "Sample Rate";
            // 
            // cboSampleRate
            // 
            this.cboSampleRate.Items.Add("2Hz");
            this.cboSampleRate.Items.Add("10Hz");
            this.cboSampleRate.Location = new System.Drawing.Point(123, 21);
            this.cboSampleRate.Name = "cboSampleRate";
            this.cboSampleRate.Size = new System.Drawing.Size(158, 23);
            this.cboSampleRate.TabIndex = 89;
            this.cboSampleRate.SelectedIndexChanged += new System.EventHandler(this.cboSampleRate_SelectedIndexChanged);
            // 
            // rdoCh1
            // 
            this.rdoCh1.Location = new System.Drawing.Point(16, 95);
            this.rdoCh1.Name = "rdoCh1";
            this.rdoCh1.Size = new System.Drawing.Size(60, 25);
            this.rdoCh1.TabIndex = 5;
            this.rdoCh1.TabStop = false;
            this.rdoCh1.Tag = "1";
            this.rdoCh1.Text = "CH:1";
            // 
            // rdoCh0
            // 
            this.rdoCh0.Checked = true;
            this.rdoCh0.Location = new System.Drawing.Point(16, 64);
            this.rdoCh0.Name = "rdoCh0";
            this.rdoCh0.Size = new System.Drawing.Size(60, 25);
            this.rdoCh0.TabIndex = 4;
            this.rdoCh0.Tag = "0";
            this.rdoCh0.Text = "CH:0";
            // 
            // tbLinear
            // 
            this.tbLinear.Controls.Add(this.lbLinearCh1);
            this.tbLinear.Controls.Add(this.txtSourceLow1);
            this.tbLinear.Controls.Add(this.txtSourceHigh1);
            this.tbLinear.Controls.Add(this.txtTargetLow1);
            this.tbLinear.Controls.Add(this.txtTargetHigh1);
            this.tbLinear.Controls.Add(this.lbTgtHigh1);
            this.tbLinear.Controls.Add(this.lbTgtLow1);
            this.tbLinear.Controls.Add(this.lbSrcHigh1);
            this.tbLinear.Controls.Add(this.lbSrcLow1);
            this.tbLinear.Controls.Add(this.lbLinearCh0);
            this.tbLinear.Controls.Add(this.btnConfigLinear);
            this.tbLinear.Controls.Add(this.ckLinearMap);
            this.tbLinear.Controls.Add(this.txtSourceLow0);
            this.tbLinear.Controls.Add(this.txtSourceHigh0);
            this.tbLinear.Controls.Add(this.txtTargetLow0);
            this.tbLinear.Controls.Add(this.txtTargetHigh0);
            this.tbLinear.Controls.Add(this.lbTgtHigh0);
            this.tbLinear.Controls.Add(this.lbTgtLow0);
            this.tbLinear.Controls.Add(this.lbSrcHigh0);
            this.tbLinear.Controls.Add(this.lbSrcLow0);
            this.tbLinear.Location = new System.Drawing.Point(4, 25);
            this.tbLinear.Name = "tbLinear";
            this.tbLinear.Size = new System.Drawing.Size(549, 284);
            this.tbLinear.Text = "Linear Mapping";
            // 
            // lbLinearCh1
            // 
            this.lbLinearCh1.Location = new System.Drawing.Point(8, 152);
            this.lbLinearCh1.Name = "lbLinearCh1";
            this.lbLinearCh1.Size = new System.Drawing.Size(487, 20);
            this.lbLinearCh1.Text = "CH:1";
            // 
            // txtSourceLow1
            // 
            this.txtSourceLow1.Location = new System.Drawing.Point(159, 173);
            this.txtSourceLow1.Name = "txtSourceLow1";
            this.txtSourceLow1.Size = new System.Drawing.Size(85, 23);
            this.txtSourceLow1.TabIndex = 26;
            // 
            // txtSourceHigh1
            // 
            this.txtSourceHigh1.Location = new System.Drawing.Point(159, 197);
            this.txtSourceHigh1.Name = "txtSourceHigh1";
            this.txtSourceHigh1.Size = new System.Drawing.Size(85, 23);
            this.txtSourceHigh1.TabIndex = 25;
            // 
            // txtTargetLow1
            // 
            this.txtTargetLow1.Location = new System.Drawing.Point(410, 173);
            this.txtTargetLow1.Name = "txtTargetLow1";
            this.txtTargetLow1.Size = new System.Drawing.Size(87, 23);
            this.txtTargetLow1.TabIndex = 24;
            // 
            // txtTargetHigh1
            // 
            this.txtTargetHigh1.Location = new System.Drawing.Point(411, 197);
            this.txtTargetHigh1.Name = "txtTargetHigh1";
            this.txtTargetHigh1.Size = new System.Drawing.Size(87, 23);
            this.txtTargetHigh1.TabIndex = 23;
            // 
            // lbTgtHigh1
            // 
            this.lbTgtHigh1.Location = new System.Drawing.Point(257, 199);
            this.lbTgtHigh1.Name = "lbTgtHigh1";
            this.lbTgtHigh1.Size = new System.Drawing.Size(148, 21);
            this.lbTgtHigh1.Text = "Target  High Value (d):";
            // 
            // lbTgtLow1
            // 
            this.lbTgtLow1.Location = new System.Drawing.Point(258, 176);
            this.lbTgtLow1.Name = "lbTgtLow1";
            this.lbTgtLow1.Size = new System.Drawing.Size(141, 21);
            this.lbTgtLow1.Text = "Target  Low Value (c):";
            // 
            // lbSrcHigh1
            // 
            this.lbSrcHigh1.Location = new System.Drawing.Point(6, 199);
            this.lbSrcHigh1.Name = "lbSrcHigh1";
            this.lbSrcHigh1.Size = new System.Drawing.Size(147, 21);
            this.lbSrcHigh1.Text = "Source High Value (b):";
            // 
            // lbSrcLow1
            // 
            this.lbSrcLow1.Location = new System.Drawing.Point(8, 176);
            this.lbSrcLow1.Name = "lbSrcLow1";
            this.lbSrcLow1.Size = new System.Drawing.Size(141, 21);
            this.lbSrcLow1.Text = "Source Low Value (a):";
            // 
            // lbLinearCh0
            // 
            this.lbLinearCh0.Location = new System.Drawing.Point(8, 60);
            this.lbLinearCh0.Name = "lbLinearCh0";
            this.lbLinearCh0.Size = new System.Drawing.Size(487, 20);
            this.lbLinearCh0.Text = "CH:0";
            // 
            // btnConfigLinear
            // 
            this.btnConfigLinear.Location = new System.Drawing.Point(6, 239);
            this.btnConfigLinear.Name = "btnConfigLinear";
            this.btnConfigLinear.Size = new System.Drawing.Size(129, 30);
            this.btnConfigLinear.TabIndex = 12;
            this.btnConfigLinear.Text = "Set Linear Mapping";
            this.btnConfigLinear.Click += new System.EventHandler(this.btnConfigLinear_Click);
            // 
            // ckLinearMap
            // 
            this.ckLinearMap.Location = new System.Drawing.Point(4, 25);
            this.ckLinearMap.Name = "ckLinearMap";
            this.ckLinearMap.Size = new System.Drawing.Size(169, 23);
            this.ckLinearMap.TabIndex = 11;
            this.ckLinearMap.Text = "Enable Linear Mapping";
            // 
            // txtSourceLow0
            // 
            this.txtSourceLow0.Location = new System.Drawing.Point(157, 81);
            this.txtSourceLow0.Name = "txtSourceLow0";
            this.txtSourceLow0.Size = new System.Drawing.Size(85, 23);
            this.txtSourceLow0.TabIndex = 10;
            // 
            // txtSourceHigh0
            // 
            this.txtSourceHigh0.Location = new System.Drawing.Point(157, 105);
            this.txtSourceHigh0.Name = "txtSourceHigh0";
            this.txtSourceHigh0.Size = new System.Drawing.Size(85, 23);
            this.txtSourceHigh0.TabIndex = 9;
            // 
            // txtTargetLow0
            // 
            this.txtTargetLow0.Location = new System.Drawing.Point(408, 83);
            this.txtTargetLow0.Name = "txtTargetLow0";
            this.txtTargetLow0.Size = new System.Drawing.Size(87, 23);
            this.txtTargetLow0.TabIndex = 8;
            // 
            // txtTargetHigh0
            // 
            this.txtTargetHigh0.Location = new System.Drawing.Point(408, 107);
            this.txtTargetHigh0.Name = "txtTargetHigh0";
            this.txtTargetHigh0.Size = new System.Drawing.Size(87, 23);
            this.txtTargetHigh0.TabIndex = 7;
            // 
            // lbTgtHigh0
            // 
            this.lbTgtHigh0.Location = new System.Drawing.Point(255, 107);
            this.lbTgtHigh0.Name = "lbTgtHigh0";
            this.lbTgtHigh0.Size = new System.Drawing.Size(148, 21);
            this.lbTgtHigh0.Text = "Target  High Value (d):";
            // 
            // lbTgtLow0
            // 
            this.lbTgtLow0.Location = new System.Drawing.Point(256, 83);
            this.lbTgtLow0.Name = "lbTgtLow0";
            this.lbTgtLow0.Size = new System.Drawing.Size(141, 21);
            this.lbTgtLow0.Text = "Target  Low Value (c):";
            // 
            // lbSrcHigh0
            // 
            this.lbSrcHigh0.Location = new System.Drawing.Point(4, 107);
            this.lbSrcHigh0.Name = "lbSrcHigh0";
            this.lbSrcHigh0.Size = new System.Drawing.Size(147, 21);
            this.lbSrcHigh0.Text = "Source High Value (b):";
            // 
            // lbSrcLow0
            // 
            this.lbSrcLow0.Location = new System.Drawing.Point(6, 83);
            this.lbSrcLow0.Name = "lbSrcLow0";
            this.lbSrcLow0.Size = new System.Drawing.Size(141, 21);
            this.lbSrcLow0.Text = "Source Low Value (a):";
            // 
            // tbExcitation
            // 
            this.tbExcitation.Controls.Add(this.btnWriteAO);
            this.tbExcitation.Controls.Add(this.lbUnit);
            this.tbExcitation.Controls.Add(this.btnAOPowerOn);
            this.tbExcitation.Controls.Add(this.txtVO);
            this.tbExcitation.Controls.Add(this.lbExcitation);
            this.tbExcitation.Location = new System.Drawing.Point(4, 25);
            this.tbExcitation.Name = "tbExcitation";
            this.tbExcitation.Size = new System.Drawing.Size(549, 284);
            this.tbExcitation.Text = "Excitation";
            // 
            // btnWriteAO
            // 
            this.btnWriteAO.Location = new System.Drawing.Point(408, 36);
            this.btnWriteAO.Name = "btnWriteAO";
            this.btnWriteAO.Size = new System.Drawing.Size(122, 22);
            this.btnWriteAO.TabIndex = 5;
            this.btnWriteAO.Text = "Write AO";
            this.btnWriteAO.Click += new System.EventHandler(this.btnWriteAO_Click);
            // 
            // lbUnit
            // 
            this.lbUnit.Location = new System.Drawing.Point(319, 36);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(65, 19);
            this.lbUnit.Text = "0 ~ 10 V";
            // 
            // btnAOPowerOn
            // 
            this.btnAOPowerOn.Location = new System.Drawing.Point(31, 85);
            this.btnAOPowerOn.Name = "btnAOPowerOn";
            this.btnAOPowerOn.Size = new System.Drawing.Size(156, 26);
            this.btnAOPowerOn.TabIndex = 3;
            this.btnAOPowerOn.Text = "Set As Power On Value";
            this.btnAOPowerOn.Click += new System.EventHandler(this.btnAOPowerOn_Click);
            // 
            // txtVO
            // 
            this.txtVO.Location = new System.Drawing.Point(196, 32);
            this.txtVO.Name = "txtVO";
            this.txtVO.Size = new System.Drawing.Size(117, 23);
            this.txtVO.TabIndex = 2;
            // 
            // lbExcitation
            // 
            this.lbExcitation.Location = new System.Drawing.Point(31, 32);
            this.lbExcitation.Name = "lbExcitation";
            this.lbExcitation.Size = new System.Drawing.Size(159, 23);
            this.lbExcitation.Text = "Excitation Voltage Output";
            // 
            // tbAlarm
            // 
            this.tbAlarm.Controls.Add(this.btnClearCnt1);
            this.tbAlarm.Controls.Add(this.txtDICnt1);
            this.tbAlarm.Controls.Add(this.lbDIStatus1);
            this.tbAlarm.Controls.Add(this.ckDO3);
            this.tbAlarm.Controls.Add(this.ckDO2);
            this.tbAlarm.Controls.Add(this.rdoSA);
            this.tbAlarm.Controls.Add(this.rdoPO);
            this.tbAlarm.Controls.Add(this.rdoDO);
            this.tbAlarm.Controls.Add(this.btnSetSafeValue);
            this.tbAlarm.Controls.Add(this.btnSetPowerOn);
            this.tbAlarm.Controls.Add(this.btnClearCnt0);
            this.tbAlarm.Controls.Add(this.lbAlarmMode);
            this.tbAlarm.Controls.Add(this.lbLowAlarm);
            this.tbAlarm.Controls.Add(this.lbHighAlarm);
            this.tbAlarm.Controls.Add(this.btnClrAlarmLatch);
            this.tbAlarm.Controls.Add(this.btnSetAlarm);
            this.tbAlarm.Controls.Add(this.ckDO1);
            this.tbAlarm.Controls.Add(this.ckDO0);
            this.tbAlarm.Controls.Add(this.cboAlarmMode);
            this.tbAlarm.Controls.Add(this.txtHiLimit);
            this.tbAlarm.Controls.Add(this.txtLoLimit);
            this.tbAlarm.Controls.Add(this.lbLoDO);
            this.tbAlarm.Controls.Add(this.lbHiDO);
            this.tbAlarm.Controls.Add(this.txtDICnt0);
            this.tbAlarm.Controls.Add(this.lbDIStatus0);
            this.tbAlarm.Location = new System.Drawing.Point(4, 25);
            this.tbAlarm.Name = "tbAlarm";
            this.tbAlarm.Size = new System.Drawing.Size(549, 284);
            this.tbAlarm.Text = "DI0/Alarm";
            // 
            // btnClearCnt1
            // 
            this.btnClearCnt1.Location = new System.Drawing.Point(23, 152);
            this.btnClearCnt1.Name = "btnClearCnt1";
            this.btnClearCnt1.Size = new System.Drawing.Size(96, 23);
            this.btnClearCnt1.TabIndex = 86;
            this.btnClearCnt1.Tag = "1";
            this.btnClearCnt1.Text = "Clear Counter";
            this.btnClearCnt1.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtDICnt1
            // 
            this.txtDICnt1.Location = new System.Drawing.Point(125, 151);
            this.txtDICnt1.Name = "txtDICnt1";
            this.txtDICnt1.Size = new System.Drawing.Size(118, 23);
            this.txtDICnt1.TabIndex = 85;
            // 
            // lbDIStatus1
            // 
            this.lbDIStatus1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.lbDIStatus1.Location = new System.Drawing.Point(252, 152);
            this.lbDIStatus1.Name = "lbDIStatus1";
            this.lbDIStatus1.Size = new System.Drawing.Size(51, 23);
            // 
            // ckDO3
            // 
            this.ckDO3.Location = new System.Drawing.Point(310, 21);
            this.ckDO3.Name = "ckDO3";
            this.ckDO3.Size = new System.Drawing.Size(70, 24);
            this.ckDO3.TabIndex = 77;
            this.ckDO3.Tag = "3";
            this.ckDO3.Text = "DO 3";
            // 
            // ckDO2
            // 
            this.ckDO2.Location = new System.Drawing.Point(209, 21);
            this.ckDO2.Name = "ckDO2";
            this.ckDO2.Size = new System.Drawing.Size(69, 24);
            this.ckDO2.TabIndex = 76;
            this.ckDO2.Tag = "2";
            this.ckDO2.Text = "DO 2";
            // 
            // rdoSA
            // 
            this.rdoSA.Location = new System.Drawing.Point(138, 90);
            this.rdoSA.Name = "rdoSA";
            this.rdoSA.Size = new System.Drawing.Size(165, 23);
            this.rdoSA.TabIndex = 69;
            this.rdoSA.Text = "Read Safe Value";
            // 
            // rdoPO
            // 
            this.rdoPO.Location = new System.Drawing.Point(140, 72);
            this.rdoPO.Name = "rdoPO";
            this.rdoPO.Size = new System.Drawing.Size(165, 19);
            this.rdoPO.TabIndex = 68;
            this.rdoPO.Text = "Read Power ON Value";
            // 
            // rdoDO
            // 
            this.rdoDO.Checked = true;
            this.rdoDO.Location = new System.Drawing.Point(140, 51);
            this.rdoDO.Name = "rdoDO";
            this.rdoDO.Size = new System.Drawing.Size(84, 20);
            this.rdoDO.TabIndex = 67;
            this.rdoDO.Text = "Read DO";
            // 
            // btnSetSafeValue
            // 
            this.btnSetSafeValue.Location = new System.Drawing.Point(22, 87);
            this.btnSetSafeValue.Name = "btnSetSafeValue";
            this.btnSetSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSetSafeValue.TabIndex = 66;
            this.btnSetSafeValue.Text = "Set Safe Value";
            this.btnSetSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
            // 
            // btnSetPowerOn
            // 
            this.btnSetPowerOn.Location = new System.Drawing.Point(22, 55);
            this.btnSetPowerOn.Name = "btnSetPowerOn";
            this.btnSetPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnSetPowerOn.TabIndex = 65;
            this.btnSetPowerOn.Text = "Set Power On";
            this.btnSetPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);
            // 
            // btnClearCnt0
            // 
            this.btnClearCnt0.Location = new System.Drawing.Point(23, 124);
            this.btnClearCnt0.Name = "btnClearCnt0";
            this.btnClearCnt0.Size = new System.Drawing.Size(96, 23);
            this.btnClearCnt0.TabIndex = 64;
            this.btnClearCnt0.Tag = "0";
            this.btnClearCnt0.Text = "Clear Counter";
            this.btnClearCnt0.Click += new System.EventHandler(this.ClearCnt);
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new System.Drawing.Point(350, 194);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new System.Drawing.Size(118, 17);
            this.lbAlarmMode.Text = "Alarm Mode";
            this.lbAlarmMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbLowAlarm
            // 
            this.lbLowAlarm.Location = new System.Drawing.Point(226, 194);
            this.lbLowAlarm.Name = "lbLowAlarm";
            this.lbLowAlarm.Size = new System.Drawing.Size(118, 17);
            this.lbLowAlarm.Text = "Low Alarm Limit";
            this.lbLowAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHighAlarm
            // 
            this.lbHighAlarm.Location = new System.Drawing.Point(108, 194);
            this.lbHighAlarm.Name = "lbHighAlarm";
            this.lbHighAlarm.Size = new System.Drawing.Size(118, 17);
            this.lbHighAlarm.Text = "High Alarm Limit";
            this.lbHighAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnClrAlarmLatch
            // 
            this.btnClrAlarmLatch.Location = new System.Drawing.Point(23, 243);
            this.btnClrAlarmLatch.Name = "btnClrAlarmLatch";
            this.btnClrAlarmLatch.Size = new System.Drawing.Size(79, 23);
            this.btnClrAlarmLatch.TabIndex = 63;
            this.btnClrAlarmLatch.Text = "Clear Latch";
            this.btnClrAlarmLatch.Click += new System.EventHandler(this.btnClrAlarmLatch_Click);
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(23, 214);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(79, 23);
            this.btnSetAlarm.TabIndex = 62;
            this.btnSetAlarm.Text = "Set Alarm";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // ckDO1
            // 
            this.ckDO1.Location = new System.Drawing.Point(124, 21);
            this.ckDO1.Name = "ckDO1";
            this.ckDO1.Size = new System.Drawing.Size(70, 24);
            this.ckDO1.TabIndex = 61;
            this.ckDO1.Tag = "1";
            this.ckDO1.Text = "DO 1";
            // 
            // ckDO0
            // 
            this.ckDO0.Location = new System.Drawing.Point(23, 21);
            this.ckDO0.Name = "ckDO0";
            this.ckDO0.Size = new System.Drawing.Size(69, 24);
            this.ckDO0.TabIndex = 60;
            this.ckDO0.Tag = "0";
            this.ckDO0.Text = "DO 0";
            // 
            // cboAlarmMode
            // 
            this.cboAlarmMode.Items.Add("Disable");
            this.cboAlarmMode.Items.Add("Momentary");
            this.cboAlarmMode.Items.Add("Latch");
            this.cboAlarmMode.Location = new System.Drawing.Point(352, 214);
            this.cboAlarmMode.Name = "cboAlarmMode";
            this.cboAlarmMode.Size = new System.Drawing.Size(111, 23);
            this.cboAlarmMode.TabIndex = 59;
            // 
            // txtHiLimit
            // 
            this.txtHiLimit.Location = new System.Drawing.Point(122, 214);
            this.txtHiLimit.Name = "txtHiLimit";
            this.txtHiLimit.Size = new System.Drawing.Size(94, 23);
            this.txtHiLimit.TabIndex = 58;
            // 
            // txtLoLimit
            // 
            this.txtLoLimit.Location = new System.Drawing.Point(236, 214);
            this.txtLoLimit.Name = "txtLoLimit";
            this.txtLoLimit.Size = new System.Drawing.Size(94, 23);
            this.txtLoLimit.TabIndex = 57;
            // 
            // lbLoDO
            // 
            this.lbLoDO.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.lbLoDO.Location = new System.Drawing.Point(236, 243);
            this.lbLoDO.Name = "lbLoDO";
            this.lbLoDO.Size = new System.Drawing.Size(94, 23);
            // 
            // lbHiDO
            // 
            this.lbHiDO.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.lbHiDO.Location = new System.Drawing.Point(122, 243);
            this.lbHiDO.Name = "lbHiDO";
            this.lbHiDO.Size = new System.Drawing.Size(94, 23);
            // 
            // txtDICnt0
            // 
            this.txtDICnt0.Location = new System.Drawing.Point(125, 123);
            this.txtDICnt0.Name = "txtDICnt0";
            this.txtDICnt0.Size = new System.Drawing.Size(118, 23);
            this.txtDICnt0.TabIndex = 56;
            // 
            // lbDIStatus0
            // 
            this.lbDIStatus0.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.lbDIStatus0.Location = new System.Drawing.Point(252, 124);
            this.lbDIStatus0.Name = "lbDIStatus0";
            this.lbDIStatus0.Size = new System.Drawing.Size(51, 23);
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(549, 284);
            this.tbWDT.Text = "WDT";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(549, 284);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(385, 219);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 126;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 218);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 125;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(543, 210);
            this.lstEvent.TabIndex = 124;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(264, 219);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 123;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(549, 284);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(0, 0);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(546, 242);
            this.lstAbout.TabIndex = 1;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 352);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(563, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 322);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 24);
            this.btnExit.TabIndex = 129;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmStrain_Gauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(563, 376);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabAI);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStrain_Gauge";
            this.Text = "frmStrain_Gauge";
            this.Load += new System.EventHandler(this.frmStrain_Gauge_Load);
            this.Activated += new System.EventHandler(this.frmStrain_Gauge_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmStrain_Gauge_Closing);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbAI.ResumeLayout(false);
            this.tbLinear.ResumeLayout(false);
            this.tbExcitation.ResumeLayout(false);
            this.tbAlarm.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		#endregion
	}
}
