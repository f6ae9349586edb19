/*
 * A user control that reads a module's serial settings from the device through Protocol calls on
 * the shared CIO object, shows them, and writes back the ones the user changes. These settings are
 * protocol, address, baud-rate code, parity and stop bits, checksum, data-format byte and response
 * delay. Each setting is held twice: a use* field for what the device last reported or accepted,
 * and a tmp* field for what the user asked for. The property getters read use* fields (or the CIO
 * object) and the setters write tmp* fields. The Set button stages the controls through those
 * setters, calls UpdateModuleConfig to send what differs, then calls GetConfig to re-read and
 * redisplay. ShowCommunicationUI needs LoadUI to have filled the combo boxes first, and in offline
 * mode GetConfig, UpdateModuleConfig and the delay methods skip the device.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLDP.COMMON;
using NLDP.PROTOCOL;
namespace LANNOTRA
{
    public class ConfigCtrl : UserControl
    {
        /// <summary>
        /// Shared I/O descriptor for the module: it supplies protocol, address, slot and
        /// supported-protocol values, and receives TT and FF after a successful read or write.
        /// </summary>
        private CIO gIO;
        private System.Windows.Forms.NumericUpDown txtAddress;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Label lbHex;
        private System.Windows.Forms.Label lbDelayTime;
        private System.Windows.Forms.TextBox txtDelayTime;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.Label lbChecksum;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.ComboBox cboChecksum;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.ComboBox cboProtocol;
        private System.Windows.Forms.ComboBox cboBaudrate;
        //Variables for advanced settings
        private byte useNetAddress = 1;
        /// <summary>
        /// These defaults stand until GetConfig reads the device; UpdateModuleConfig decides what
        /// to send by comparing each tmp field with its use twin.
        /// </summary>
        private byte tmpNetAddress = 1;
        private byte useTypeCode = 0x40;
        private byte tmpTypeCode = 0x40;
        /// <summary>
        /// Baud rate is kept as a code, not a rate: the combo box lists Var.BaudRateSelection from
        /// index 10 down to 3, so code = 10 - SelectedIndex.
        /// </summary>
        private byte useBaudrate = 10;
        private byte tmpBaudrate = 10;
        private byte useChecksum = 0;
        private byte tmpChecksum = 0;
        /// <summary>
        /// Data-format byte; its bit 6 also carries the checksum flag.
        /// </summary>
        private byte useFF = 0;
        private byte tmpFF = 0;
        /// <summary>
        /// One byte per bit of the data-format byte, bit 0 first; SetFFBit rebuilds tmpFF from the
        /// first eight entries only, so the ninth is never folded in.
        /// </summary>
        private byte[] ffBit = new byte[9];
        private byte useProtocol = 0;
        private byte tmpProtocol = 0;
        private bool parityChanged = false;
        /// <summary>
        /// Parity codes are 0 for none, 1 for odd and 2 for even, as GetConfig decodes them; stop
        /// bits are 1 or 2.
        /// </summary>
        private byte useParity = 0;
        private byte useDataBit = 8;
        private byte useStopBit = 1;
        private byte tmpParity = 0;
        private byte tmpDataBit = 8;
        private byte tmpStopBit = 1;
        private byte supportedProtocol = 0x00;


        private float useDelayTime = 0;
        private float tmpDelayTime = 0;
        /// <summary>
        /// Read by LoadUI and by the delay methods, so it has to be set before LoadUI to affect the
        /// controls; when false the delay calls return 0 without touching the device.
        /// </summary>
        public bool SupportDelayTime = false;
        public bool SupportParity = false;

        
        private bool activated = false;

        /// <summary>
        /// Filled once in the constructor from the executing assembly's name and version and from
        /// the Protocol library version.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;

        private bool OffLineFlag = false;
        private NLDP.COMMON.Structure.AutoConfigStruct offlineConfig = new NLDP.COMMON.Structure.AutoConfigStruct();
       
        private System.ComponentModel.IContainer components = null;
        
        public ConfigCtrl(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly execAssem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName classAssemName = execAssem.GetName();
            assemName = classAssemName.Name;
            assemVer = classAssemName.Version.ToString();
            protoVer = Protocol.GetVersion();
            // InitializeComponent has to run first because it creates txtAddress and cboChecksum,
            // whose limits are set below.
            InitializeComponent();

            gIO = io;
            OffLineFlag = ifOffline;
            activated = false;
            // The protocol is taken from the CIO object, and GetConfig and UpdateModuleConfig
            // choose their device path from it.
            useProtocol = (byte)gIO.useProtocol;
            
            // The address range depends on the protocol: protocol 0 or below allows the full byte
            // 0..255, while any other protocol allows 1..247 and disables the checksum choice.
            if (gIO.useProtocol < 1)
            {
                txtAddress.Maximum = Byte.MaxValue;
                txtAddress.Minimum = 0;
            }
            else
            {
                txtAddress.Maximum = 247;
                txtAddress.Minimum = 1;
                cboChecksum.Enabled = false;
            }
            // The starting address comes from the I/O object; GetConfig never reads it back from
            // the device.
            useNetAddress = (byte)io.netAddress;

            if (ifOffline)
            {
                if (Document.configArr[gIO.slotLocate] != null)
                {
                    if (Document.configArr[gIO.slotLocate].ConfigID == gIO.module.ID)
                    {
 
                    }
                }
            }
        }
        
        /// <summary>
        /// base.Dispose() runs through the Dispose(bool) override below, so components are released
        /// too.
        /// </summary>
        public void Release()
        {
            activated = false;
            base.Dispose();
        }


        #region init

        /// <summary>
        /// Reads device values into both the use* and tmp* fields, so a fresh read discards any
        /// staged change, then redisplays them and notifies listeners through OnUpdateIOEvent. For
        /// protocol 0, one GetModuleConfig call returns the type code, a config byte and a
        /// data-format byte. Any other protocol reads only the type code, and baud and parity keep
        /// their previous values. A failed call leaves the fields unchanged but still refreshes the
        /// UI, and exceptions are reported rather than thrown.
        /// </summary>
        public void GetConfig()
        {
            short retcode = 0x00;
            byte tt = 0x00;
            byte configs = 0x00;
            byte dataFormat = 0x00;
            string strErr = string.Empty;
            try
            {
                if (OffLineFlag == false)
                {
                    if (useProtocol == 0)
                    {
                        NLDP.PROTOCOL.CmdDebug cmdDebug = new NLDP.PROTOCOL.CmdDebug("GetModuleConfig");
                        retcode = LANNOTRA.Protocol.GetModuleConfig(gIO, ref cmdDebug, ref tt, ref configs, ref dataFormat);
                        if (retcode == (short)ERRORCODE.NoError)
                        {
                            int mode;
                            //  Device Type
                            useTypeCode = tt;
                            tmpTypeCode = tt;

                            //Parity
                            mode = 0;

                            // The config byte packs the baud code in its low six bits and the
                            // parity mode in its top two; for example, 0x8A gives baud code 0x0A =
                            // 10 and mode (0x80 >> 6) = 2.
                            useBaudrate = (byte)(configs & 0x3F);
                            tmpBaudrate = useBaudrate;

                            mode = (configs & 0xC0) >> 6;
                            // Mode 1 is the only two-stop-bit case, and default also catches mode
                            // 0; UpdateModuleConfig rebuilds the same mode when writing, so both
                            // mappings must stay in step.
                            switch (mode)
                            {
                                default:		// NP_PARITY_NONE 0x00: // None parity 8N1
                                    useParity = 0x00;
                                    tmpParity = 0x00;
                                    useStopBit = 1;
                                    tmpStopBit = 1;
                                    break;
                                case 1:  //NP_PARITY_NON_8N2: // None parity 8N2
                                    useParity = 0x00;
                                    tmpParity = 0x00;
                                    useStopBit = 2;
                                    tmpStopBit = 2;
                                    break;
                                case 2:  //NP_PARITY_EVEN_7E1: // Even parity
                                    useParity = 0x02;
                                    tmpParity = 0x02;
                                    useStopBit = 1;
                                    tmpStopBit = 1;
                                    break;
                                case 3:  //NP_PARITY_ODD_7E1: // ODD parity
                                    useParity = 0x01;
                                    tmpParity = 0x01;
                                    useStopBit = 1;
                                    tmpStopBit = 1;
                                    break;
                            }
                            //Checksum  
                            useChecksum = (byte)((dataFormat & 0x40) >> 6);
                            // For example, a format byte of 0x4C gives checksum 1 and 0x0C gives
                            // 0.
                            tmpChecksum = useChecksum;

                            //Data Format                  
                            Protocol.toBinary(dataFormat, 8, ffBit);
                            // ffBit is refreshed from the same byte, so later SetFFBit calls start
                            // from the device value and tmpFF equals useFF until the user changes
                            // something.
                            tmpFF = dataFormat;
                            useFF = dataFormat;

                            // The CIO object gets the fresh type and format codes before
                            // OnUpdateIOEvent fires below.
                            gIO.TT = tt;
                            gIO.FF = dataFormat;
                        }
                    }
                    else
                    {
                        NLDP.PROTOCOL.CmdDebug cmdDebug = new NLDP.PROTOCOL.CmdDebug("GetModuleTypeCode");
                        // For non-zero protocols only the type code is read, and the ref argument
                        // writes straight into useTypeCode.
                        Protocol.GetModuleTypeCode(gIO, ref cmdDebug, ref useTypeCode);
                        tmpTypeCode = useTypeCode;
                    }
                }

	                //UpdateUI
                ShowCommunicationUI();
                // GetDelayTime writes the delay text box itself, and returns at once when delay
                // time is unsupported.
                GetDelayTime();
                EventCenter.OnUpdateIOEvent(gIO);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetConfig");
            }
           
        }


        /// <summary>
        /// Builds the combo lists in the order the rest of the class indexes them. Parity positions
        /// 0..3 mean none with 1 stop bit, none with 2 stop bits, even, and odd, as
        /// btnSetting_Click and ShowCommunicationUI decode them.
        /// </summary>
        public void LoadUI()
        {
            try
            {
                // The supported-protocol value sets how many protocol names appear: -1 or 0 gives
                // one, 1 gives two, 3 gives three, and any other value leaves the list empty.
                short tmpSupProt = SupportProtocol;
                if ((tmpSupProt == -1) || (tmpSupProt == 0))
                {
                    cboProtocol.Items.Add(Var.protocolStr[0]);  //NP
                }
                else if (tmpSupProt == 1)
                {
                    cboProtocol.Items.Add(Var.protocolStr[0]);  //NP
                    cboProtocol.Items.Add(Var.protocolStr[1]);  //MR
                }
                else if (tmpSupProt == 3)
                {
                    cboProtocol.Items.Add(Var.protocolStr[0]);  //NP
                    cboProtocol.Items.Add(Var.protocolStr[1]);  //MR
                    cboProtocol.Items.Add(Var.protocolStr[2]);  //MODBUS
                }             
                
                if (!SupportDelayTime) txtDelayTime.Enabled = false;
                if (!SupportParity)  cboParity.Enabled = false;

                // Codes 10 down to 3 make eight entries, so position 0 is code 10 and position 7
                // is code 3.
                for (int i = 10; i >= 3; i--)
                {
                    cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());
                }

                cboChecksum.Items.Add(Var.checksumStr[0]);
                cboChecksum.Items.Add(Var.checksumStr[1]);

                for (int i =0; i<4; i++)
                {
                    cboParity.Items.Add(Var.parityS[i]+"-"+Var.parityString[i]);
                }

                // A slot location other than -1 locks every communication control and forces the
                // address to 0. Minimum is lowered first because setting Value below a
                // NumericUpDown's Minimum throws.
                if (SlotLocate != -1)
                {
                    cboProtocol.Enabled = false;
                    cboBaudrate.Enabled = false;
                    cboParity.Enabled = false;
                    cboChecksum.Enabled = false;
                    txtAddress.Minimum = 0;
                    txtAddress.Value = 0;
                    txtAddress.Enabled = false;
                    txtDelayTime.Enabled = false;
                }

  
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "LoadUI failed ");
            }
        }
        /// <summary>
        /// Stores one bit and rebuilds tmpFF from all eight stored bits, so bits set earlier or
        /// read by GetConfig are kept. An index of 8 or more stores nothing but still rebuilds.
        /// Example: with only bit 2 set, SetFFBit(6, 1) gives tmpFF = 0x04 | 0x40 = 0x44.
        /// </summary>
        public void SetFFBit(int index, byte Val)
        {
            if (index < 8)
            {
                ffBit[index] = Val;

            }
            tmpFF = 0;
            for (int i = 0; i < 8; i++)
            {
                tmpFF |= (byte)((ffBit[i] << i));
            }           
        }

        /// <summary>
        /// Returns the staged bit, which includes pending changes and not only the device value;
        /// indexes 0..8 are in range.
        /// </summary>
        public byte GetFFBit(int index)
        {
            return ffBit[index];
        


        }


        #endregion

        /// <summary>
        /// Sends only settings whose tmp value differs from the use value and copies tmp to use
        /// after each accepted write, so repeating the call without new changes sends nothing.
        /// Protocol 0 packs address, type code, baud plus parity mode, and format into one
        /// SetModuleConfig call, then changes the protocol separately. Other protocols use separate
        /// calls for communication parameters, address and type code. It returns OP_FAIL when the
        /// combined write fails and -1 when reading the name back fails.
        /// </summary>
        public short UpdateModuleConfig()
        {
            bool ifNewSetting = false;
            CmdDebug cmdDebug;
            byte mode = 0;
            short retcode = 0;
	        try
	        {
		        string tmpid = string.Empty;
                if (OffLineFlag == false)
                {
                    if (useProtocol == 0)
                    {
                        cmdDebug = new CmdDebug("SetModuleConfig");

                        // Rebuilds the two-bit parity mode that GetConfig decoded: two stop bits
                        // give mode 1 whatever the parity, otherwise none gives 0, odd gives 3 and
                        // even gives 2, and a parity code outside 0..2 leaves mode 0.
                        if (tmpStopBit == 2)
                        {
                            mode = 1;
                        }
                        else
                        {
                            switch (tmpParity)
                            {
                                case 0x00:
                                    mode = 0;
                                    break;
                                case 0x01:
                                    mode = 3;
                                    break;
                                case 0x02:
                                    mode = 2;
                                    break;
                            }
                        }
            			

		                // Either group of differences triggers the same SetModuleConfig call; a
		                // baud, checksum or parity change selects the extended command, and it
		                // wins when both groups differ because it is set second.
		                if((tmpFF != useFF) || (tmpNetAddress != useNetAddress) || (tmpTypeCode != useTypeCode) )
                        {
			                cmdDebug.cmdType = NPCOMMAND.SET_MODULE_CONFIG;
			                ifNewSetting = true;
		                }

		                if((tmpBaudrate != useBaudrate) || (tmpChecksum != useChecksum) || (tmpParity != useParity) )
		                {
                            cmdDebug.cmdType = NPCOMMAND.SET_MODULE_CONFIG_EX;
			                ifNewSetting = true;                  
		                }
			
		                //Data must be updated. 
		                if (ifNewSetting)
		                {  
			                // Baud code and mode share one byte: code 10 with even parity (mode 2)
			                // sends 10 + (2 << 6) = 138 = 0x8A.
			                retcode = Protocol.SetModuleConfig(gIO, ref cmdDebug, tmpNetAddress, tmpTypeCode, 
                                (byte)(tmpBaudrate+(mode<<6)), tmpFF);
    				            
			                if (retcode != (short)ERRORCODE.NoError)
				                return (short)ERRORCODE.OP_FAIL;
    					
			                //Move control successfully, upate ID field. 		
			                if (useNetAddress == 0)
			                {
				                // When the old address is 0, the module name is read back and
				                // stored as the module ID. If that read fails, the host is told
				                // the address is 0, an error event with command and reply is
				                // logged, and nothing is copied to the use fields.
				                tmpid = string.Empty;
				                retcode = Protocol.GetModuleName(gIO, ref tmpid);
                                if (retcode == (short)ERRORCODE.NoError)
                                {
                                    gIO.module.ID = tmpid;
                                }
                                else
                                {
                                    EventCenter.UpdateAddress(0);
                                    EventCenter.ConfigEvent((int)EVENTTYPE.ET_ERROR, DateTime.Now + " :: " + cmdDebug.cmdName + "Cmd=" +
                                        cmdDebug.cmd + "; Rec=" + cmdDebug.rec
                                        , "Error Code=" + retcode + " (" + Var.ErrorCodeStr[retcode] + ")");
                                    return -1;
                                }

				                // Address, type and format become current only after the write
				                // succeeds; the baud, checksum and parity use fields are not set
				                // here and are refreshed by the GetConfig that btnSetting_Click
				                // runs next.
				                useNetAddress = tmpNetAddress;
				                useTypeCode = tmpTypeCode;
                                useFF = tmpFF;
                                gIO.TT = useTypeCode;
                                gIO.FF = useFF;
                               

			                }
			                else
			                {
				                useNetAddress = tmpNetAddress;
				                useTypeCode = tmpTypeCode;
				                useFF = tmpFF;
                                gIO.TT = useTypeCode;
                                gIO.FF = useFF;
			                }

		                }//End of If(ifNewSetting)


		                //Updatre Protocol
		                if((tmpProtocol != useProtocol))
		                {
			                // The protocol is changed after the other settings with its own
			                // command, and useProtocol moves only on success, so a failed change
			                // stays pending for the next call.
			                cmdDebug = new CmdDebug("SetModuleProtocol");
                            cmdDebug.cmdType = NPCOMMAND.SET_MODULE_CONFIG_EX;

                            retcode = Protocol.SetModuleProtocol(gIO, ref cmdDebug, tmpProtocol);

			                if(retcode == (short)ERRORCODE.NoError)
				                useProtocol = tmpProtocol;
		                }

                    }
                    else
                    {
    			       //Updatre Communication Parameter
		                if((tmpBaudrate != useBaudrate) || (tmpProtocol != useProtocol) || (tmpParity != useParity) )
		                    ifNewSetting = true;

		                //Data must be updated. 
		                if (ifNewSetting)
		                {  
			                // Baud, parity and protocol go out together in one
			                // SetCommunicationPara call; checksum and stop bits are not sent on
			                // this path.
			                cmdDebug = new CmdDebug("SetCommunicationPara");
                            retcode = Protocol.SetCommunicationPara(gIO, ref cmdDebug, tmpBaudrate, tmpParity, tmpProtocol);
                            if (retcode == (short)ERRORCODE.NoError)
                            {
                                useBaudrate = tmpBaudrate;
                                useParity = tmpParity;
                                useProtocol = tmpProtocol;
                            }
                        }


			                //Update address
			                if(tmpNetAddress != useNetAddress)
			                {
				                // The address change is its own command; on failure useNetAddress
				                // keeps its old value, so the difference stays pending.
				                cmdDebug = new CmdDebug("SetModbusAddress");

				                retcode = Protocol.SetModbusAddress(gIO, ref cmdDebug, tmpNetAddress);
				                if (retcode == (short)ERRORCODE.NoError)
					                useNetAddress = tmpNetAddress;				
			                }

			                //Update type code
			                if (gIO.module.ID.IndexOf("7080") >= 0)
			                {
                                if (tmpTypeCode != useTypeCode)
				                {
					                cmdDebug = new CmdDebug("SetModuleType");
					                // On success the CIO type code is updated and FF is set again
					                // from the current useFF.
					                retcode = Protocol.SetModuleTypeCode(gIO, ref cmdDebug, tmpTypeCode);
					                if (retcode == (short)ERRORCODE.NoError)
					                {
						                useTypeCode = tmpTypeCode;
                                        gIO.TT = useTypeCode;
                                        gIO.FF = useFF;
					                }						
				                }
			                }
			                else
                            {
                                if (tmpTypeCode != useTypeCode)
                                {
                                    cmdDebug = new CmdDebug("SetModuleType");
                                    retcode = Protocol.SetModuleTypeCode(gIO, ref cmdDebug, tmpTypeCode);
                                    if (retcode == (short)ERRORCODE.NoError)
                                    {
                                        useTypeCode = tmpTypeCode;
                                        gIO.TT = useTypeCode;
                                        gIO.FF = useFF;
                                    }
                                }
                            }

                    }
                }
                else
                {
                    //if offline only assign value to ff, netaddr and ttt
                    useFF = tmpFF;
                    // Offline nothing reaches a device; baud, parity, checksum and protocol stay
                    // staged in their tmp fields.
                    useNetAddress = tmpNetAddress;
                    useTypeCode = tmpTypeCode;
                    
                }

	        }
            catch (Exception ex)
            {
                // Exceptions are reported through EventCenter, and the method then returns
                // NoError.
                EventCenter.Raise(ex.Message, "Exception at UpdateModuleConfig");
            }
	        return (short)ERRORCODE.NoError;
        }
        /// <summary>
        /// Writes the delay, then reads it back so the text box shows what the device holds. It
        /// returns 0 when delay time is unsupported, -1 when offline, and otherwise the write's
        /// return code.
        /// </summary>
        public short SetDelayTime(short delayT)
        {
            short retcode; 
            if (!SupportDelayTime)  return 0;
            
            retcode = -1;
            CmdDebug cmdDebug = new CmdDebug("SetDelayTime");
            if (OffLineFlag == false)
            {
                retcode = Protocol.SetResponseDelayTime(gIO, ref cmdDebug, delayT);
                GetDelayTime();
            }
            return retcode;
        }
        /// <summary>
        /// Reads the device delay into the text box. The text is set even when the read fails,
        /// showing whatever tmpDelayT holds: 0 unless the call wrote to it.
        /// </summary>
        private short GetDelayTime()
        {
            short tmpDelayT = 0;
            short retcode;
            CmdDebug cmdDebug;
            if (!SupportDelayTime) return 0;
            retcode = -1;
            cmdDebug = new CmdDebug("GetDelayTime");
            if (OffLineFlag == false)
            {    
                retcode = Protocol.GetResponseDelayTime(gIO, ref cmdDebug, ref tmpDelayT);
                txtDelayTime.Text = tmpDelayT.ToString();
                
            }
            return retcode;
        }

        #region property

        public short CommunicationInterface
        {
            get { return gIO.useInterface; }
        }
        public short Comport
        {
            get { return gIO.usePort; }
        }

        /// <summary>
        /// Getters report device values and setters only stage changes, so reading right after a
        /// set returns the old value until the change is written and read back.
        /// </summary>
        public byte Parity
        {
            get { return useParity; }
            set {tmpParity = value; }
        }

        public byte DataBit
        {
            // Comes from the CIO object, not a local field, and has no setter.
            get { return (byte)gIO.useDataBit;} //always 8bit 
       
        }

        public byte StopBit
        {
            get { return useStopBit; }
            set { tmpStopBit = value; }
        }

        public byte Address
        {
            get { return useNetAddress; }
            set { tmpNetAddress = value; }
        }
        public byte TypeCode
        {
            get { return useTypeCode; }
            set { tmpTypeCode = value; }
        }
        public byte BaudRate
        {
            get { return useBaudrate; }
            set { tmpBaudrate = value; }
        }

        public Boolean Checksum
        {
            get
            {
                // Any stored value other than 1 reads as false.
                if (useChecksum == 1)
                    return true;
                else
                    return false;
            }
            // Checksum is bit 6 of the data-format byte, matching the (dataFormat & 0x40) >> 6 read in
            // GetConfig, so the flag and tmpFF are kept in step.
            set
            {
                if (value == true)
                {
                    SetFFBit(6, 1);
                    tmpChecksum = 1;
                }
                else
                {
                    SetFFBit(6, 0);
                    tmpChecksum = 0;
                }

            }
        }
        /// <summary>
        /// Collects name and text pairs for the given controls, going one level into each tab page,
        /// and saves them under the module ID as the English set. Combo boxes, text boxes, list
        /// boxes and controls with empty text are skipped. Tab page titles are saved even when
        /// empty, and NumericUpDown is skipped only inside tab pages.
        /// </summary>
        public void SaveUILanguage(Control.ControlCollection parentControls)
        {
            string key = string.Empty;
            string value = string.Empty;
            // The two lists are parallel: entry i of aValues is the text of the control named by
            // entry i of aKeys, which SetUIText relies on.
            ArrayList aKeys = new ArrayList();
            ArrayList aValues = new ArrayList();
            string txtValue = string.Empty;
            try
            {
                for (int i = 0; i < parentControls.Count; i++)
                {
                    Control objCtrl = parentControls[i];

                    if (objCtrl is ComboBox) continue;
                    if (objCtrl is TextBox) continue;

                    if (objCtrl is TabControl)
                    {
                        TabControl objTabCtrl = (TabControl)objCtrl;
                        for (int j = 0; j < objTabCtrl.TabPages.Count; j++)
                        {
                            key = objTabCtrl.TabPages[j].Name;
                            value = objTabCtrl.TabPages[j].Text;
                            aKeys.Add(key);
                            aValues.Add(value);

                            foreach (Control objTabCtrlCtrl in objTabCtrl.TabPages[j].Controls)
                            {
                                if (objTabCtrlCtrl is ComboBox) continue;
                                if (objTabCtrlCtrl is TextBox) continue;
                                if (objTabCtrlCtrl is NumericUpDown) continue;
                                if (objTabCtrlCtrl is ListBox) continue;
                                
                                key = objTabCtrlCtrl.Name.ToString();
                                value = objTabCtrlCtrl.Text;

                                if ((value != "") && (value != null))
                                {
                                    aKeys.Add(key);
                                    aValues.Add(value);
                                }
                            }
                        }

                    }
                    else if (objCtrl is ListBox) continue;
                    else
                    {
                        key = objCtrl.Name.ToString();
                        value = objCtrl.Text;
                        if ((value != "") && (value != null))
                        {
                            aKeys.Add(key);
                            aValues.Add(value);
                        }
                    }
                }
                
                
                Document.SaveUILanguage(gIO.module.ID,"English",aKeys,aValues,false);

            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// The counterpart of SaveUILanguage: sets the texts of the same controls from the
        /// module's language file in the configured language.
        /// </summary>
        public void LoadUILanguage(Control.ControlCollection parentControls)
        {
            ArrayList aKeys = new ArrayList();
            ArrayList aValues = new ArrayList();
            ArrayList languages = new ArrayList();
            int current = -1;
            try
            {
                // The language at index current is used; with no current language an empty name is
                // passed, and if loading fails no text changes.
                Document.LoadLanguageList(ref languages, ref current);
                string language = current >= 0 ? (string)languages[current] : "";
                if (!Document.LoadLanguage(gIO.module.ID, language, ref aKeys, ref aValues)) return;

                for (int i = 0; i < parentControls.Count; i++)
                {
                    Control objCtrl = parentControls[i];
                    // Skips the same control kinds as SaveUILanguage so that the keys match; a
                    // top-level NumericUpDown is still looked up, and a missing key leaves its
                    // text alone.
                    if (objCtrl is ComboBox || objCtrl is TextBox || objCtrl is ListBox) continue;

                    if (objCtrl is TabControl)
                    {
                        foreach (TabPage objPage in ((TabControl)objCtrl).TabPages)
                        {
                            // Tab page titles are looked up by page name, as SaveUILanguage stores
                            // them.
                            SetUIText(objPage, aKeys, aValues);
                            foreach (Control objTabCtrlCtrl in objPage.Controls)
                            {
                                if (objTabCtrlCtrl is ComboBox || objTabCtrlCtrl is TextBox || objTabCtrlCtrl is NumericUpDown || objTabCtrlCtrl is ListBox) continue;
                                SetUIText(objTabCtrlCtrl, aKeys, aValues);
                            }
                        }
                    }
                    else SetUIText(objCtrl, aKeys, aValues);
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// A key with no text in the language file reads as "0" and leaves the text as it is.
        /// </summary>
        private static void SetUIText(Control objCtrl, ArrayList aKeys, ArrayList aValues)
        {
            // Lookup is by exact control name and takes the first match; a control whose name was
            // not saved keeps its text.
            int k = aKeys.IndexOf(objCtrl.Name);
            if (k >= 0 && (string)aValues[k] != "0") objCtrl.Text = (string)aValues[k];
        }

        /// <summary>
        /// The getter reads the CIO object rather than useProtocol, while the setter only stages
        /// tmpProtocol for UpdateModuleConfig.
        /// </summary>
        public byte CProtocol
        {
            get { return (byte)gIO.useProtocol; }
            set { tmpProtocol = value; }
        }

        /// <summary>
        /// The raw supported-protocol value from the CIO object; LoadUI turns -1, 0, 1 and 3 into
        /// list sizes.
        /// </summary>
        public short SupportProtocol
        {
            get {return gIO.supportedProtocol; }
           
        }
        /// <summary>
        /// LoadUI locks the communication controls for any value other than -1.
        /// </summary>
        public short SlotLocate
        {
            get { return gIO.slotLocate; }
        }
        #endregion

        #region Event
        /// <summary>
        /// Stages each control's value through the property setters and writes the delay at once.
        /// It then sends the staged changes with UpdateModuleConfig and lets GetConfig redisplay
        /// from the use fields, so the controls end up showing what was accepted.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {            
			Address = (byte)txtAddress.Value;
            // Inverts LoadUI's baud list: position 0 gives code 10 and position 2 gives 8; with
            // nothing selected, SelectedIndex is -1, giving code 11.
            BaudRate = (byte)(10-cboBaudrate.SelectedIndex);
            // Any checksum position above 0 counts as on.
            if (cboChecksum.SelectedIndex > 0)
                Checksum = true;
            else
                Checksum = false;
            // A delay that is not a number is not sent; the other settings still are.
            short delayT;
            if (short.TryParse(txtDelayTime.Text, out delayT)) SetDelayTime(delayT);
			// Maps list positions back to a parity code and stop bits exactly as
			// ShowCommunicationUI maps them forward; an unselected list (-1) stages nothing.
			switch (cboParity.SelectedIndex)
            {
                case 0:
                    Parity = 0x00;
                    StopBit = 1;
                    break;
                case 1:
                    Parity = 0x00;
                    StopBit = 2;
                    break;
                case 2:
                    Parity = 0x02;
                    StopBit = 1;
                    break;
                case 3:
                    Parity = 0x01;
                    StopBit = 1;
                    break;
            }
            // Position 2 stands for protocol 3, as ShowCommunicationUI shows it.
            CProtocol = (byte)(cboProtocol.SelectedIndex == 2 ? 3 : cboProtocol.SelectedIndex);
            UpdateModuleConfig();
            GetConfig();
        }
        
    
        #endregion


        #region ShowUI

        /// <summary>
        /// Selects each control from the getters, which read use fields and the CIO object, so
        /// staged tmp values are never shown.
        /// </summary>
        private void ShowCommunicationUI()
        {
            try
            {
                if (CProtocol == 3) cboProtocol.SelectedIndex = 2;
                else cboProtocol.SelectedIndex = CProtocol;
                // An address outside txtAddress's Minimum..Maximum throws into the catch below,
                // and the controls after it keep their old selection.
                txtAddress.Value = Address;
                // Code 10 selects position 0 and code 3 selects position 7; a code above 10 or
                // below 3 gives an index outside the list and throws into the catch.
                cboBaudrate.SelectedIndex = 10 - BaudRate;
                if (Checksum == true) cboChecksum.SelectedIndex = 1;
                else cboChecksum.SelectedIndex = 0;
                // Parity none splits on stop bits, and any unknown parity code falls back to
                // position 0.
                if (Parity == 0) 
                {
                    if (StopBit == 1) cboParity.SelectedIndex = 0;
                    else cboParity.SelectedIndex = 1;                  
                }
                else if (Parity == 2) 
                {
                    cboParity.SelectedIndex = 2;                 
                }
                else if (Parity == 1) 
                {
                    cboParity.SelectedIndex = 3;               
                }
                else
                {
                    cboParity.SelectedIndex = 0;     
                }
               
                
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ShowCommunicationUI failed ");
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the Set button to btnSetting_Click; the
        /// address box starts at range 0..255 with value 1 before the constructor narrows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAddress = new System.Windows.Forms.NumericUpDown();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lbHex = new System.Windows.Forms.Label();
            this.lbDelayTime = new System.Windows.Forms.Label();
            this.txtDelayTime = new System.Windows.Forms.TextBox();
            this.lbParity = new System.Windows.Forms.Label();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.lbAddress = new System.Windows.Forms.Label();
            this.cboChecksum = new System.Windows.Forms.ComboBox();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(120, 37);
            this.txtAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(79, 24);
            this.txtAddress.TabIndex = 102;
            this.txtAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(259, 253);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(76, 24);
            this.btnSetting.TabIndex = 101;
            this.btnSetting.Text = "Set";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lbHex
            // 
            this.lbHex.Location = new System.Drawing.Point(205, 40);
            this.lbHex.Name = "lbHex";
            this.lbHex.Size = new System.Drawing.Size(50, 17);
            this.lbHex.Text = "01H";
            this.lbHex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbDelayTime
            // 
            this.lbDelayTime.Location = new System.Drawing.Point(13, 256);
            this.lbDelayTime.Name = "lbDelayTime";
            this.lbDelayTime.Size = new System.Drawing.Size(102, 20);
            this.lbDelayTime.Text = "Response Delay";
            // 
            // txtDelayTime
            // 
            this.txtDelayTime.Location = new System.Drawing.Point(121, 253);
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.Size = new System.Drawing.Size(53, 23);
            this.txtDelayTime.TabIndex = 100;
            this.txtDelayTime.Text = "0";
            // 
            // lbParity
            // 
            this.lbParity.Location = new System.Drawing.Point(13, 93);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(42, 19);
            this.lbParity.Text = "Parity";
            // 
            // lbChecksum
            // 
            this.lbChecksum.Location = new System.Drawing.Point(11, 119);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(67, 16);
            this.lbChecksum.Text = "Checksum";
            // 
            // lbBaudrate
            // 
            this.lbBaudrate.Location = new System.Drawing.Point(13, 67);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(67, 21);
            this.lbBaudrate.Text = "Baud Rate";
            // 
            // lbProtocol
            // 
            this.lbProtocol.Location = new System.Drawing.Point(13, 12);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Size = new System.Drawing.Size(66, 22);
            this.lbProtocol.Text = "Protocol";
            // 
            // lbAddress
            // 
            this.lbAddress.Location = new System.Drawing.Point(12, 39);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(65, 17);
            this.lbAddress.Text = "Address";
            // 
            // cboChecksum
            // 
            this.cboChecksum.Location = new System.Drawing.Point(120, 114);
            this.cboChecksum.Name = "cboChecksum";
            this.cboChecksum.Size = new System.Drawing.Size(124, 23);
            this.cboChecksum.TabIndex = 99;
            // 
            // cboParity
            // 
            this.cboParity.Location = new System.Drawing.Point(120, 89);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(124, 23);
            this.cboParity.TabIndex = 98;
            // 
            // cboProtocol
            // 
            this.cboProtocol.Location = new System.Drawing.Point(120, 11);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(124, 23);
            this.cboProtocol.TabIndex = 97;
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.Location = new System.Drawing.Point(120, 63);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(124, 23);
            this.cboBaudrate.TabIndex = 96;
            // 
            // ConfigCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.lbHex);
            this.Controls.Add(this.lbDelayTime);
            this.Controls.Add(this.txtDelayTime);
            this.Controls.Add(this.lbParity);
            this.Controls.Add(this.lbChecksum);
            this.Controls.Add(this.lbBaudrate);
            this.Controls.Add(this.lbProtocol);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.cboChecksum);
            this.Controls.Add(this.cboParity);
            this.Controls.Add(this.cboProtocol);
            this.Controls.Add(this.cboBaudrate);
            this.Name = "ConfigCtrl";
            this.Size = new System.Drawing.Size(484, 294);
            this.ResumeLayout(false);
        }
    }
}
