/*
 * Windows Forms dialog that monitors one GPS module: it shows position data read from the device
 * and lets the user read and set its digital outputs, power-on values and safe values. The
 * constructor builds the UI and hosts a configuration control and a watchdog control in their
 * tabs, sizing the DO bit arrays from the module's channel count. On first activation the
 * Activated handler runs a polling loop on the UI thread, pumping messages with
 * Application.DoEvents, until Exit, a remind event, closing or an error clears runFlag. Device
 * calls are skipped when the form was opened offline, and EventCenter events feed the status bar,
 * the event log and message boxes.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using NLDP.PROTOCOL;


namespace LANNOTRA
{
	using Utility = global::Utility.Utility;

	/// <summary>
	/// Summary description for frmGPS.
	/// </summary>
	public class frmGPS : System.Windows.Forms.Form
	{
		/// <summary>
		/// Name and version of this assembly, filled by the constructor and listed on the About tab
		/// by LoadVer.
		/// </summary>
		public string assemName = string.Empty;
		public string assemVer = string.Empty;
		private WDTCtrl wdt;
		private ConfigCtrl ioConfig;

		/// <summary>
		/// The CIO of this window's module; OnUpdateIO replaces it.
		/// </summary>
		private CIO gIO;
		/// <summary>
		/// Set on the first Activated event and never cleared; it keeps RunMonitor from starting
		/// twice and gates OnConfigEvent.
		/// </summary>
		private bool frmActivated = false;
		/// <summary>
		/// True from first activation until Exit; gates exception pop-ups and CIO replacement in
		/// OnUpdateIO.
		/// </summary>
		private bool activated = false;
		/// <summary>
		/// Loop condition for RunMonitor; clearing it from Exit, Closing, a remind event or a
		/// monitor error ends polling.
		/// </summary>
		private bool runFlag = false;
		/// <summary>
		/// When true, device calls are skipped and DO power-on and safe values come from the cached
		/// fields.
		/// </summary>
		private bool OfflineFlag = false;
		/// <summary>
		/// Hemisphere strings filled by reference from the last Get_GPS_Data call; they are not
		/// shown in the UI.
		/// </summary>
		private string northSouth = string.Empty;
		private string eastWest = string.Empty;
		/// <summary>
		/// One byte per DO channel (0 or 1), sized to DOCh in ConfigID; doBit holds output states,
		/// the other two the power-on and safe bits read from the device.
		/// </summary>
		private byte[] doBit;
		private byte[] powerOnBit;
		private byte[] safeBit;
		/// <summary>
		/// Packed power-on and safe masks, cached so GetPowerOnSafeConfig can answer offline.
		/// </summary>
		private uint powerONValue = 0;
		private uint safeValue = 0;
		private bool enableLinearMap =false;

		private System.Windows.Forms.TabControl tabGPS;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.TabPage tbGPS;
		private System.Windows.Forms.TabPage tbDO;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.RadioButton rdoSA;
		private System.Windows.Forms.RadioButton rdoPO;
		private System.Windows.Forms.RadioButton rdoDO;
		private System.Windows.Forms.Button btnSetSafeValue;
		private System.Windows.Forms.Button btnSetPowerOn;
		private System.Windows.Forms.CheckBox ckDO1;
		private System.Windows.Forms.CheckBox ckDO0;
		private System.Windows.Forms.TabPage tbWDT;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TextBox txtPosition;
		private System.Windows.Forms.Label lbPosition;
		private System.Windows.Forms.TextBox txtLongitude;
		private System.Windows.Forms.Label lbLongitude;
		private System.Windows.Forms.TextBox txtLatitude;
		private System.Windows.Forms.Label lbLatitude;
		private System.Windows.Forms.TextBox txtUTC;
		private System.Windows.Forms.Label lbUTC;
		private System.Windows.Forms.TextBox txtSettlite;
		private System.Windows.Forms.Label lbDetected;
		private System.Windows.Forms.ProgressBar prgSettlite;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.CheckBox ckReadGPS;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private long gpsUpdateTime = 0;
	
		/// <summary>
		/// Order matters: both hosted controls must exist and InitializeComponent must run before
		/// ConfigID, which adds the controls to tabs and wires the DO checkboxes, and before
		/// LoadUI.
		/// </summary>
		public frmGPS(CIO io, bool ifOffline)
		{
			Assembly ass = Assembly.GetExecutingAssembly();
			AssemblyName assName = ass.GetName();
			assemName = assName.Name;
			assemVer = assName.Version.ToString();
			gIO = io;
			wdt = new WDTCtrl(io, ifOffline);
			ioConfig = new ConfigCtrl(io, ifOffline);
			activated = false;
			InitializeComponent();

			// These handlers are removed in frmGPS_Closing; removing a new delegate works because
			// delegates with the same target and method compare equal.
			EventCenter.doConfigEvent+=new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent+=new EventCenter.ExceptionHandler(OnExceptionMessage);
			// Update IO structure when configuration had changed
			EventCenter.doUpdateIOEvent+=new EventCenter.UpdatedIOHandler(OnUpdateIO);

			try
			{
				OfflineFlag = ifOffline;
				ConfigID();            
                ioConfig.LoadUI();
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message, "Init UI failed ");
			}
		}

		/// <summary>
		/// Shared Click handler for the DO checkboxes; the Tag ("0" or "1") picks the channel, and
		/// the new checked state is written to the device at once.
		/// </summary>
		private void DOButtonHandler(System.Object sender, EventArgs e)
		{
			CheckBox[] port = new CheckBox[2]{ckDO0,ckDO1};
		 
			short Index = 0;
			Index = Int16.Parse(((CheckBox)sender).Tag.ToString());
			if (port[Index].Checked)
			{	
				WriteDO(Index,1);
			}
			else 
			{
				WriteDO(Index,0);
			}
		}

		/// <summary>
		/// Must run before polling, since WriteDO and RunMonitor index the DO bit arrays it
		/// allocates. Tab index 0 is Configuration and 3 is WDT, matching the order tabs are added
		/// in InitializeComponent.
		/// </summary>
		private void ConfigID()
		{
			try
			{
				string ID = gIO.module.ID;
				int fw = Firmware;			
				tabGPS.TabPages[0].Controls.Add(ioConfig);
				tabGPS.TabPages[3].Controls.Add(wdt);                
				#region "Set for DIO Module" 

                doBit = new byte[DOCh];
                powerOnBit = new byte[DOCh];
                safeBit = new byte[DOCh];               
                ioConfig.SupportDelayTime = false;                
                ioConfig.SupportParity = false; 
               
				// Modules whose ID contains 87211 get both DO checkboxes; any other module keeps
				// only DO0 and DO1 is hidden. RunMonitor and ReadDO use the same test before
				// touching channel 1.
				if (gIO.module.ID.IndexOf("87211") >= 0)
				{
					ckDO0.Click += new EventHandler(DOButtonHandler);
					ckDO1.Click += new EventHandler(DOButtonHandler);
				}
				else 
				{
					ckDO0.Click += new EventHandler(DOButtonHandler);
					ckDO1.Visible = false;
				}
				#endregion

				wdt.GetWDTConfig();                
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message, "ConfigID failed ");
			}
		}

		private void OnExceptionMessage(string exceptionSource, string msg)
		{
			if(activated)
			{
				MessageBox.Show(exceptionSource,msg);
			}
		}

		/// <summary>
		/// Routes EventCenter messages by grade, and only after the first activation. pg and ok go
		/// to the status bar, and to the log when Log All Commands is checked; error, checkCOM and
		/// initCheck always log and show a box; remind shows the communication info, stops polling
		/// and closes the form.
		/// </summary>
		private void OnConfigEvent(int grade, string title, string message)
		{
			if (frmActivated){
				switch (grade)	{
					case (int)EventCenter.gradeTag.pg:		// Write Log
                    case (int)EventCenter.gradeTag.ok: 
						if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
						statusBar.Text = title + "==>" + message;
					break;
					case (int)EventCenter.gradeTag.error:		// Show Msg
						MessageBox.Show(message, title);
						lstEvent.Items.Add(title + "==>" + message);
					break;
					case (int)EventCenter.gradeTag.remind:		// Show Configuration
						if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
						MessageBox.Show(Var.communicationConfigInfo,message);
						runFlag = false;
						this.Close();
					break;
					case (int)EventCenter.gradeTag.checkCOM:
						lstEvent.Items.Add(title + "==>" + message);
						MessageBox.Show(Var.communicationConfigError, message);
					break;
                    case (int)EventCenter.gradeTag.initCheck:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                    break;
                				
				}
				// Keeps the UI responsive, since these events can arrive while RunMonitor holds
				// the UI thread.
				Application.DoEvents();
			}
		}

		// Update IO structure
		private void OnUpdateIO(CIO io)		// Update IO structure
		{
			try
			{
				// Before activation and after Exit, configuration updates are ignored and the form
				// keeps its current CIO.
				if (activated) gIO = io; 
			}
			catch(Exception){;}
		}


		/// <summary>
		/// Lists the versions of the two hosted controls, this assembly and the protocol library on
		/// the About tab.
		/// </summary>
		private void LoadVer()
		{
			lstAbout.Items.Add(ioConfig.assemName+".dll Version :" + ioConfig.assemVer);
			lstAbout.Items.Add(wdt.assemName+".dll Version :" + wdt.assemVer);
			lstAbout.Items.Add(assemName+".dll Version :" + assemVer);
			lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
		}
	

		/// <summary>
		/// Clearing activated stops exception boxes and CIO updates while the form shuts down;
		/// clearing runFlag ends the polling loop.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			runFlag = false;			
			activated = false;
				this.Close();
		}

		#region "ICP DAS Protocol"

        /// <summary>
        /// Offline, ReadCnt and ClearDICnt return 0 without contacting the device; otherwise they
        /// return the protocol's code.
        /// </summary>
        private short ReadCnt(ref uint cnt, short chIndex)
        {
            short retCode = 0;
            CmdDebug cmdRecord = new CmdDebug("ReadDICnt_" + chIndex.ToString());
            if (!OfflineFlag)
            {
                retCode = DIOProtocol.ReadDICnt(gIO, ref cmdRecord,chIndex,ref cnt);                
            }
            
            return retCode;
        }

        private short ClearDICnt(short chIndex)
        {
            short retCode = 0;
            CmdDebug cmdRecord = new CmdDebug("ClearDICnt_" + chIndex.ToString());
            if (!OfflineFlag)
            {
                retCode = DIOProtocol.ClearDICnt(gIO, ref cmdRecord, chIndex);                
            }
            return retCode;
        }

        /// <summary>
        /// Online, reads both power-on and safe masks from the device, filling powerOnBit and
        /// safeBit and refreshing the caches; offline, returns the cached masks and leaves the bit
        /// arrays as they are. Online the returned code is that of the safe-value read; offline it
        /// is 0.
        /// </summary>
        private short GetPowerOnSafeConfig(ref uint po,ref uint sa)
        {
            short retCode = 0;
            CmdDebug cmdRecord = new CmdDebug("GetDOPowerONValue");
            if(!OfflineFlag)
            {
                retCode = DIOProtocol.GetDOPowerON(gIO, ref cmdRecord, ref po, powerOnBit);      
                powerONValue = po;
                safeValue = sa;
            }
            else 
            {
                po = powerONValue;
            }
           
            cmdRecord = new CmdDebug("GetDOSafeValue");
            if (!OfflineFlag)
            {
                retCode = DIOProtocol.GetDOSafeValue(gIO, ref cmdRecord, ref sa, safeBit);
                safeValue = sa;
            }
            else
            {
                sa = safeValue;
            }

            return retCode;
        }
              
        /// <summary>
        /// Updates one channel in doBit, then packs every channel into one mask and writes it, so
        /// other channels keep their last state. For example, with DOCh 2 and doBit {1,0}, setting
        /// channel 1 gives 1&lt;&lt;0 + 1&lt;&lt;1 = 3. Offline, nothing changes and 0 is returned.
        /// </summary>
        private short WriteDO(short doIndex, short status)
        {
            ushort writeValue = 0;
            short retCode = 0;
            CmdDebug cmdRecord = new CmdDebug("");
            if(!OfflineFlag)
            {
                cmdRecord = new CmdDebug("WriteDO");
                doBit[doIndex] = (byte)(status & 1);
                for (int ch=0; ch<DOCh; ch++) writeValue += (ushort)(doBit[ch]<<ch);
                retCode = DIOProtocol.WriteDO(gIO, ref cmdRecord, writeValue);
            }
            return retCode;
        }

		#endregion

		#region "hardware inf"

		/// <summary>
		/// Module firmware converted by Utility.ToFirmware; the Load handler prints it as four hex
		/// digits.
		/// </summary>
		public int Firmware	{
			get{	return Utility.ToFirmware(gIO.module.Firmware);		}
		}

		public string ID {
			get{	return gIO.module.ID;		}
		}

		/// <summary>
		/// Channel count reported by the module; sizes the DO bit arrays and bounds every packing
		/// loop.
		/// </summary>
		public short DOCh {
			get	{	return gIO.module.doCh;	}
		}
 
		public short DICh {
			get	{	return gIO.module.diCh;	}
		}

		public short AICh	{
			get	{	return gIO.module.aiCh;	}
		}

		public short CommunicationInterface	{
			get	{	return gIO.useInterface;}
		}

		public short Comport	{
			get	{	return (gIO.usePort);}
		}

		#endregion

		#region GPS Module
		/// <summary>
		/// Runs on the UI thread inside the Activated handler, so Application.DoEvents at the end
		/// of each pass is what lets clicks, Exit and closing be handled; the handler does not
		/// return until runFlag is cleared. Each pass services the watchdog, reads GPS, then either
		/// mirrors live DO states (Read DO) or shows power-on or safe bits with the checkboxes
		/// disabled.
		/// </summary>
		private void RunMonitor()
		{
            uint po = 0,sa = 0;

            while (runFlag)
			{

                // Sends HostOK only when the watchdog control asks for a broadcast, then refreshes
                // its status.
                if (wdt.needBroadcast) wdt.HostOK();
				wdt.WDTStatus();
				Thread.Sleep(2);
                ReadGPS();

                if (rdoDO.Checked)
                {
                    ReadDO();
                }
                else 
                { 
                    ckDO0.Enabled = false;
                    ckDO1.Enabled = false;

                    // Offline this leaves powerOnBit and safeBit as last read, so the checkboxes
                    // show those bits.
                    GetPowerOnSafeConfig(ref po, ref sa);

                    if (rdoPO.Checked)
                    {
                        if (powerOnBit[0] == 1) ckDO0.Checked = true;
                        else ckDO0.Checked = false;

                        if (ID.IndexOf("87211") >= 0)
                        {
                            if (powerOnBit[1] == 1) ckDO1.Checked = true;
                            else ckDO1.Checked = false;
                        }
                    }
                    else 
                    {
                        if (safeBit[0] == 1) ckDO0.Checked = true;
                        else ckDO0.Checked = false;

                        if (ID.IndexOf("87211") >= 0)
                        {
                            if (safeBit[1] == 1) ckDO1.Checked = true;
                            else ckDO1.Checked = false;
                        }

                    }
                }

                Thread.Sleep(5);
                Thread.Sleep(3);
                Application.DoEvents(); 
            } //while(runFlag)

		}

        /// <summary>
        /// Fields are updated only on a zero return code, so a failed read leaves the last values
        /// shown. The progress bar's Maximum is 12 in the designer and ProgressBar.Value throws
        /// outside 0..Maximum; such an exception passes out of RunMonitor and is caught in
        /// frmGPS_Activated.
        /// </summary>
        private short ReadGPS()
        {
            string utcTime = string.Empty;
            string latitude = string.Empty;
            string longitude = string.Empty;
            string positionFix = string.Empty;
            short SatellitesUsed = 0;
            short retCode = 0;
            CmdDebug cmdRecord = new CmdDebug("ReadGPS");
            if (!OfflineFlag)
            {
                retCode = Protocol.Get_GPS_Data(gIO, ref cmdRecord, ref utcTime, ref latitude, ref northSouth, ref longitude, ref eastWest, ref positionFix, ref SatellitesUsed);
                if (retCode == 0)
                {
                    txtUTC.Text = utcTime;
                    txtLatitude.Text = latitude;
                    txtLongitude.Text = longitude;
                    txtPosition.Text = positionFix;
                    txtSettlite.Text = SatellitesUsed.ToString();
                    prgSettlite.Value = SatellitesUsed;
                }
            }           
            return retCode;
        }


		#endregion

		#region "Digital Output funciton"

		/// <summary>
		/// Packs powerOnBit, as filled by the last GetPowerOnSafeConfig read, into a mask (for
		/// example {1,1} gives 3) and writes it; the cache changes only on success online, or
		/// always offline.
		/// </summary>
		private void btnSetPowerOn_Click(object sender, System.EventArgs e)
		{
			short retCode = 0;
			CmdDebug cmdRecord = new CmdDebug("SetPowerON_Value");

			uint writeValue = 0;
			for (int ch=0; ch<DOCh; ch++) writeValue += (uint)(powerOnBit[ch]<<ch);
			

			if(!OfflineFlag)
			{
				retCode = DIOProtocol.SetDOPowerON(gIO, ref cmdRecord, writeValue);
				if(retCode == 0)
				{
					powerONValue = writeValue;
				}
			}
			else
			{
				powerONValue = writeValue;
			}
		}

		/// <summary>
		/// Same steps as btnSetPowerOn_Click, but packing safeBit and sending the safe-value
		/// command.
		/// </summary>
		private void btnSetSafeValue_Click(object sender, System.EventArgs e)
		{
			short retCode = 0;
			CmdDebug cmdRecord = new CmdDebug("SetPower_Safe_Value");
			
			uint writeValue = 0;
			for (int ch=0; ch<DOCh; ch++) writeValue += (ushort)(safeBit[ch]<<ch);
			
			
			if(!OfflineFlag)
			{
				retCode = DIOProtocol.SetSafeValue(gIO, ref cmdRecord, writeValue);
				if(retCode == 0)
				{
					safeValue = writeValue;
				}
			}
			else
			{
				safeValue = writeValue;
			}

		}

        /// <summary>
        /// Enables the checkboxes for live control and, after a successful read, copies doBit into
        /// them; channel 1 only for 87211 modules.
        /// </summary>
        private void ReadDO()
        {
            short retCode =0;
            uint valDO = 0;
            CmdDebug cmdRecord = new CmdDebug("");
            ckDO0.Enabled = true;
            ckDO1.Enabled = true;

            if (!OfflineFlag)
            {
                cmdRecord = new CmdDebug("ReadDO");
                retCode = DIOProtocol.ReadDO(gIO, ref cmdRecord, ref valDO, doBit);
                if (retCode == 0)
                {
                    if (doBit[0] == 1) ckDO0.Checked = true;
                    else ckDO0.Checked = false;

                    if (ID.IndexOf("87211") >= 0)
                    {
                        if (doBit[1] == 1) ckDO1.Checked = true;
                        else ckDO1.Checked = false;
                    }
                }
            } 
        }

		#endregion

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		/// <summary>
		/// Writes each event line under the module ID; an exception stops at that line and is
		/// reported through EventCenter.
		/// </summary>
		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				for(int i=0; i<lstEvent.Items.Count;i++)
				{
					Document.TLog(ID, lstEvent.Items[i].ToString());
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at SaveEventMessage" );
			}
		}


		#region "Form Load, Activated and Closing"
		private void frmGPS_Load(object sender, System.EventArgs e)
		{
			try
			{
				activated = false;
				LoadVer();
				ioConfig.SaveUILanguage(Controls);
				ioConfig.LoadUILanguage(Controls);
				
				// Both branches load the configuration and watchdog settings; the online branch
				// adds a 100 ms pause.
				if(OfflineFlag)
				{
					ioConfig.GetConfig();
					wdt.GetWDTConfig();
				}
				else
				{
					ioConfig.GetConfig();
					wdt.GetWDTConfig();
                    Thread.Sleep(100);   
				}
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at FormLoad");
			}
			// Runs even if loading threw. Firmware appears as four hex digits, so 258 shows as
			// Firmware[0102].
			this.Text = this.ID + "Firmware[" + string.Format("{0:X4}",this.Firmware) + "]";
			EventCenter.ActivatedEvent(this.ID);
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if(Convert.ToInt16(txtSettlite.Text) > 2)
			{
			}
			
		}

		/// <summary>
		/// Stops the loop and detaches from EventCenter so events raised after closing no longer
		/// reach this form.
		/// </summary>
		private void frmGPS_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			timer1.Enabled = false;
			runFlag = false;			
			EventCenter.doConfigEvent-=new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent-=new EventCenter.ExceptionHandler(OnExceptionMessage);
			// Update IO structure when configuration had changed
			EventCenter.doUpdateIOEvent-=new EventCenter.UpdatedIOHandler(OnUpdateIO);				
		}

		/// <summary>
		/// frmActivated keeps later activations, including ones raised during DoEvents, from
		/// starting a second loop. The call blocks here until polling ends; an exception stops
		/// polling and is reported, and since frmActivated stays true the loop is not restarted.
		/// </summary>
		private void frmGPS_Activated(object sender, System.EventArgs e)
		{
			if(!frmActivated)
			{
				frmActivated = true;
				runFlag = true;			
				activated = true;
				#region "MutiRead and Monitoring"	
				try
				{
					RunMonitor();
				}
				catch(Exception ex)
				{
					runFlag = false;
					timer1.Enabled = false;
					EventCenter.Raise(ex.Message + frmActivated.ToString(), "Run Monitor Error frmActivated " + frmActivated.ToString());
				}
				#endregion
			}

		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only when called from Dispose(), not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGPS));
			this.tabGPS = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.tbGPS = new System.Windows.Forms.TabPage();
			this.txtSettlite = new System.Windows.Forms.TextBox();
			this.lbDetected = new System.Windows.Forms.Label();
			this.prgSettlite = new System.Windows.Forms.ProgressBar();
			this.txtPosition = new System.Windows.Forms.TextBox();
			this.lbPosition = new System.Windows.Forms.Label();
			this.txtLongitude = new System.Windows.Forms.TextBox();
			this.lbLongitude = new System.Windows.Forms.Label();
			this.txtLatitude = new System.Windows.Forms.TextBox();
			this.lbLatitude = new System.Windows.Forms.Label();
			this.txtUTC = new System.Windows.Forms.TextBox();
			this.lbUTC = new System.Windows.Forms.Label();
			this.tbDO = new System.Windows.Forms.TabPage();
			this.rdoSA = new System.Windows.Forms.RadioButton();
			this.rdoPO = new System.Windows.Forms.RadioButton();
			this.rdoDO = new System.Windows.Forms.RadioButton();
			this.btnSetSafeValue = new System.Windows.Forms.Button();
			this.btnSetPowerOn = new System.Windows.Forms.Button();
			this.ckDO1 = new System.Windows.Forms.CheckBox();
			this.ckDO0 = new System.Windows.Forms.CheckBox();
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
			this.timer1 = new System.Windows.Forms.Timer();
			this.ckReadGPS = new System.Windows.Forms.CheckBox();
			this.tabGPS.SuspendLayout();
			this.tbGPS.SuspendLayout();
			this.tbDO.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabGPS
			// 
			this.tabGPS.Controls.Add(this.tbConfiguration);
			this.tabGPS.Controls.Add(this.tbGPS);
			this.tabGPS.Controls.Add(this.tbDO);
			this.tabGPS.Controls.Add(this.tbWDT);
			this.tabGPS.Controls.Add(this.tbEvent);
			this.tabGPS.Controls.Add(this.tbAbout);
			this.tabGPS.Location = new System.Drawing.Point(3, 3);
			this.tabGPS.Name = "tabGPS";
			this.tabGPS.SelectedIndex = 0;
			this.tabGPS.Size = new System.Drawing.Size(602, 321);
			this.tabGPS.TabIndex = 0;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(594, 305);
			this.tbConfiguration.Text = "Configuration";
			// 
			// tbGPS
			// 
			this.tbGPS.Controls.Add(this.ckReadGPS);
			this.tbGPS.Controls.Add(this.txtSettlite);
			this.tbGPS.Controls.Add(this.lbDetected);
			this.tbGPS.Controls.Add(this.prgSettlite);
			this.tbGPS.Controls.Add(this.txtPosition);
			this.tbGPS.Controls.Add(this.lbPosition);
			this.tbGPS.Controls.Add(this.txtLongitude);
			this.tbGPS.Controls.Add(this.lbLongitude);
			this.tbGPS.Controls.Add(this.txtLatitude);
			this.tbGPS.Controls.Add(this.lbLatitude);
			this.tbGPS.Controls.Add(this.txtUTC);
			this.tbGPS.Controls.Add(this.lbUTC);
			this.tbGPS.Location = new System.Drawing.Point(4, 25);
			this.tbGPS.Name = "tbGPS";
			this.tbGPS.Size = new System.Drawing.Size(594, 291);
			this.tbGPS.Text = "GPS";
			// 
			// txtSettlite
			// 
			this.txtSettlite.Location = new System.Drawing.Point(190, 170);
			this.txtSettlite.Name = "txtSettlite";
			this.txtSettlite.Size = new System.Drawing.Size(81, 23);
			this.txtSettlite.TabIndex = 16;
			this.txtSettlite.Text = "0";
			// 
			// lbDetected
			// 
			this.lbDetected.Location = new System.Drawing.Point(14, 172);
			this.lbDetected.Name = "lbDetected";
			this.lbDetected.Size = new System.Drawing.Size(165, 21);
			this.lbDetected.Text = "Detected Settlites Counts";
			// 
			// prgSettlite
			// 
			this.prgSettlite.Location = new System.Drawing.Point(14, 199);
			this.prgSettlite.Maximum = 12;
			this.prgSettlite.Name = "prgSettlite";
			this.prgSettlite.Size = new System.Drawing.Size(515, 63);
			this.prgSettlite.Value = 5;
			// 
			// txtPosition
			// 
			this.txtPosition.Location = new System.Drawing.Point(144, 104);
			this.txtPosition.Name = "txtPosition";
			this.txtPosition.Size = new System.Drawing.Size(94, 23);
			this.txtPosition.TabIndex = 9;
			this.txtPosition.Text = "0";
			// 
			// lbPosition
			// 
			this.lbPosition.Location = new System.Drawing.Point(14, 104);
			this.lbPosition.Name = "lbPosition";
			this.lbPosition.Size = new System.Drawing.Size(139, 22);
			this.lbPosition.Text = "Position Fix Indicator";
			// 
			// txtLongitude
			// 
			this.txtLongitude.Location = new System.Drawing.Point(144, 75);
			this.txtLongitude.Name = "txtLongitude";
			this.txtLongitude.Size = new System.Drawing.Size(94, 23);
			this.txtLongitude.TabIndex = 6;
			// 
			// lbLongitude
			// 
			this.lbLongitude.Location = new System.Drawing.Point(14, 75);
			this.lbLongitude.Name = "lbLongitude";
			this.lbLongitude.Size = new System.Drawing.Size(73, 22);
			this.lbLongitude.Text = "Longitude";
			// 
			// txtLatitude
			// 
			this.txtLatitude.Location = new System.Drawing.Point(144, 46);
			this.txtLatitude.Name = "txtLatitude";
			this.txtLatitude.Size = new System.Drawing.Size(94, 23);
			this.txtLatitude.TabIndex = 3;
			// 
			// lbLatitude
			// 
			this.lbLatitude.Location = new System.Drawing.Point(14, 46);
			this.lbLatitude.Name = "lbLatitude";
			this.lbLatitude.Size = new System.Drawing.Size(55, 22);
			this.lbLatitude.Text = "Latitude";
			// 
			// txtUTC
			// 
			this.txtUTC.Location = new System.Drawing.Point(144, 17);
			this.txtUTC.Name = "txtUTC";
			this.txtUTC.Size = new System.Drawing.Size(94, 23);
			this.txtUTC.TabIndex = 1;
			// 
			// lbUTC
			// 
			this.lbUTC.Location = new System.Drawing.Point(14, 17);
			this.lbUTC.Name = "lbUTC";
			this.lbUTC.Size = new System.Drawing.Size(73, 22);
			this.lbUTC.Text = "UTC Time";
			// 
			// tbDO
			// 
			this.tbDO.Controls.Add(this.rdoSA);
			this.tbDO.Controls.Add(this.rdoPO);
			this.tbDO.Controls.Add(this.rdoDO);
			this.tbDO.Controls.Add(this.btnSetSafeValue);
			this.tbDO.Controls.Add(this.btnSetPowerOn);
			this.tbDO.Controls.Add(this.ckDO1);
			this.tbDO.Controls.Add(this.ckDO0);
			this.tbDO.Location = new System.Drawing.Point(4, 25);
			this.tbDO.Name = "tbDO";
			this.tbDO.Size = new System.Drawing.Size(594, 292);
			this.tbDO.Text = "DO";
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
			// tbWDT
			// 
			this.tbWDT.Location = new System.Drawing.Point(4, 25);
			this.tbWDT.Name = "tbWDT";
			this.tbWDT.Size = new System.Drawing.Size(594, 301);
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
			this.tbEvent.Size = new System.Drawing.Size(594, 292);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(399, 252);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 126;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(17, 251);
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
			this.lstEvent.Size = new System.Drawing.Size(588, 242);
			this.lstEvent.TabIndex = 124;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(278, 252);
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
			this.tbAbout.Size = new System.Drawing.Size(594, 292);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(0, 0);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(591, 290);
			this.lstAbout.TabIndex = 1;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 361);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(608, 24);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(10, 330);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(126, 24);
			this.btnExit.TabIndex = 129;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ckReadGPS
			// 
			this.ckReadGPS.Location = new System.Drawing.Point(331, 167);
			this.ckReadGPS.Name = "ckReadGPS";
			this.ckReadGPS.Size = new System.Drawing.Size(175, 25);
			this.ckReadGPS.TabIndex = 23;
			this.ckReadGPS.Text = "Receive GPS Data";
			this.ckReadGPS.Visible = false;
			// 
			// frmGPS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(608, 385);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.tabGPS);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGPS";
			this.Text = "GPS Module";
			this.Load += new System.EventHandler(this.frmGPS_Load);
			this.Activated += new System.EventHandler(this.frmGPS_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmGPS_Closing);
			this.tabGPS.ResumeLayout(false);
			this.tbGPS.ResumeLayout(false);
			this.tbDO.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion	
	}
}
