using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
namespace LANNOTRA
{
    using NLDP.PROTOCOL;
    using Utility = global::Utility.Utility;

    public class CounterForm : System.Windows.Forms.Form
    {

        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( CounterForm));
            this.tab84 = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbFreqFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.tbCntVal = new System.Windows.Forms.TabPage();
            this.lbDIXORLPF = new System.Windows.Forms.Label();
            this.lbDIXOR = new System.Windows.Forms.Label();
            this.lbDILPF7 = new System.Windows.Forms.Label();
            this.lbDILPF6 = new System.Windows.Forms.Label();
            this.lbDILPF5 = new System.Windows.Forms.Label();
            this.lbDILPF4 = new System.Windows.Forms.Label();
            this.lbDILPF3 = new System.Windows.Forms.Label();
            this.lbDILPF2 = new System.Windows.Forms.Label();
            this.lbDILPF1 = new System.Windows.Forms.Label();
            this.lbDILPF0 = new System.Windows.Forms.Label();
            this.cboFreqMode7 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode6 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode5 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode4 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode3 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode2 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode1 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboFreqMode0 = new System.Windows.Forms.ComboBox();
            this.lbDI7 = new System.Windows.Forms.Label();
            this.lbDI6 = new System.Windows.Forms.Label();
            this.lbDI5 = new System.Windows.Forms.Label();
            this.lbDI4 = new System.Windows.Forms.Label();
            this.lbDI3 = new System.Windows.Forms.Label();
            this.lbDI2 = new System.Windows.Forms.Label();
            this.lbDI1 = new System.Windows.Forms.Label();
            this.lbDI0 = new System.Windows.Forms.Label();
            this.lbFUTimeout = new System.Windows.Forms.Label();
            this.txtFreqTimeout = new System.Windows.Forms.TextBox();
            this.lbFreqTimeout = new System.Windows.Forms.Label();
            this.btnFreqTimeout = new System.Windows.Forms.Button();
            this.lbOVF7 = new System.Windows.Forms.Label();
            this.cboChMode7 = new System.Windows.Forms.ComboBox();
            this.btnClr7 = new System.Windows.Forms.Button();
            this.txtVal7 = new System.Windows.Forms.TextBox();
            this.ckCh7 = new System.Windows.Forms.CheckBox();
            this.lbOVF6 = new System.Windows.Forms.Label();
            this.cboChMode6 = new System.Windows.Forms.ComboBox();
            this.btnClr6 = new System.Windows.Forms.Button();
            this.txtVal6 = new System.Windows.Forms.TextBox();
            this.ckCh6 = new System.Windows.Forms.CheckBox();
            this.lbOVF5 = new System.Windows.Forms.Label();
            this.cboChMode5 = new System.Windows.Forms.ComboBox();
            this.btnClr5 = new System.Windows.Forms.Button();
            this.txtVal5 = new System.Windows.Forms.TextBox();
            this.ckCh5 = new System.Windows.Forms.CheckBox();
            this.lbOVF4 = new System.Windows.Forms.Label();
            this.cboChMode4 = new System.Windows.Forms.ComboBox();
            this.btnClr4 = new System.Windows.Forms.Button();
            this.txtVal4 = new System.Windows.Forms.TextBox();
            this.ckCh4 = new System.Windows.Forms.CheckBox();
            this.lbOVF3 = new System.Windows.Forms.Label();
            this.cboChMode3 = new System.Windows.Forms.ComboBox();
            this.btnClr3 = new System.Windows.Forms.Button();
            this.txtVal3 = new System.Windows.Forms.TextBox();
            this.ckCh3 = new System.Windows.Forms.CheckBox();
            this.lbOVF2 = new System.Windows.Forms.Label();
            this.lbOverflow = new System.Windows.Forms.Label();
            this.cboChMode2 = new System.Windows.Forms.ComboBox();
            this.btnClr2 = new System.Windows.Forms.Button();
            this.txtVal2 = new System.Windows.Forms.TextBox();
            this.ckCh2 = new System.Windows.Forms.CheckBox();
            this.lbOVF1 = new System.Windows.Forms.Label();
            this.lbValue = new System.Windows.Forms.Label();
            this.cboChMode1 = new System.Windows.Forms.ComboBox();
            this.btnClr1 = new System.Windows.Forms.Button();
            this.txtVal1 = new System.Windows.Forms.TextBox();
            this.ckCh1 = new System.Windows.Forms.CheckBox();
            this.lbOVF0 = new System.Windows.Forms.Label();
            this.lbCntMode = new System.Windows.Forms.Label();
            this.cboChMode0 = new System.Windows.Forms.ComboBox();
            this.btnClr0 = new System.Windows.Forms.Button();
            this.txtVal0 = new System.Windows.Forms.TextBox();
            this.ckCh0 = new System.Windows.Forms.CheckBox();
            this.tbXORLPF = new System.Windows.Forms.TabPage();
            this.btnLPF7 = new System.Windows.Forms.Button();
            this.btnLPF6 = new System.Windows.Forms.Button();
            this.btnLPF5 = new System.Windows.Forms.Button();
            this.btnLPF4 = new System.Windows.Forms.Button();
            this.btnLPF3 = new System.Windows.Forms.Button();
            this.btnLPF2 = new System.Windows.Forms.Button();
            this.btnLPF1 = new System.Windows.Forms.Button();
            this.btnLPF0 = new System.Windows.Forms.Button();
            this.lbX7 = new System.Windows.Forms.Label();
            this.lbLU7 = new System.Windows.Forms.Label();
            this.txtLPF7 = new System.Windows.Forms.TextBox();
            this.ckLPF7 = new System.Windows.Forms.CheckBox();
            this.ckXOR7 = new System.Windows.Forms.CheckBox();
            this.lbX6 = new System.Windows.Forms.Label();
            this.lbLU6 = new System.Windows.Forms.Label();
            this.txtLPF6 = new System.Windows.Forms.TextBox();
            this.ckLPF6 = new System.Windows.Forms.CheckBox();
            this.ckXOR6 = new System.Windows.Forms.CheckBox();
            this.lbX5 = new System.Windows.Forms.Label();
            this.lbLU5 = new System.Windows.Forms.Label();
            this.txtLPF5 = new System.Windows.Forms.TextBox();
            this.ckLPF5 = new System.Windows.Forms.CheckBox();
            this.ckXOR5 = new System.Windows.Forms.CheckBox();
            this.lbX4 = new System.Windows.Forms.Label();
            this.lbLU4 = new System.Windows.Forms.Label();
            this.txtLPF4 = new System.Windows.Forms.TextBox();
            this.ckLPF4 = new System.Windows.Forms.CheckBox();
            this.ckXOR4 = new System.Windows.Forms.CheckBox();
            this.lbX3 = new System.Windows.Forms.Label();
            this.lbLU3 = new System.Windows.Forms.Label();
            this.txtLPF3 = new System.Windows.Forms.TextBox();
            this.ckLPF3 = new System.Windows.Forms.CheckBox();
            this.ckXOR3 = new System.Windows.Forms.CheckBox();
            this.lbX2 = new System.Windows.Forms.Label();
            this.lbLU2 = new System.Windows.Forms.Label();
            this.txtLPF2 = new System.Windows.Forms.TextBox();
            this.ckLPF2 = new System.Windows.Forms.CheckBox();
            this.ckXOR2 = new System.Windows.Forms.CheckBox();
            this.lbX1 = new System.Windows.Forms.Label();
            this.lbLU1 = new System.Windows.Forms.Label();
            this.txtLPF1 = new System.Windows.Forms.TextBox();
            this.ckLPF1 = new System.Windows.Forms.CheckBox();
            this.ckXOR1 = new System.Windows.Forms.CheckBox();
            this.lbX0 = new System.Windows.Forms.Label();
            this.lbLU0 = new System.Windows.Forms.Label();
            this.txtLPF0 = new System.Windows.Forms.TextBox();
            this.ckLPF0 = new System.Windows.Forms.CheckBox();
            this.ckXOR0 = new System.Windows.Forms.CheckBox();
            this.tbPrsetMax = new System.Windows.Forms.TabPage();
            this.btnPresetMax7 = new System.Windows.Forms.Button();
            this.btnPresetMax6 = new System.Windows.Forms.Button();
            this.btnPresetMax5 = new System.Windows.Forms.Button();
            this.btnPresetMax4 = new System.Windows.Forms.Button();
            this.btnPresetMax3 = new System.Windows.Forms.Button();
            this.btnPresetMax2 = new System.Windows.Forms.Button();
            this.btnPresetMax1 = new System.Windows.Forms.Button();
            this.btnPresetMax0 = new System.Windows.Forms.Button();
            this.lbPM7 = new System.Windows.Forms.Label();
            this.lbPM6 = new System.Windows.Forms.Label();
            this.lbPM5 = new System.Windows.Forms.Label();
            this.lbPM4 = new System.Windows.Forms.Label();
            this.lbPM3 = new System.Windows.Forms.Label();
            this.lbPM2 = new System.Windows.Forms.Label();
            this.lbPM1 = new System.Windows.Forms.Label();
            this.lbPM0 = new System.Windows.Forms.Label();
            this.ckStopOnOV7 = new System.Windows.Forms.CheckBox();
            this.txtMax7 = new System.Windows.Forms.TextBox();
            this.txtPreset7 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV6 = new System.Windows.Forms.CheckBox();
            this.txtMax6 = new System.Windows.Forms.TextBox();
            this.txtPreset6 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV5 = new System.Windows.Forms.CheckBox();
            this.txtMax5 = new System.Windows.Forms.TextBox();
            this.txtPreset5 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV4 = new System.Windows.Forms.CheckBox();
            this.txtMax4 = new System.Windows.Forms.TextBox();
            this.txtPreset4 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV3 = new System.Windows.Forms.CheckBox();
            this.txtMax3 = new System.Windows.Forms.TextBox();
            this.txtPreset3 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV2 = new System.Windows.Forms.CheckBox();
            this.txtMax2 = new System.Windows.Forms.TextBox();
            this.txtPreset2 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV1 = new System.Windows.Forms.CheckBox();
            this.txtMax1 = new System.Windows.Forms.TextBox();
            this.txtPreset1 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV0 = new System.Windows.Forms.CheckBox();
            this.txtMax0 = new System.Windows.Forms.TextBox();
            this.txtPreset0 = new System.Windows.Forms.TextBox();
            this.lbMax = new System.Windows.Forms.Label();
            this.lbPreset = new System.Windows.Forms.Label();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.tab84.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbCntVal.SuspendLayout();
            this.tbXORLPF.SuspendLayout();
            this.tbPrsetMax.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab84
            // 
            this.tab84.Controls.Add(this.tbConfiguration);
            this.tab84.Controls.Add(this.tbCntVal);
            this.tab84.Controls.Add(this.tbXORLPF);
            this.tab84.Controls.Add(this.tbPrsetMax);
            this.tab84.Controls.Add(this.tbEvent);
            this.tab84.Controls.Add(this.tbAbout);
            this.tab84.Location = new System.Drawing.Point(3, 3);
            this.tab84.Name = "tab84";
            this.tab84.SelectedIndex = 0;
            this.tab84.Size = new System.Drawing.Size(617, 329);
            this.tab84.TabIndex = 0;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbFreqFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(609, 300);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbFreqFormat
            // 
            this.lbFreqFormat.Location = new System.Drawing.Point(3, 141);
            this.lbFreqFormat.Name = "lbFreqFormat";
            this.lbFreqFormat.Size = new System.Drawing.Size(116, 20);
            this.lbFreqFormat.Text = "Frequency Format";
            // 
            // cboDataFormat
            // 
            this.cboDataFormat.Items.Add("Engineering");
            this.cboDataFormat.Items.Add("Hex Format");
            this.cboDataFormat.Items.Add("Raw Hex");
            this.cboDataFormat.Location = new System.Drawing.Point(125, 138);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 0;
            this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
            // 
            // tbCntVal
            // 
            this.tbCntVal.Controls.Add(this.lbDIXORLPF);
            this.tbCntVal.Controls.Add(this.lbDIXOR);
            this.tbCntVal.Controls.Add(this.lbDILPF7);
            this.tbCntVal.Controls.Add(this.lbDILPF6);
            this.tbCntVal.Controls.Add(this.lbDILPF5);
            this.tbCntVal.Controls.Add(this.lbDILPF4);
            this.tbCntVal.Controls.Add(this.lbDILPF3);
            this.tbCntVal.Controls.Add(this.lbDILPF2);
            this.tbCntVal.Controls.Add(this.lbDILPF1);
            this.tbCntVal.Controls.Add(this.lbDILPF0);
            this.tbCntVal.Controls.Add(this.cboFreqMode7);
            this.tbCntVal.Controls.Add(this.cboFreqMode6);
            this.tbCntVal.Controls.Add(this.cboFreqMode5);
            this.tbCntVal.Controls.Add(this.cboFreqMode4);
            this.tbCntVal.Controls.Add(this.cboFreqMode3);
            this.tbCntVal.Controls.Add(this.cboFreqMode2);
            this.tbCntVal.Controls.Add(this.cboFreqMode1);
            this.tbCntVal.Controls.Add(this.label7);
            this.tbCntVal.Controls.Add(this.cboFreqMode0);
            this.tbCntVal.Controls.Add(this.lbDI7);
            this.tbCntVal.Controls.Add(this.lbDI6);
            this.tbCntVal.Controls.Add(this.lbDI5);
            this.tbCntVal.Controls.Add(this.lbDI4);
            this.tbCntVal.Controls.Add(this.lbDI3);
            this.tbCntVal.Controls.Add(this.lbDI2);
            this.tbCntVal.Controls.Add(this.lbDI1);
            this.tbCntVal.Controls.Add(this.lbDI0);
            this.tbCntVal.Controls.Add(this.lbFUTimeout);
            this.tbCntVal.Controls.Add(this.txtFreqTimeout);
            this.tbCntVal.Controls.Add(this.lbFreqTimeout);
            this.tbCntVal.Controls.Add(this.btnFreqTimeout);
            this.tbCntVal.Controls.Add(this.lbOVF7);
            this.tbCntVal.Controls.Add(this.cboChMode7);
            this.tbCntVal.Controls.Add(this.btnClr7);
            this.tbCntVal.Controls.Add(this.txtVal7);
            this.tbCntVal.Controls.Add(this.ckCh7);
            this.tbCntVal.Controls.Add(this.lbOVF6);
            this.tbCntVal.Controls.Add(this.cboChMode6);
            this.tbCntVal.Controls.Add(this.btnClr6);
            this.tbCntVal.Controls.Add(this.txtVal6);
            this.tbCntVal.Controls.Add(this.ckCh6);
            this.tbCntVal.Controls.Add(this.lbOVF5);
            this.tbCntVal.Controls.Add(this.cboChMode5);
            this.tbCntVal.Controls.Add(this.btnClr5);
            this.tbCntVal.Controls.Add(this.txtVal5);
            this.tbCntVal.Controls.Add(this.ckCh5);
            this.tbCntVal.Controls.Add(this.lbOVF4);
            this.tbCntVal.Controls.Add(this.cboChMode4);
            this.tbCntVal.Controls.Add(this.btnClr4);
            this.tbCntVal.Controls.Add(this.txtVal4);
            this.tbCntVal.Controls.Add(this.ckCh4);
            this.tbCntVal.Controls.Add(this.lbOVF3);
            this.tbCntVal.Controls.Add(this.cboChMode3);
            this.tbCntVal.Controls.Add(this.btnClr3);
            this.tbCntVal.Controls.Add(this.txtVal3);
            this.tbCntVal.Controls.Add(this.ckCh3);
            this.tbCntVal.Controls.Add(this.lbOVF2);
            this.tbCntVal.Controls.Add(this.lbOverflow);
            this.tbCntVal.Controls.Add(this.cboChMode2);
            this.tbCntVal.Controls.Add(this.btnClr2);
            this.tbCntVal.Controls.Add(this.txtVal2);
            this.tbCntVal.Controls.Add(this.ckCh2);
            this.tbCntVal.Controls.Add(this.lbOVF1);
            this.tbCntVal.Controls.Add(this.lbValue);
            this.tbCntVal.Controls.Add(this.cboChMode1);
            this.tbCntVal.Controls.Add(this.btnClr1);
            this.tbCntVal.Controls.Add(this.txtVal1);
            this.tbCntVal.Controls.Add(this.ckCh1);
            this.tbCntVal.Controls.Add(this.lbOVF0);
            this.tbCntVal.Controls.Add(this.lbCntMode);
            this.tbCntVal.Controls.Add(this.cboChMode0);
            this.tbCntVal.Controls.Add(this.btnClr0);
            this.tbCntVal.Controls.Add(this.txtVal0);
            this.tbCntVal.Controls.Add(this.ckCh0);
            this.tbCntVal.Location = new System.Drawing.Point(4, 25);
            this.tbCntVal.Name = "tbCntVal";
            this.tbCntVal.Size = new System.Drawing.Size(609, 300);
            this.tbCntVal.Text = "Counter Value";
            // 
            // lbDIXORLPF
            // 
            this.lbDIXORLPF.Location = new System.Drawing.Point(541, 13);
            this.lbDIXORLPF.Name = "lbDIXORLPF";
            this.lbDIXORLPF.Size = new System.Drawing.Size(52, 18);
            this.lbDIXORLPF.Text = "DI+LPF";
            // 
            // lbDIXOR
            // 
            this.lbDIXOR.Location = new System.Drawing.Point(469, 13);
            this.lbDIXOR.Name = "lbDIXOR";
            this.lbDIXOR.Size = new System.Drawing.Size(64, 18);
            this.lbDIXOR.Text = "DI+XOR";
            // 
            // lbDILPF7
            // 
            this.lbDILPF7.BackColor = System.Drawing.Color.White;
            this.lbDILPF7.Location = new System.Drawing.Point(542, 228);
            this.lbDILPF7.Name = "lbDILPF7";
            this.lbDILPF7.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF7.Text = "0";
            // 
            // lbDILPF6
            // 
            this.lbDILPF6.BackColor = System.Drawing.Color.White;
            this.lbDILPF6.Location = new System.Drawing.Point(542, 199);
            this.lbDILPF6.Name = "lbDILPF6";
            this.lbDILPF6.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF6.Text = "0";
            // 
            // lbDILPF5
            // 
            this.lbDILPF5.BackColor = System.Drawing.Color.White;
            this.lbDILPF5.Location = new System.Drawing.Point(541, 172);
            this.lbDILPF5.Name = "lbDILPF5";
            this.lbDILPF5.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF5.Text = "0";
            // 
            // lbDILPF4
            // 
            this.lbDILPF4.BackColor = System.Drawing.Color.White;
            this.lbDILPF4.Location = new System.Drawing.Point(541, 145);
            this.lbDILPF4.Name = "lbDILPF4";
            this.lbDILPF4.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF4.Text = "0";
            // 
            // lbDILPF3
            // 
            this.lbDILPF3.BackColor = System.Drawing.Color.White;
            this.lbDILPF3.Location = new System.Drawing.Point(541, 118);
            this.lbDILPF3.Name = "lbDILPF3";
            this.lbDILPF3.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF3.Text = "0";
            // 
            // lbDILPF2
            // 
            this.lbDILPF2.BackColor = System.Drawing.Color.White;
            this.lbDILPF2.Location = new System.Drawing.Point(541, 91);
            this.lbDILPF2.Name = "lbDILPF2";
            this.lbDILPF2.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF2.Text = "0";
            // 
            // lbDILPF1
            // 
            this.lbDILPF1.BackColor = System.Drawing.Color.White;
            this.lbDILPF1.Location = new System.Drawing.Point(541, 64);
            this.lbDILPF1.Name = "lbDILPF1";
            this.lbDILPF1.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF1.Text = "0";
            // 
            // lbDILPF0
            // 
            this.lbDILPF0.BackColor = System.Drawing.Color.White;
            this.lbDILPF0.Location = new System.Drawing.Point(541, 37);
            this.lbDILPF0.Name = "lbDILPF0";
            this.lbDILPF0.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF0.Text = "0";
            // 
            // cboFreqMode7
            // 
            this.cboFreqMode7.Items.Add("Normal");
            this.cboFreqMode7.Items.Add("High Speed");
            this.cboFreqMode7.Location = new System.Drawing.Point(376, 225);
            this.cboFreqMode7.Name = "cboFreqMode7";
            this.cboFreqMode7.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode7.TabIndex = 115;
            this.cboFreqMode7.Tag = "7";
            this.cboFreqMode7.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode6
            // 
            this.cboFreqMode6.Items.Add("Normal");
            this.cboFreqMode6.Items.Add("High Speed");
            this.cboFreqMode6.Location = new System.Drawing.Point(375, 196);
            this.cboFreqMode6.Name = "cboFreqMode6";
            this.cboFreqMode6.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode6.TabIndex = 114;
            this.cboFreqMode6.Tag = "6";
            this.cboFreqMode6.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode5
            // 
            this.cboFreqMode5.Items.Add("Normal");
            this.cboFreqMode5.Items.Add("High Speed");
            this.cboFreqMode5.Location = new System.Drawing.Point(375, 169);
            this.cboFreqMode5.Name = "cboFreqMode5";
            this.cboFreqMode5.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode5.TabIndex = 113;
            this.cboFreqMode5.Tag = "5";
            this.cboFreqMode5.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode4
            // 
            this.cboFreqMode4.Items.Add("Normal");
            this.cboFreqMode4.Items.Add("High Speed");
            this.cboFreqMode4.Location = new System.Drawing.Point(375, 143);
            this.cboFreqMode4.Name = "cboFreqMode4";
            this.cboFreqMode4.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode4.TabIndex = 112;
            this.cboFreqMode4.Tag = "4";
            this.cboFreqMode4.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode3
            // 
            this.cboFreqMode3.Items.Add("Normal");
            this.cboFreqMode3.Items.Add("High Speed");
            this.cboFreqMode3.Location = new System.Drawing.Point(375, 118);
            this.cboFreqMode3.Name = "cboFreqMode3";
            this.cboFreqMode3.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode3.TabIndex = 111;
            this.cboFreqMode3.Tag = "3";
            this.cboFreqMode3.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode2
            // 
            this.cboFreqMode2.Items.Add("Normal");
            this.cboFreqMode2.Items.Add("High Speed");
            this.cboFreqMode2.Location = new System.Drawing.Point(375, 91);
            this.cboFreqMode2.Name = "cboFreqMode2";
            this.cboFreqMode2.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode2.TabIndex = 110;
            this.cboFreqMode2.Tag = "2";
            this.cboFreqMode2.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode1
            // 
            this.cboFreqMode1.Items.Add("Normal");
            this.cboFreqMode1.Items.Add("High Speed");
            this.cboFreqMode1.Location = new System.Drawing.Point(375, 63);
            this.cboFreqMode1.Name = "cboFreqMode1";
            this.cboFreqMode1.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode1.TabIndex = 109;
            this.cboFreqMode1.Tag = "1";
            this.cboFreqMode1.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(376, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 16);
            this.label7.Text = "Frequency";
            // 
            // cboFreqMode0
            // 
            this.cboFreqMode0.Items.Add("Normal");
            this.cboFreqMode0.Items.Add("High Speed");
            this.cboFreqMode0.Location = new System.Drawing.Point(375, 34);
            this.cboFreqMode0.Name = "cboFreqMode0";
            this.cboFreqMode0.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode0.TabIndex = 107;
            this.cboFreqMode0.Tag = "0";
            this.cboFreqMode0.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // lbDI7
            // 
            this.lbDI7.BackColor = System.Drawing.Color.White;
            this.lbDI7.Location = new System.Drawing.Point(477, 228);
            this.lbDI7.Name = "lbDI7";
            this.lbDI7.Size = new System.Drawing.Size(37, 20);
            this.lbDI7.Text = "0";
            // 
            // lbDI6
            // 
            this.lbDI6.BackColor = System.Drawing.Color.White;
            this.lbDI6.Location = new System.Drawing.Point(477, 199);
            this.lbDI6.Name = "lbDI6";
            this.lbDI6.Size = new System.Drawing.Size(37, 20);
            this.lbDI6.Text = "0";
            // 
            // lbDI5
            // 
            this.lbDI5.BackColor = System.Drawing.Color.White;
            this.lbDI5.Location = new System.Drawing.Point(476, 172);
            this.lbDI5.Name = "lbDI5";
            this.lbDI5.Size = new System.Drawing.Size(37, 20);
            this.lbDI5.Text = "0";
            // 
            // lbDI4
            // 
            this.lbDI4.BackColor = System.Drawing.Color.White;
            this.lbDI4.Location = new System.Drawing.Point(476, 145);
            this.lbDI4.Name = "lbDI4";
            this.lbDI4.Size = new System.Drawing.Size(37, 20);
            this.lbDI4.Text = "0";
            // 
            // lbDI3
            // 
            this.lbDI3.BackColor = System.Drawing.Color.White;
            this.lbDI3.Location = new System.Drawing.Point(476, 118);
            this.lbDI3.Name = "lbDI3";
            this.lbDI3.Size = new System.Drawing.Size(37, 20);
            this.lbDI3.Text = "0";
            // 
            // lbDI2
            // 
            this.lbDI2.BackColor = System.Drawing.Color.White;
            this.lbDI2.Location = new System.Drawing.Point(476, 91);
            this.lbDI2.Name = "lbDI2";
            this.lbDI2.Size = new System.Drawing.Size(37, 20);
            this.lbDI2.Text = "0";
            // 
            // lbDI1
            // 
            this.lbDI1.BackColor = System.Drawing.Color.White;
            this.lbDI1.Location = new System.Drawing.Point(476, 64);
            this.lbDI1.Name = "lbDI1";
            this.lbDI1.Size = new System.Drawing.Size(37, 20);
            this.lbDI1.Text = "0";
            // 
            // lbDI0
            // 
            this.lbDI0.BackColor = System.Drawing.Color.White;
            this.lbDI0.Location = new System.Drawing.Point(476, 37);
            this.lbDI0.Name = "lbDI0";
            this.lbDI0.Size = new System.Drawing.Size(37, 20);
            this.lbDI0.Text = "0";
            // 
            // lbFUTimeout
            // 
            this.lbFUTimeout.Location = new System.Drawing.Point(291, 260);
            this.lbFUTimeout.Name = "lbFUTimeout";
            this.lbFUTimeout.Size = new System.Drawing.Size(86, 20);
            this.lbFUTimeout.Text = "Unit (100ms)";
            // 
            // txtFreqTimeout
            // 
            this.txtFreqTimeout.Location = new System.Drawing.Point(197, 257);
            this.txtFreqTimeout.Name = "txtFreqTimeout";
            this.txtFreqTimeout.Size = new System.Drawing.Size(85, 23);
            this.txtFreqTimeout.TabIndex = 85;
            // 
            // lbFreqTimeout
            // 
            this.lbFreqTimeout.Location = new System.Drawing.Point(62, 260);
            this.lbFreqTimeout.Name = "lbFreqTimeout";
            this.lbFreqTimeout.Size = new System.Drawing.Size(131, 20);
            this.lbFreqTimeout.Text = "Frequency Timeout";
            // 
            // btnFreqTimeout
            // 
            this.btnFreqTimeout.Location = new System.Drawing.Point(383, 254);
            this.btnFreqTimeout.Name = "btnFreqTimeout";
            this.btnFreqTimeout.Size = new System.Drawing.Size(150, 23);
            this.btnFreqTimeout.TabIndex = 82;
            this.btnFreqTimeout.Tag = "0";
            this.btnFreqTimeout.Text = "Set Frequency Timeout";
            this.btnFreqTimeout.Click += new System.EventHandler(this.SetFreqTimeout);
            // 
            // lbOVF7
            // 
            this.lbOVF7.BackColor = System.Drawing.Color.White;
            this.lbOVF7.Location = new System.Drawing.Point(290, 228);
            this.lbOVF7.Name = "lbOVF7";
            this.lbOVF7.Size = new System.Drawing.Size(24, 20);
            this.lbOVF7.Text = "0";
            // 
            // cboChMode7
            // 
            this.cboChMode7.Items.Add("[50] Up Counter");
            this.cboChMode7.Items.Add("[51] Frequency");
            this.cboChMode7.Items.Add("[54] Up/Down Counter");
            this.cboChMode7.Items.Add("[55] Pulse Direction");
            this.cboChMode7.Items.Add("[56] AB Phase");
            this.cboChMode7.Location = new System.Drawing.Point(74, 228);
            this.cboChMode7.Name = "cboChMode7";
            this.cboChMode7.Size = new System.Drawing.Size(120, 23);
            this.cboChMode7.TabIndex = 63;
            this.cboChMode7.Tag = "7";
            this.cboChMode7.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr7
            // 
            this.btnClr7.Location = new System.Drawing.Point(320, 228);
            this.btnClr7.Name = "btnClr7";
            this.btnClr7.Size = new System.Drawing.Size(50, 23);
            this.btnClr7.TabIndex = 62;
            this.btnClr7.Tag = "7";
            this.btnClr7.Text = "Clear";
            this.btnClr7.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal7
            // 
            this.txtVal7.Location = new System.Drawing.Point(198, 228);
            this.txtVal7.Name = "txtVal7";
            this.txtVal7.Size = new System.Drawing.Size(85, 23);
            this.txtVal7.TabIndex = 61;
            this.txtVal7.Tag = "7";
            // 
            // ckCh7
            // 
            this.ckCh7.Location = new System.Drawing.Point(3, 228);
            this.ckCh7.Name = "ckCh7";
            this.ckCh7.Size = new System.Drawing.Size(71, 27);
            this.ckCh7.TabIndex = 60;
            this.ckCh7.Tag = "7";
            this.ckCh7.Text = "CH:B3";
            this.ckCh7.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF6
            // 
            this.lbOVF6.BackColor = System.Drawing.Color.White;
            this.lbOVF6.Location = new System.Drawing.Point(290, 199);
            this.lbOVF6.Name = "lbOVF6";
            this.lbOVF6.Size = new System.Drawing.Size(24, 20);
            this.lbOVF6.Text = "0";
            // 
            // cboChMode6
            // 
            this.cboChMode6.Items.Add("[50] Up Counter");
            this.cboChMode6.Items.Add("[51] Frequency");
            this.cboChMode6.Items.Add("[54] Up/Down Counter");
            this.cboChMode6.Items.Add("[55] Pulse Direction");
            this.cboChMode6.Items.Add("[56] AB Phase");
            this.cboChMode6.Location = new System.Drawing.Point(74, 199);
            this.cboChMode6.Name = "cboChMode6";
            this.cboChMode6.Size = new System.Drawing.Size(120, 23);
            this.cboChMode6.TabIndex = 55;
            this.cboChMode6.Tag = "6";
            this.cboChMode6.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr6
            // 
            this.btnClr6.Location = new System.Drawing.Point(320, 199);
            this.btnClr6.Name = "btnClr6";
            this.btnClr6.Size = new System.Drawing.Size(50, 23);
            this.btnClr6.TabIndex = 54;
            this.btnClr6.Tag = "6";
            this.btnClr6.Text = "Clear";
            this.btnClr6.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal6
            // 
            this.txtVal6.Location = new System.Drawing.Point(198, 199);
            this.txtVal6.Name = "txtVal6";
            this.txtVal6.Size = new System.Drawing.Size(85, 23);
            this.txtVal6.TabIndex = 53;
            // 
            // ckCh6
            // 
            this.ckCh6.Location = new System.Drawing.Point(3, 199);
            this.ckCh6.Name = "ckCh6";
            this.ckCh6.Size = new System.Drawing.Size(71, 27);
            this.ckCh6.TabIndex = 52;
            this.ckCh6.Tag = "6";
            this.ckCh6.Text = "CH:A3";
            this.ckCh6.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF5
            // 
            this.lbOVF5.BackColor = System.Drawing.Color.White;
            this.lbOVF5.Location = new System.Drawing.Point(289, 172);
            this.lbOVF5.Name = "lbOVF5";
            this.lbOVF5.Size = new System.Drawing.Size(24, 20);
            this.lbOVF5.Text = "0";
            // 
            // cboChMode5
            // 
            this.cboChMode5.Items.Add("[50] Up Counter");
            this.cboChMode5.Items.Add("[51] Frequency");
            this.cboChMode5.Items.Add("[54] Up/Down Counter");
            this.cboChMode5.Items.Add("[55] Pulse Direction");
            this.cboChMode5.Items.Add("[56] AB Phase");
            this.cboChMode5.Location = new System.Drawing.Point(73, 172);
            this.cboChMode5.Name = "cboChMode5";
            this.cboChMode5.Size = new System.Drawing.Size(120, 23);
            this.cboChMode5.TabIndex = 47;
            this.cboChMode5.Tag = "5";
            this.cboChMode5.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr5
            // 
            this.btnClr5.Location = new System.Drawing.Point(319, 172);
            this.btnClr5.Name = "btnClr5";
            this.btnClr5.Size = new System.Drawing.Size(50, 23);
            this.btnClr5.TabIndex = 46;
            this.btnClr5.Tag = "5";
            this.btnClr5.Text = "Clear";
            this.btnClr5.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal5
            // 
            this.txtVal5.Location = new System.Drawing.Point(197, 172);
            this.txtVal5.Name = "txtVal5";
            this.txtVal5.Size = new System.Drawing.Size(85, 23);
            this.txtVal5.TabIndex = 45;
            // 
            // ckCh5
            // 
            this.ckCh5.Location = new System.Drawing.Point(2, 172);
            this.ckCh5.Name = "ckCh5";
            this.ckCh5.Size = new System.Drawing.Size(72, 27);
            this.ckCh5.TabIndex = 44;
            this.ckCh5.Tag = "5";
            this.ckCh5.Text = "CH:B2";
            this.ckCh5.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF4
            // 
            this.lbOVF4.BackColor = System.Drawing.Color.White;
            this.lbOVF4.Location = new System.Drawing.Point(289, 145);
            this.lbOVF4.Name = "lbOVF4";
            this.lbOVF4.Size = new System.Drawing.Size(24, 20);
            this.lbOVF4.Text = "0";
            // 
            // cboChMode4
            // 
            this.cboChMode4.Items.Add("[50] Up Counter");
            this.cboChMode4.Items.Add("[51] Frequency");
            this.cboChMode4.Items.Add("[54] Up/Down Counter");
            this.cboChMode4.Items.Add("[55] Pulse Direction");
            this.cboChMode4.Items.Add("[56] AB Phase");
            this.cboChMode4.Location = new System.Drawing.Point(73, 145);
            this.cboChMode4.Name = "cboChMode4";
            this.cboChMode4.Size = new System.Drawing.Size(120, 23);
            this.cboChMode4.TabIndex = 39;
            this.cboChMode4.Tag = "4";
            this.cboChMode4.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr4
            // 
            this.btnClr4.Location = new System.Drawing.Point(319, 145);
            this.btnClr4.Name = "btnClr4";
            this.btnClr4.Size = new System.Drawing.Size(50, 23);
            this.btnClr4.TabIndex = 38;
            this.btnClr4.Tag = "4";
            this.btnClr4.Text = "Clear";
            this.btnClr4.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal4
            // 
            this.txtVal4.Location = new System.Drawing.Point(197, 145);
            this.txtVal4.Name = "txtVal4";
            this.txtVal4.Size = new System.Drawing.Size(85, 23);
            this.txtVal4.TabIndex = 37;
            // 
            // ckCh4
            // 
            this.ckCh4.Location = new System.Drawing.Point(2, 145);
            this.ckCh4.Name = "ckCh4";
            this.ckCh4.Size = new System.Drawing.Size(72, 27);
            this.ckCh4.TabIndex = 36;
            this.ckCh4.Tag = "4";
            this.ckCh4.Text = "CH:A2";
            this.ckCh4.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF3
            // 
            this.lbOVF3.BackColor = System.Drawing.Color.White;
            this.lbOVF3.Location = new System.Drawing.Point(289, 118);
            this.lbOVF3.Name = "lbOVF3";
            this.lbOVF3.Size = new System.Drawing.Size(24, 20);
            this.lbOVF3.Text = "0";
            // 
            // cboChMode3
            // 
            this.cboChMode3.Items.Add("[50] Up Counter");
            this.cboChMode3.Items.Add("[51] Frequency");
            this.cboChMode3.Items.Add("[54] Up/Down Counter");
            this.cboChMode3.Items.Add("[55] Pulse Direction");
            this.cboChMode3.Items.Add("[56] AB Phase");
            this.cboChMode3.Location = new System.Drawing.Point(73, 118);
            this.cboChMode3.Name = "cboChMode3";
            this.cboChMode3.Size = new System.Drawing.Size(120, 23);
            this.cboChMode3.TabIndex = 31;
            this.cboChMode3.Tag = "3";
            this.cboChMode3.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr3
            // 
            this.btnClr3.Location = new System.Drawing.Point(319, 118);
            this.btnClr3.Name = "btnClr3";
            this.btnClr3.Size = new System.Drawing.Size(50, 23);
            this.btnClr3.TabIndex = 30;
            this.btnClr3.Tag = "3";
            this.btnClr3.Text = "Clear";
            this.btnClr3.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal3
            // 
            this.txtVal3.Location = new System.Drawing.Point(197, 118);
            this.txtVal3.Name = "txtVal3";
            this.txtVal3.Size = new System.Drawing.Size(85, 23);
            this.txtVal3.TabIndex = 29;
            // 
            // ckCh3
            // 
            this.ckCh3.Location = new System.Drawing.Point(2, 118);
            this.ckCh3.Name = "ckCh3";
            this.ckCh3.Size = new System.Drawing.Size(72, 27);
            this.ckCh3.TabIndex = 28;
            this.ckCh3.Tag = "3";
            this.ckCh3.Text = "CH:B1";
            this.ckCh3.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF2
            // 
            this.lbOVF2.BackColor = System.Drawing.Color.White;
            this.lbOVF2.Location = new System.Drawing.Point(289, 91);
            this.lbOVF2.Name = "lbOVF2";
            this.lbOVF2.Size = new System.Drawing.Size(24, 20);
            this.lbOVF2.Text = "0";
            // 
            // lbOverflow
            // 
            this.lbOverflow.Location = new System.Drawing.Point(265, 13);
            this.lbOverflow.Name = "lbOverflow";
            this.lbOverflow.Size = new System.Drawing.Size(64, 13);
            this.lbOverflow.Text = "Overflow";
            // 
            // cboChMode2
            // 
            this.cboChMode2.Items.Add("[50] Up Counter");
            this.cboChMode2.Items.Add("[51] Frequency");
            this.cboChMode2.Items.Add("[54] Up/Down Counter");
            this.cboChMode2.Items.Add("[55] Pulse Direction");
            this.cboChMode2.Items.Add("[56] AB Phase");
            this.cboChMode2.Location = new System.Drawing.Point(73, 91);
            this.cboChMode2.Name = "cboChMode2";
            this.cboChMode2.Size = new System.Drawing.Size(120, 23);
            this.cboChMode2.TabIndex = 23;
            this.cboChMode2.Tag = "2";
            this.cboChMode2.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr2
            // 
            this.btnClr2.Location = new System.Drawing.Point(319, 91);
            this.btnClr2.Name = "btnClr2";
            this.btnClr2.Size = new System.Drawing.Size(50, 23);
            this.btnClr2.TabIndex = 22;
            this.btnClr2.Tag = "2";
            this.btnClr2.Text = "Clear";
            this.btnClr2.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal2
            // 
            this.txtVal2.Location = new System.Drawing.Point(197, 91);
            this.txtVal2.Name = "txtVal2";
            this.txtVal2.Size = new System.Drawing.Size(85, 23);
            this.txtVal2.TabIndex = 21;
            // 
            // ckCh2
            // 
            this.ckCh2.Location = new System.Drawing.Point(2, 91);
            this.ckCh2.Name = "ckCh2";
            this.ckCh2.Size = new System.Drawing.Size(72, 27);
            this.ckCh2.TabIndex = 20;
            this.ckCh2.Tag = "2";
            this.ckCh2.Text = "CH:A1";
            this.ckCh2.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF1
            // 
            this.lbOVF1.BackColor = System.Drawing.Color.White;
            this.lbOVF1.Location = new System.Drawing.Point(289, 64);
            this.lbOVF1.Name = "lbOVF1";
            this.lbOVF1.Size = new System.Drawing.Size(24, 20);
            this.lbOVF1.Text = "0";
            // 
            // lbValue
            // 
            this.lbValue.Location = new System.Drawing.Point(212, 13);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(56, 13);
            this.lbValue.Text = " Value";
            // 
            // cboChMode1
            // 
            this.cboChMode1.Items.Add("[50] Up Counter");
            this.cboChMode1.Items.Add("[51] Frequency");
            this.cboChMode1.Items.Add("[54] Up/Down Counter");
            this.cboChMode1.Items.Add("[55] Pulse Direction");
            this.cboChMode1.Items.Add("[56] AB Phase");
            this.cboChMode1.Location = new System.Drawing.Point(73, 64);
            this.cboChMode1.Name = "cboChMode1";
            this.cboChMode1.Size = new System.Drawing.Size(120, 23);
            this.cboChMode1.TabIndex = 15;
            this.cboChMode1.Tag = "1";
            this.cboChMode1.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr1
            // 
            this.btnClr1.Location = new System.Drawing.Point(319, 64);
            this.btnClr1.Name = "btnClr1";
            this.btnClr1.Size = new System.Drawing.Size(50, 23);
            this.btnClr1.TabIndex = 14;
            this.btnClr1.Tag = "1";
            this.btnClr1.Text = "Clear";
            this.btnClr1.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal1
            // 
            this.txtVal1.Location = new System.Drawing.Point(197, 64);
            this.txtVal1.Name = "txtVal1";
            this.txtVal1.Size = new System.Drawing.Size(85, 23);
            this.txtVal1.TabIndex = 13;
            // 
            // ckCh1
            // 
            this.ckCh1.Location = new System.Drawing.Point(2, 64);
            this.ckCh1.Name = "ckCh1";
            this.ckCh1.Size = new System.Drawing.Size(72, 27);
            this.ckCh1.TabIndex = 12;
            this.ckCh1.Tag = "1";
            this.ckCh1.Text = "CH:B0";
            this.ckCh1.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF0
            // 
            this.lbOVF0.BackColor = System.Drawing.Color.White;
            this.lbOVF0.Location = new System.Drawing.Point(289, 37);
            this.lbOVF0.Name = "lbOVF0";
            this.lbOVF0.Size = new System.Drawing.Size(24, 20);
            this.lbOVF0.Text = "0";
            // 
            // lbCntMode
            // 
            this.lbCntMode.Location = new System.Drawing.Point(85, 13);
            this.lbCntMode.Name = "lbCntMode";
            this.lbCntMode.Size = new System.Drawing.Size(95, 13);
            this.lbCntMode.Text = "Counter Mode";
            // 
            // cboChMode0
            // 
            this.cboChMode0.Items.Add("[50] Up Counter");
            this.cboChMode0.Items.Add("[51] Frequency");
            this.cboChMode0.Items.Add("[54] Up/Down Counter");
            this.cboChMode0.Items.Add("[55] Pulse Direction");
            this.cboChMode0.Items.Add("[56] AB Phase");
            this.cboChMode0.Location = new System.Drawing.Point(73, 37);
            this.cboChMode0.Name = "cboChMode0";
            this.cboChMode0.Size = new System.Drawing.Size(120, 23);
            this.cboChMode0.TabIndex = 8;
            this.cboChMode0.Tag = "0";
            this.cboChMode0.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr0
            // 
            this.btnClr0.Location = new System.Drawing.Point(319, 37);
            this.btnClr0.Name = "btnClr0";
            this.btnClr0.Size = new System.Drawing.Size(50, 23);
            this.btnClr0.TabIndex = 7;
            this.btnClr0.Tag = "0";
            this.btnClr0.Text = "Clear";
            this.btnClr0.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal0
            // 
            this.txtVal0.Location = new System.Drawing.Point(197, 37);
            this.txtVal0.Name = "txtVal0";
            this.txtVal0.Size = new System.Drawing.Size(85, 23);
            this.txtVal0.TabIndex = 6;
            this.txtVal0.Text = "12345678910";
            // 
            // ckCh0
            // 
            this.ckCh0.Location = new System.Drawing.Point(2, 37);
            this.ckCh0.Name = "ckCh0";
            this.ckCh0.Size = new System.Drawing.Size(72, 27);
            this.ckCh0.TabIndex = 4;
            this.ckCh0.Tag = "0";
            this.ckCh0.Text = "CH:A0";
            this.ckCh0.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // tbXORLPF
            // 
            this.tbXORLPF.Controls.Add(this.btnLPF7);
            this.tbXORLPF.Controls.Add(this.btnLPF6);
            this.tbXORLPF.Controls.Add(this.btnLPF5);
            this.tbXORLPF.Controls.Add(this.btnLPF4);
            this.tbXORLPF.Controls.Add(this.btnLPF3);
            this.tbXORLPF.Controls.Add(this.btnLPF2);
            this.tbXORLPF.Controls.Add(this.btnLPF1);
            this.tbXORLPF.Controls.Add(this.btnLPF0);
            this.tbXORLPF.Controls.Add(this.lbX7);
            this.tbXORLPF.Controls.Add(this.lbLU7);
            this.tbXORLPF.Controls.Add(this.txtLPF7);
            this.tbXORLPF.Controls.Add(this.ckLPF7);
            this.tbXORLPF.Controls.Add(this.ckXOR7);
            this.tbXORLPF.Controls.Add(this.lbX6);
            this.tbXORLPF.Controls.Add(this.lbLU6);
            this.tbXORLPF.Controls.Add(this.txtLPF6);
            this.tbXORLPF.Controls.Add(this.ckLPF6);
            this.tbXORLPF.Controls.Add(this.ckXOR6);
            this.tbXORLPF.Controls.Add(this.lbX5);
            this.tbXORLPF.Controls.Add(this.lbLU5);
            this.tbXORLPF.Controls.Add(this.txtLPF5);
            this.tbXORLPF.Controls.Add(this.ckLPF5);
            this.tbXORLPF.Controls.Add(this.ckXOR5);
            this.tbXORLPF.Controls.Add(this.lbX4);
            this.tbXORLPF.Controls.Add(this.lbLU4);
            this.tbXORLPF.Controls.Add(this.txtLPF4);
            this.tbXORLPF.Controls.Add(this.ckLPF4);
            this.tbXORLPF.Controls.Add(this.ckXOR4);
            this.tbXORLPF.Controls.Add(this.lbX3);
            this.tbXORLPF.Controls.Add(this.lbLU3);
            this.tbXORLPF.Controls.Add(this.txtLPF3);
            this.tbXORLPF.Controls.Add(this.ckLPF3);
            this.tbXORLPF.Controls.Add(this.ckXOR3);
            this.tbXORLPF.Controls.Add(this.lbX2);
            this.tbXORLPF.Controls.Add(this.lbLU2);
            this.tbXORLPF.Controls.Add(this.txtLPF2);
            this.tbXORLPF.Controls.Add(this.ckLPF2);
            this.tbXORLPF.Controls.Add(this.ckXOR2);
            this.tbXORLPF.Controls.Add(this.lbX1);
            this.tbXORLPF.Controls.Add(this.lbLU1);
            this.tbXORLPF.Controls.Add(this.txtLPF1);
            this.tbXORLPF.Controls.Add(this.ckLPF1);
            this.tbXORLPF.Controls.Add(this.ckXOR1);
            this.tbXORLPF.Controls.Add(this.lbX0);
            this.tbXORLPF.Controls.Add(this.lbLU0);
            this.tbXORLPF.Controls.Add(this.txtLPF0);
            this.tbXORLPF.Controls.Add(this.ckLPF0);
            this.tbXORLPF.Controls.Add(this.ckXOR0);
            this.tbXORLPF.Location = new System.Drawing.Point(4, 25);
            this.tbXORLPF.Name = "tbXORLPF";
            this.tbXORLPF.Size = new System.Drawing.Size(609, 300);
            this.tbXORLPF.Text = "XOR/Low Pass Filter";
            // 
            // btnLPF7
            // 
            this.btnLPF7.Location = new System.Drawing.Point(459, 227);
            this.btnLPF7.Name = "btnLPF7";
            this.btnLPF7.Size = new System.Drawing.Size(130, 23);
            this.btnLPF7.TabIndex = 87;
            this.btnLPF7.Tag = "7";
            this.btnLPF7.Text = "Set Low Pass Filter";
            this.btnLPF7.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF6
            // 
            this.btnLPF6.Location = new System.Drawing.Point(459, 198);
            this.btnLPF6.Name = "btnLPF6";
            this.btnLPF6.Size = new System.Drawing.Size(130, 23);
            this.btnLPF6.TabIndex = 86;
            this.btnLPF6.Tag = "6";
            this.btnLPF6.Text = "Set Low Pass Filter";
            this.btnLPF6.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF5
            // 
            this.btnLPF5.Location = new System.Drawing.Point(458, 169);
            this.btnLPF5.Name = "btnLPF5";
            this.btnLPF5.Size = new System.Drawing.Size(130, 23);
            this.btnLPF5.TabIndex = 85;
            this.btnLPF5.Tag = "5";
            this.btnLPF5.Text = "Set Low Pass Filter";
            this.btnLPF5.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF4
            // 
            this.btnLPF4.Location = new System.Drawing.Point(458, 140);
            this.btnLPF4.Name = "btnLPF4";
            this.btnLPF4.Size = new System.Drawing.Size(130, 23);
            this.btnLPF4.TabIndex = 84;
            this.btnLPF4.Tag = "4";
            this.btnLPF4.Text = "Set Low Pass Filter";
            this.btnLPF4.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF3
            // 
            this.btnLPF3.Location = new System.Drawing.Point(458, 111);
            this.btnLPF3.Name = "btnLPF3";
            this.btnLPF3.Size = new System.Drawing.Size(130, 23);
            this.btnLPF3.TabIndex = 83;
            this.btnLPF3.Tag = "3";
            this.btnLPF3.Text = "Set Low Pass Filter";
            this.btnLPF3.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF2
            // 
            this.btnLPF2.Location = new System.Drawing.Point(458, 82);
            this.btnLPF2.Name = "btnLPF2";
            this.btnLPF2.Size = new System.Drawing.Size(130, 23);
            this.btnLPF2.TabIndex = 82;
            this.btnLPF2.Tag = "2";
            this.btnLPF2.Text = "Set Low Pass Filter";
            this.btnLPF2.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF1
            // 
            this.btnLPF1.Location = new System.Drawing.Point(458, 53);
            this.btnLPF1.Name = "btnLPF1";
            this.btnLPF1.Size = new System.Drawing.Size(130, 23);
            this.btnLPF1.TabIndex = 81;
            this.btnLPF1.Tag = "1";
            this.btnLPF1.Text = "Set Low Pass Filter";
            this.btnLPF1.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF0
            // 
            this.btnLPF0.Location = new System.Drawing.Point(458, 24);
            this.btnLPF0.Name = "btnLPF0";
            this.btnLPF0.Size = new System.Drawing.Size(130, 23);
            this.btnLPF0.TabIndex = 80;
            this.btnLPF0.Tag = "0";
            this.btnLPF0.Text = "Set Low Pass Filter";
            this.btnLPF0.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // lbX7
            // 
            this.lbX7.Location = new System.Drawing.Point(12, 227);
            this.lbX7.Name = "lbX7";
            this.lbX7.Size = new System.Drawing.Size(47, 20);
            this.lbX7.Text = "CH:B3";
            // 
            // lbLU7
            // 
            this.lbLU7.Location = new System.Drawing.Point(390, 227);
            this.lbLU7.Name = "lbLU7";
            this.lbLU7.Size = new System.Drawing.Size(63, 19);
            this.lbLU7.Text = "Unit:(us)";
            // 
            // txtLPF7
            // 
            this.txtLPF7.Location = new System.Drawing.Point(307, 227);
            this.txtLPF7.Name = "txtLPF7";
            this.txtLPF7.Size = new System.Drawing.Size(70, 23);
            this.txtLPF7.TabIndex = 65;
            this.txtLPF7.Text = "1";
            // 
            // ckLPF7
            // 
            this.ckLPF7.Location = new System.Drawing.Point(133, 227);
            this.ckLPF7.Name = "ckLPF7";
            this.ckLPF7.Size = new System.Drawing.Size(168, 19);
            this.ckLPF7.TabIndex = 64;
            this.ckLPF7.Tag = "7";
            this.ckLPF7.Text = "Enable Low Pass Filter";
            this.ckLPF7.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR7
            // 
            this.ckXOR7.Location = new System.Drawing.Point(68, 227);
            this.ckXOR7.Name = "ckXOR7";
            this.ckXOR7.Size = new System.Drawing.Size(54, 19);
            this.ckXOR7.TabIndex = 63;
            this.ckXOR7.Tag = "7";
            this.ckXOR7.Text = "XOR";
            this.ckXOR7.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX6
            // 
            this.lbX6.Location = new System.Drawing.Point(12, 198);
            this.lbX6.Name = "lbX6";
            this.lbX6.Size = new System.Drawing.Size(47, 20);
            this.lbX6.Text = "CH:A3";
            // 
            // lbLU6
            // 
            this.lbLU6.Location = new System.Drawing.Point(390, 198);
            this.lbLU6.Name = "lbLU6";
            this.lbLU6.Size = new System.Drawing.Size(63, 19);
            this.lbLU6.Text = "Unit:(us)";
            // 
            // txtLPF6
            // 
            this.txtLPF6.Location = new System.Drawing.Point(307, 198);
            this.txtLPF6.Name = "txtLPF6";
            this.txtLPF6.Size = new System.Drawing.Size(70, 23);
            this.txtLPF6.TabIndex = 58;
            this.txtLPF6.Text = "1";
            // 
            // ckLPF6
            // 
            this.ckLPF6.Location = new System.Drawing.Point(133, 198);
            this.ckLPF6.Name = "ckLPF6";
            this.ckLPF6.Size = new System.Drawing.Size(168, 19);
            this.ckLPF6.TabIndex = 57;
            this.ckLPF6.Tag = "6";
            this.ckLPF6.Text = "Enable Low Pass Filter";
            this.ckLPF6.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR6
            // 
            this.ckXOR6.Location = new System.Drawing.Point(68, 198);
            this.ckXOR6.Name = "ckXOR6";
            this.ckXOR6.Size = new System.Drawing.Size(54, 19);
            this.ckXOR6.TabIndex = 56;
            this.ckXOR6.Tag = "6";
            this.ckXOR6.Text = "XOR";
            this.ckXOR6.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX5
            // 
            this.lbX5.Location = new System.Drawing.Point(12, 169);
            this.lbX5.Name = "lbX5";
            this.lbX5.Size = new System.Drawing.Size(47, 20);
            this.lbX5.Text = "CH:B2";
            // 
            // lbLU5
            // 
            this.lbLU5.Location = new System.Drawing.Point(390, 169);
            this.lbLU5.Name = "lbLU5";
            this.lbLU5.Size = new System.Drawing.Size(62, 19);
            this.lbLU5.Text = "Unit:(us)";
            // 
            // txtLPF5
            // 
            this.txtLPF5.Location = new System.Drawing.Point(307, 169);
            this.txtLPF5.Name = "txtLPF5";
            this.txtLPF5.Size = new System.Drawing.Size(70, 23);
            this.txtLPF5.TabIndex = 51;
            this.txtLPF5.Text = "1";
            // 
            // ckLPF5
            // 
            this.ckLPF5.Location = new System.Drawing.Point(133, 169);
            this.ckLPF5.Name = "ckLPF5";
            this.ckLPF5.Size = new System.Drawing.Size(168, 19);
            this.ckLPF5.TabIndex = 50;
            this.ckLPF5.Tag = "5";
            this.ckLPF5.Text = "Enable Low Pass Filter";
            this.ckLPF5.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR5
            // 
            this.ckXOR5.Location = new System.Drawing.Point(68, 169);
            this.ckXOR5.Name = "ckXOR5";
            this.ckXOR5.Size = new System.Drawing.Size(54, 19);
            this.ckXOR5.TabIndex = 49;
            this.ckXOR5.Tag = "5";
            this.ckXOR5.Text = "XOR";
            this.ckXOR5.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX4
            // 
            this.lbX4.Location = new System.Drawing.Point(12, 140);
            this.lbX4.Name = "lbX4";
            this.lbX4.Size = new System.Drawing.Size(47, 20);
            this.lbX4.Text = "CH:A2";
            // 
            // lbLU4
            // 
            this.lbLU4.Location = new System.Drawing.Point(390, 140);
            this.lbLU4.Name = "lbLU4";
            this.lbLU4.Size = new System.Drawing.Size(62, 19);
            this.lbLU4.Text = "Unit:(us)";
            // 
            // txtLPF4
            // 
            this.txtLPF4.Location = new System.Drawing.Point(307, 140);
            this.txtLPF4.Name = "txtLPF4";
            this.txtLPF4.Size = new System.Drawing.Size(70, 23);
            this.txtLPF4.TabIndex = 44;
            this.txtLPF4.Text = "1";
            // 
            // ckLPF4
            // 
            this.ckLPF4.Location = new System.Drawing.Point(133, 140);
            this.ckLPF4.Name = "ckLPF4";
            this.ckLPF4.Size = new System.Drawing.Size(168, 19);
            this.ckLPF4.TabIndex = 43;
            this.ckLPF4.Tag = "4";
            this.ckLPF4.Text = "Enable Low Pass Filter";
            this.ckLPF4.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR4
            // 
            this.ckXOR4.Location = new System.Drawing.Point(68, 140);
            this.ckXOR4.Name = "ckXOR4";
            this.ckXOR4.Size = new System.Drawing.Size(54, 19);
            this.ckXOR4.TabIndex = 42;
            this.ckXOR4.Tag = "4";
            this.ckXOR4.Text = "XOR";
            this.ckXOR4.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX3
            // 
            this.lbX3.Location = new System.Drawing.Point(12, 111);
            this.lbX3.Name = "lbX3";
            this.lbX3.Size = new System.Drawing.Size(47, 20);
            this.lbX3.Text = "CH:B1";
            // 
            // lbLU3
            // 
            this.lbLU3.Location = new System.Drawing.Point(390, 111);
            this.lbLU3.Name = "lbLU3";
            this.lbLU3.Size = new System.Drawing.Size(62, 19);
            this.lbLU3.Text = "Unit:(us)";
            // 
            // txtLPF3
            // 
            this.txtLPF3.Location = new System.Drawing.Point(307, 111);
            this.txtLPF3.Name = "txtLPF3";
            this.txtLPF3.Size = new System.Drawing.Size(70, 23);
            this.txtLPF3.TabIndex = 37;
            this.txtLPF3.Text = "1";
            // 
            // ckLPF3
            // 
            this.ckLPF3.Location = new System.Drawing.Point(133, 111);
            this.ckLPF3.Name = "ckLPF3";
            this.ckLPF3.Size = new System.Drawing.Size(168, 19);
            this.ckLPF3.TabIndex = 36;
            this.ckLPF3.Tag = "3";
            this.ckLPF3.Text = "Enable Low Pass Filter";
            this.ckLPF3.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR3
            // 
            this.ckXOR3.Location = new System.Drawing.Point(68, 111);
            this.ckXOR3.Name = "ckXOR3";
            this.ckXOR3.Size = new System.Drawing.Size(54, 19);
            this.ckXOR3.TabIndex = 35;
            this.ckXOR3.Tag = "3";
            this.ckXOR3.Text = "XOR";
            this.ckXOR3.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX2
            // 
            this.lbX2.Location = new System.Drawing.Point(12, 82);
            this.lbX2.Name = "lbX2";
            this.lbX2.Size = new System.Drawing.Size(47, 20);
            this.lbX2.Text = "CH:A1";
            // 
            // lbLU2
            // 
            this.lbLU2.Location = new System.Drawing.Point(390, 82);
            this.lbLU2.Name = "lbLU2";
            this.lbLU2.Size = new System.Drawing.Size(62, 19);
            this.lbLU2.Text = "Unit:(us)";
            // 
            // txtLPF2
            // 
            this.txtLPF2.Location = new System.Drawing.Point(307, 82);
            this.txtLPF2.Name = "txtLPF2";
            this.txtLPF2.Size = new System.Drawing.Size(70, 23);
            this.txtLPF2.TabIndex = 30;
            this.txtLPF2.Text = "1";
            // 
            // ckLPF2
            // 
            this.ckLPF2.Location = new System.Drawing.Point(133, 82);
            this.ckLPF2.Name = "ckLPF2";
            this.ckLPF2.Size = new System.Drawing.Size(168, 19);
            this.ckLPF2.TabIndex = 29;
            this.ckLPF2.Tag = "2";
            this.ckLPF2.Text = "Enable Low Pass Filter";
            this.ckLPF2.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR2
            // 
            this.ckXOR2.Location = new System.Drawing.Point(68, 82);
            this.ckXOR2.Name = "ckXOR2";
            this.ckXOR2.Size = new System.Drawing.Size(54, 19);
            this.ckXOR2.TabIndex = 28;
            this.ckXOR2.Tag = "2";
            this.ckXOR2.Text = "XOR";
            this.ckXOR2.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX1
            // 
            this.lbX1.Location = new System.Drawing.Point(12, 54);
            this.lbX1.Name = "lbX1";
            this.lbX1.Size = new System.Drawing.Size(47, 20);
            this.lbX1.Text = "CH:B0";
            // 
            // lbLU1
            // 
            this.lbLU1.Location = new System.Drawing.Point(390, 53);
            this.lbLU1.Name = "lbLU1";
            this.lbLU1.Size = new System.Drawing.Size(62, 19);
            this.lbLU1.Text = "Unit:(us)";
            // 
            // txtLPF1
            // 
            this.txtLPF1.Location = new System.Drawing.Point(307, 53);
            this.txtLPF1.Name = "txtLPF1";
            this.txtLPF1.Size = new System.Drawing.Size(70, 23);
            this.txtLPF1.TabIndex = 23;
            this.txtLPF1.Text = "1";
            // 
            // ckLPF1
            // 
            this.ckLPF1.Location = new System.Drawing.Point(133, 53);
            this.ckLPF1.Name = "ckLPF1";
            this.ckLPF1.Size = new System.Drawing.Size(168, 19);
            this.ckLPF1.TabIndex = 22;
            this.ckLPF1.Tag = "1";
            this.ckLPF1.Text = "Enable Low Pass Filter";
            this.ckLPF1.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR1
            // 
            this.ckXOR1.Location = new System.Drawing.Point(68, 53);
            this.ckXOR1.Name = "ckXOR1";
            this.ckXOR1.Size = new System.Drawing.Size(54, 19);
            this.ckXOR1.TabIndex = 21;
            this.ckXOR1.Tag = "1";
            this.ckXOR1.Text = "XOR";
            this.ckXOR1.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX0
            // 
            this.lbX0.Location = new System.Drawing.Point(10, 24);
            this.lbX0.Name = "lbX0";
            this.lbX0.Size = new System.Drawing.Size(47, 20);
            this.lbX0.Text = "CH:A0";
            // 
            // lbLU0
            // 
            this.lbLU0.Location = new System.Drawing.Point(389, 24);
            this.lbLU0.Name = "lbLU0";
            this.lbLU0.Size = new System.Drawing.Size(63, 19);
            this.lbLU0.Text = "Unit:(us)";
            // 
            // txtLPF0
            // 
            this.txtLPF0.Location = new System.Drawing.Point(306, 24);
            this.txtLPF0.Name = "txtLPF0";
            this.txtLPF0.Size = new System.Drawing.Size(70, 23);
            this.txtLPF0.TabIndex = 16;
            this.txtLPF0.Text = "1";
            // 
            // ckLPF0
            // 
            this.ckLPF0.Location = new System.Drawing.Point(132, 24);
            this.ckLPF0.Name = "ckLPF0";
            this.ckLPF0.Size = new System.Drawing.Size(168, 19);
            this.ckLPF0.TabIndex = 15;
            this.ckLPF0.Tag = "0";
            this.ckLPF0.Text = "Enable Low Pass Filter";
            this.ckLPF0.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR0
            // 
            this.ckXOR0.Location = new System.Drawing.Point(67, 24);
            this.ckXOR0.Name = "ckXOR0";
            this.ckXOR0.Size = new System.Drawing.Size(55, 19);
            this.ckXOR0.TabIndex = 14;
            this.ckXOR0.Tag = "0";
            this.ckXOR0.Text = "XOR";
            this.ckXOR0.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // tbPrsetMax
            // 
            this.tbPrsetMax.Controls.Add(this.btnPresetMax7);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax6);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax5);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax4);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax3);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax2);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax1);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax0);
            this.tbPrsetMax.Controls.Add(this.lbPM7);
            this.tbPrsetMax.Controls.Add(this.lbPM6);
            this.tbPrsetMax.Controls.Add(this.lbPM5);
            this.tbPrsetMax.Controls.Add(this.lbPM4);
            this.tbPrsetMax.Controls.Add(this.lbPM3);
            this.tbPrsetMax.Controls.Add(this.lbPM2);
            this.tbPrsetMax.Controls.Add(this.lbPM1);
            this.tbPrsetMax.Controls.Add(this.lbPM0);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV7);
            this.tbPrsetMax.Controls.Add(this.txtMax7);
            this.tbPrsetMax.Controls.Add(this.txtPreset7);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV6);
            this.tbPrsetMax.Controls.Add(this.txtMax6);
            this.tbPrsetMax.Controls.Add(this.txtPreset6);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV5);
            this.tbPrsetMax.Controls.Add(this.txtMax5);
            this.tbPrsetMax.Controls.Add(this.txtPreset5);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV4);
            this.tbPrsetMax.Controls.Add(this.txtMax4);
            this.tbPrsetMax.Controls.Add(this.txtPreset4);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV3);
            this.tbPrsetMax.Controls.Add(this.txtMax3);
            this.tbPrsetMax.Controls.Add(this.txtPreset3);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV2);
            this.tbPrsetMax.Controls.Add(this.txtMax2);
            this.tbPrsetMax.Controls.Add(this.txtPreset2);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV1);
            this.tbPrsetMax.Controls.Add(this.txtMax1);
            this.tbPrsetMax.Controls.Add(this.txtPreset1);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV0);
            this.tbPrsetMax.Controls.Add(this.txtMax0);
            this.tbPrsetMax.Controls.Add(this.txtPreset0);
            this.tbPrsetMax.Controls.Add(this.lbMax);
            this.tbPrsetMax.Controls.Add(this.lbPreset);
            this.tbPrsetMax.Location = new System.Drawing.Point(4, 25);
            this.tbPrsetMax.Name = "tbPrsetMax";
            this.tbPrsetMax.Size = new System.Drawing.Size(609, 300);
            this.tbPrsetMax.Text = "Preset/Maximum";
            // 
            // btnPresetMax7
            // 
            this.btnPresetMax7.Location = new System.Drawing.Point(457, 226);
            this.btnPresetMax7.Name = "btnPresetMax7";
            this.btnPresetMax7.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax7.TabIndex = 70;
            this.btnPresetMax7.Tag = "7";
            this.btnPresetMax7.Text = "Set Preset/Maximum";
            this.btnPresetMax7.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax6
            // 
            this.btnPresetMax6.Location = new System.Drawing.Point(457, 197);
            this.btnPresetMax6.Name = "btnPresetMax6";
            this.btnPresetMax6.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax6.TabIndex = 69;
            this.btnPresetMax6.Tag = "6";
            this.btnPresetMax6.Text = "Set Preset/Maximum";
            this.btnPresetMax6.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax5
            // 
            this.btnPresetMax5.Location = new System.Drawing.Point(456, 168);
            this.btnPresetMax5.Name = "btnPresetMax5";
            this.btnPresetMax5.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax5.TabIndex = 68;
            this.btnPresetMax5.Tag = "5";
            this.btnPresetMax5.Text = "Set Preset/Maximum";
            this.btnPresetMax5.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax4
            // 
            this.btnPresetMax4.Location = new System.Drawing.Point(456, 139);
            this.btnPresetMax4.Name = "btnPresetMax4";
            this.btnPresetMax4.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax4.TabIndex = 67;
            this.btnPresetMax4.Tag = "4";
            this.btnPresetMax4.Text = "Set Preset/Maximum";
            this.btnPresetMax4.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax3
            // 
            this.btnPresetMax3.Location = new System.Drawing.Point(456, 110);
            this.btnPresetMax3.Name = "btnPresetMax3";
            this.btnPresetMax3.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax3.TabIndex = 66;
            this.btnPresetMax3.Tag = "3";
            this.btnPresetMax3.Text = "Set Preset/Maximum";
            this.btnPresetMax3.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax2
            // 
            this.btnPresetMax2.Location = new System.Drawing.Point(456, 81);
            this.btnPresetMax2.Name = "btnPresetMax2";
            this.btnPresetMax2.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax2.TabIndex = 65;
            this.btnPresetMax2.Tag = "2";
            this.btnPresetMax2.Text = "Set Preset/Maximum";
            this.btnPresetMax2.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax1
            // 
            this.btnPresetMax1.Location = new System.Drawing.Point(456, 52);
            this.btnPresetMax1.Name = "btnPresetMax1";
            this.btnPresetMax1.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax1.TabIndex = 64;
            this.btnPresetMax1.Tag = "1";
            this.btnPresetMax1.Text = "Set Preset/Maximum";
            this.btnPresetMax1.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax0
            // 
            this.btnPresetMax0.Location = new System.Drawing.Point(456, 23);
            this.btnPresetMax0.Name = "btnPresetMax0";
            this.btnPresetMax0.Size = new System.Drawing.Size(140, 23);
            this.btnPresetMax0.TabIndex = 63;
            this.btnPresetMax0.Tag = "0";
            this.btnPresetMax0.Text = "Set Preset/Maximum";
            this.btnPresetMax0.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // lbPM7
            // 
            this.lbPM7.Location = new System.Drawing.Point(10, 226);
            this.lbPM7.Name = "lbPM7";
            this.lbPM7.Size = new System.Drawing.Size(47, 20);
            this.lbPM7.Text = "CH:B3";
            // 
            // lbPM6
            // 
            this.lbPM6.Location = new System.Drawing.Point(10, 197);
            this.lbPM6.Name = "lbPM6";
            this.lbPM6.Size = new System.Drawing.Size(47, 20);
            this.lbPM6.Text = "CH:A3";
            // 
            // lbPM5
            // 
            this.lbPM5.Location = new System.Drawing.Point(10, 168);
            this.lbPM5.Name = "lbPM5";
            this.lbPM5.Size = new System.Drawing.Size(47, 20);
            this.lbPM5.Text = "CH:B2";
            // 
            // lbPM4
            // 
            this.lbPM4.Location = new System.Drawing.Point(10, 139);
            this.lbPM4.Name = "lbPM4";
            this.lbPM4.Size = new System.Drawing.Size(47, 20);
            this.lbPM4.Text = "CH:A2";
            // 
            // lbPM3
            // 
            this.lbPM3.Location = new System.Drawing.Point(10, 110);
            this.lbPM3.Name = "lbPM3";
            this.lbPM3.Size = new System.Drawing.Size(47, 20);
            this.lbPM3.Text = "CH:B1";
            // 
            // lbPM2
            // 
            this.lbPM2.Location = new System.Drawing.Point(10, 81);
            this.lbPM2.Name = "lbPM2";
            this.lbPM2.Size = new System.Drawing.Size(47, 20);
            this.lbPM2.Text = "CH:A1";
            // 
            // lbPM1
            // 
            this.lbPM1.Location = new System.Drawing.Point(10, 52);
            this.lbPM1.Name = "lbPM1";
            this.lbPM1.Size = new System.Drawing.Size(47, 20);
            this.lbPM1.Text = "CH:B0";
            // 
            // lbPM0
            // 
            this.lbPM0.Location = new System.Drawing.Point(10, 23);
            this.lbPM0.Name = "lbPM0";
            this.lbPM0.Size = new System.Drawing.Size(47, 20);
            this.lbPM0.Text = "CH:A0";
            // 
            // ckStopOnOV7
            // 
            this.ckStopOnOV7.Location = new System.Drawing.Point(59, 226);
            this.ckStopOnOV7.Name = "ckStopOnOV7";
            this.ckStopOnOV7.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV7.TabIndex = 49;
            this.ckStopOnOV7.Tag = "7";
            this.ckStopOnOV7.Text = "Stop Count On Overflow";
            this.ckStopOnOV7.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax7
            // 
            this.txtMax7.Location = new System.Drawing.Point(355, 226);
            this.txtMax7.Name = "txtMax7";
            this.txtMax7.Size = new System.Drawing.Size(96, 23);
            this.txtMax7.TabIndex = 48;
            // 
            // txtPreset7
            // 
            this.txtPreset7.Location = new System.Drawing.Point(249, 226);
            this.txtPreset7.Name = "txtPreset7";
            this.txtPreset7.Size = new System.Drawing.Size(101, 23);
            this.txtPreset7.TabIndex = 47;
            // 
            // ckStopOnOV6
            // 
            this.ckStopOnOV6.Location = new System.Drawing.Point(59, 197);
            this.ckStopOnOV6.Name = "ckStopOnOV6";
            this.ckStopOnOV6.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV6.TabIndex = 46;
            this.ckStopOnOV6.Tag = "6";
            this.ckStopOnOV6.Text = "Stop Count On Overflow";
            this.ckStopOnOV6.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax6
            // 
            this.txtMax6.Location = new System.Drawing.Point(355, 197);
            this.txtMax6.Name = "txtMax6";
            this.txtMax6.Size = new System.Drawing.Size(96, 23);
            this.txtMax6.TabIndex = 45;
            // 
            // txtPreset6
            // 
            this.txtPreset6.Location = new System.Drawing.Point(249, 197);
            this.txtPreset6.Name = "txtPreset6";
            this.txtPreset6.Size = new System.Drawing.Size(101, 23);
            this.txtPreset6.TabIndex = 44;
            // 
            // ckStopOnOV5
            // 
            this.ckStopOnOV5.Location = new System.Drawing.Point(59, 168);
            this.ckStopOnOV5.Name = "ckStopOnOV5";
            this.ckStopOnOV5.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV5.TabIndex = 43;
            this.ckStopOnOV5.Tag = "5";
            this.ckStopOnOV5.Text = "Stop Count On Overflow";
            this.ckStopOnOV5.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax5
            // 
            this.txtMax5.Location = new System.Drawing.Point(355, 168);
            this.txtMax5.Name = "txtMax5";
            this.txtMax5.Size = new System.Drawing.Size(96, 23);
            this.txtMax5.TabIndex = 42;
            // 
            // txtPreset5
            // 
            this.txtPreset5.Location = new System.Drawing.Point(249, 168);
            this.txtPreset5.Name = "txtPreset5";
            this.txtPreset5.Size = new System.Drawing.Size(101, 23);
            this.txtPreset5.TabIndex = 41;
            // 
            // ckStopOnOV4
            // 
            this.ckStopOnOV4.Location = new System.Drawing.Point(59, 139);
            this.ckStopOnOV4.Name = "ckStopOnOV4";
            this.ckStopOnOV4.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV4.TabIndex = 40;
            this.ckStopOnOV4.Tag = "4";
            this.ckStopOnOV4.Text = "Stop Count On Overflow";
            this.ckStopOnOV4.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax4
            // 
            this.txtMax4.Location = new System.Drawing.Point(355, 139);
            this.txtMax4.Name = "txtMax4";
            this.txtMax4.Size = new System.Drawing.Size(96, 23);
            this.txtMax4.TabIndex = 39;
            // 
            // txtPreset4
            // 
            this.txtPreset4.Location = new System.Drawing.Point(249, 139);
            this.txtPreset4.Name = "txtPreset4";
            this.txtPreset4.Size = new System.Drawing.Size(101, 23);
            this.txtPreset4.TabIndex = 38;
            // 
            // ckStopOnOV3
            // 
            this.ckStopOnOV3.Location = new System.Drawing.Point(59, 110);
            this.ckStopOnOV3.Name = "ckStopOnOV3";
            this.ckStopOnOV3.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV3.TabIndex = 37;
            this.ckStopOnOV3.Tag = "3";
            this.ckStopOnOV3.Text = "Stop Count On Overflow";
            this.ckStopOnOV3.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax3
            // 
            this.txtMax3.Location = new System.Drawing.Point(355, 110);
            this.txtMax3.Name = "txtMax3";
            this.txtMax3.Size = new System.Drawing.Size(96, 23);
            this.txtMax3.TabIndex = 36;
            // 
            // txtPreset3
            // 
            this.txtPreset3.Location = new System.Drawing.Point(249, 110);
            this.txtPreset3.Name = "txtPreset3";
            this.txtPreset3.Size = new System.Drawing.Size(101, 23);
            this.txtPreset3.TabIndex = 35;
            // 
            // ckStopOnOV2
            // 
            this.ckStopOnOV2.Location = new System.Drawing.Point(59, 81);
            this.ckStopOnOV2.Name = "ckStopOnOV2";
            this.ckStopOnOV2.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV2.TabIndex = 34;
            this.ckStopOnOV2.Tag = "2";
            this.ckStopOnOV2.Text = "Stop Count On Overflow";
            this.ckStopOnOV2.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax2
            // 
            this.txtMax2.Location = new System.Drawing.Point(355, 81);
            this.txtMax2.Name = "txtMax2";
            this.txtMax2.Size = new System.Drawing.Size(96, 23);
            this.txtMax2.TabIndex = 33;
            // 
            // txtPreset2
            // 
            this.txtPreset2.Location = new System.Drawing.Point(249, 81);
            this.txtPreset2.Name = "txtPreset2";
            this.txtPreset2.Size = new System.Drawing.Size(101, 23);
            this.txtPreset2.TabIndex = 32;
            // 
            // ckStopOnOV1
            // 
            this.ckStopOnOV1.Location = new System.Drawing.Point(59, 52);
            this.ckStopOnOV1.Name = "ckStopOnOV1";
            this.ckStopOnOV1.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV1.TabIndex = 31;
            this.ckStopOnOV1.Tag = "1";
            this.ckStopOnOV1.Text = "Stop Count On Overflow";
            this.ckStopOnOV1.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax1
            // 
            this.txtMax1.Location = new System.Drawing.Point(355, 52);
            this.txtMax1.Name = "txtMax1";
            this.txtMax1.Size = new System.Drawing.Size(96, 23);
            this.txtMax1.TabIndex = 30;
            // 
            // txtPreset1
            // 
            this.txtPreset1.Location = new System.Drawing.Point(249, 52);
            this.txtPreset1.Name = "txtPreset1";
            this.txtPreset1.Size = new System.Drawing.Size(101, 23);
            this.txtPreset1.TabIndex = 29;
            // 
            // ckStopOnOV0
            // 
            this.ckStopOnOV0.Location = new System.Drawing.Point(59, 23);
            this.ckStopOnOV0.Name = "ckStopOnOV0";
            this.ckStopOnOV0.Size = new System.Drawing.Size(184, 19);
            this.ckStopOnOV0.TabIndex = 26;
            this.ckStopOnOV0.Tag = "0";
            this.ckStopOnOV0.Text = "Stop Count On Overflow";
            this.ckStopOnOV0.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax0
            // 
            this.txtMax0.Location = new System.Drawing.Point(355, 23);
            this.txtMax0.Name = "txtMax0";
            this.txtMax0.Size = new System.Drawing.Size(96, 23);
            this.txtMax0.TabIndex = 25;
            // 
            // txtPreset0
            // 
            this.txtPreset0.Location = new System.Drawing.Point(249, 23);
            this.txtPreset0.Name = "txtPreset0";
            this.txtPreset0.Size = new System.Drawing.Size(101, 23);
            this.txtPreset0.TabIndex = 24;
            // 
            // lbMax
            // 
            this.lbMax.Location = new System.Drawing.Point(355, 1);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(79, 19);
            this.lbMax.Text = "Max. Value";
            // 
            // lbPreset
            // 
            this.lbPreset.Location = new System.Drawing.Point(249, 0);
            this.lbPreset.Name = "lbPreset";
            this.lbPreset.Size = new System.Drawing.Size(81, 19);
            this.lbPreset.Text = "Preset Value";
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(609, 300);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(420, 275);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 126;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 267);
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
            this.lstEvent.Size = new System.Drawing.Size(603, 258);
            this.lstEvent.TabIndex = 124;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(252, 267);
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
            this.tbAbout.Size = new System.Drawing.Size(609, 300);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(0, 0);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(597, 290);
            this.lstAbout.TabIndex = 1;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 367);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(626, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(10, 338);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 24);
            this.btnExit.TabIndex = 129;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // CounterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(626, 391);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tab84);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm84";
            this.Text = "I-87084W Counter/Frequency";
            this.Load += new System.EventHandler(this.frm84_Load);
            this.Activated += new System.EventHandler(this.frm84_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frm84_Closing);
            this.tab84.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbCntVal.ResumeLayout(false);
            this.tbXORLPF.ResumeLayout(false);
            this.tbPrsetMax.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tab84;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.TabPage tbCntVal;
        private System.Windows.Forms.TabPage tbXORLPF;
        private System.Windows.Forms.TabPage tbPrsetMax;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lbOVF1;
        private System.Windows.Forms.Label lbValue;
        private System.Windows.Forms.ComboBox cboChMode1;
        private System.Windows.Forms.Button btnClr1;
        private System.Windows.Forms.TextBox txtVal1;
        private System.Windows.Forms.CheckBox ckCh1;
        private System.Windows.Forms.Label lbOVF0;
        private System.Windows.Forms.Label lbCntMode;
        private System.Windows.Forms.ComboBox cboChMode0;
        /// <summary>
        /// Per-channel controls are gathered into arrays by index in each method, so index i always
        /// refers to channel i.
        /// </summary>
        private System.Windows.Forms.Button btnClr0;
        private System.Windows.Forms.TextBox txtVal0;
        private System.Windows.Forms.CheckBox ckCh0;
        private System.Windows.Forms.Label lbOVF2;
        private System.Windows.Forms.Label lbOverflow;
        private System.Windows.Forms.ComboBox cboChMode2;
        private System.Windows.Forms.Button btnClr2;
        private System.Windows.Forms.TextBox txtVal2;
        private System.Windows.Forms.CheckBox ckCh2;
        private System.Windows.Forms.Label lbOVF7;
        private System.Windows.Forms.ComboBox cboChMode7;
        private System.Windows.Forms.Button btnClr7;
        private System.Windows.Forms.TextBox txtVal7;
        private System.Windows.Forms.CheckBox ckCh7;
        private System.Windows.Forms.Label lbOVF6;
        private System.Windows.Forms.ComboBox cboChMode6;
        private System.Windows.Forms.Button btnClr6;
        private System.Windows.Forms.TextBox txtVal6;
        private System.Windows.Forms.CheckBox ckCh6;
        private System.Windows.Forms.Label lbOVF5;
        private System.Windows.Forms.ComboBox cboChMode5;
        private System.Windows.Forms.Button btnClr5;
        private System.Windows.Forms.TextBox txtVal5;
        private System.Windows.Forms.CheckBox ckCh5;
        private System.Windows.Forms.Label lbOVF4;
        private System.Windows.Forms.ComboBox cboChMode4;
        private System.Windows.Forms.Button btnClr4;
        private System.Windows.Forms.TextBox txtVal4;
        private System.Windows.Forms.CheckBox ckCh4;
        private System.Windows.Forms.Label lbOVF3;
        private System.Windows.Forms.ComboBox cboChMode3;
        private System.Windows.Forms.Button btnClr3;
        private System.Windows.Forms.TextBox txtVal3;
        private System.Windows.Forms.CheckBox ckCh3;
        private System.Windows.Forms.Label lbX5;
        private System.Windows.Forms.Label lbLU5;
        private System.Windows.Forms.TextBox txtLPF5;
        private System.Windows.Forms.CheckBox ckLPF5;
        private System.Windows.Forms.CheckBox ckXOR5;
        private System.Windows.Forms.Label lbX4;
        private System.Windows.Forms.Label lbLU4;
        private System.Windows.Forms.TextBox txtLPF4;
        private System.Windows.Forms.CheckBox ckLPF4;
        private System.Windows.Forms.CheckBox ckXOR4;
        private System.Windows.Forms.Label lbX3;
        private System.Windows.Forms.Label lbLU3;
        private System.Windows.Forms.TextBox txtLPF3;
        private System.Windows.Forms.CheckBox ckLPF3;
        private System.Windows.Forms.CheckBox ckXOR3;
        private System.Windows.Forms.Label lbX2;
        private System.Windows.Forms.Label lbLU2;
        private System.Windows.Forms.TextBox txtLPF2;
        private System.Windows.Forms.CheckBox ckLPF2;
        private System.Windows.Forms.CheckBox ckXOR2;
        private System.Windows.Forms.Label lbX1;
        private System.Windows.Forms.Label lbLU1;
        private System.Windows.Forms.TextBox txtLPF1;
        private System.Windows.Forms.CheckBox ckLPF1;
        private System.Windows.Forms.CheckBox ckXOR1;
        private System.Windows.Forms.Label lbX0;
        private System.Windows.Forms.Label lbLU0;
        private System.Windows.Forms.TextBox txtLPF0;
        private System.Windows.Forms.CheckBox ckLPF0;
        private System.Windows.Forms.CheckBox ckXOR0;
        private System.Windows.Forms.Label lbX6;
        private System.Windows.Forms.Label lbLU6;
        private System.Windows.Forms.TextBox txtLPF6;
        private System.Windows.Forms.CheckBox ckLPF6;
        private System.Windows.Forms.CheckBox ckXOR6;
        private System.Windows.Forms.Label lbX7;
        private System.Windows.Forms.Label lbLU7;
        private System.Windows.Forms.TextBox txtLPF7;
        private System.Windows.Forms.CheckBox ckLPF7;
        private System.Windows.Forms.CheckBox ckXOR7;
        private System.Windows.Forms.CheckBox ckStopOnOV7;
        private System.Windows.Forms.TextBox txtMax7;
        private System.Windows.Forms.TextBox txtPreset7;
        private System.Windows.Forms.CheckBox ckStopOnOV6;
        private System.Windows.Forms.TextBox txtMax6;
        private System.Windows.Forms.TextBox txtPreset6;
        private System.Windows.Forms.CheckBox ckStopOnOV5;
        private System.Windows.Forms.TextBox txtMax5;
        private System.Windows.Forms.TextBox txtPreset5;
        private System.Windows.Forms.CheckBox ckStopOnOV4;
        private System.Windows.Forms.TextBox txtMax4;
        private System.Windows.Forms.TextBox txtPreset4;
        private System.Windows.Forms.CheckBox ckStopOnOV3;
        private System.Windows.Forms.TextBox txtMax3;
        private System.Windows.Forms.TextBox txtPreset3;
        private System.Windows.Forms.CheckBox ckStopOnOV2;
        private System.Windows.Forms.TextBox txtMax2;
        private System.Windows.Forms.TextBox txtPreset2;
        private System.Windows.Forms.CheckBox ckStopOnOV1;
        private System.Windows.Forms.TextBox txtMax1;
        private System.Windows.Forms.TextBox txtPreset1;
        private System.Windows.Forms.CheckBox ckStopOnOV0;
        private System.Windows.Forms.TextBox txtMax0;
        private System.Windows.Forms.TextBox txtPreset0;
        private System.Windows.Forms.Label lbMax;
        private System.Windows.Forms.Label lbPreset;
        private System.Windows.Forms.Label lbPM7;
        private System.Windows.Forms.Label lbPM6;
        private System.Windows.Forms.Label lbPM5;
        private System.Windows.Forms.Label lbPM4;
        private System.Windows.Forms.Label lbPM3;
        private System.Windows.Forms.Label lbPM2;
        private System.Windows.Forms.Label lbPM1;
        private System.Windows.Forms.Label lbPM0;
        private System.Windows.Forms.Label lbFreqFormat;
        private System.Windows.Forms.ComboBox cboDataFormat;
        private System.Windows.Forms.Button btnLPF7;
        private System.Windows.Forms.Button btnLPF6;
        private System.Windows.Forms.Button btnLPF5;
        private System.Windows.Forms.Button btnLPF4;
        private System.Windows.Forms.Button btnLPF3;
        private System.Windows.Forms.Button btnLPF2;
        private System.Windows.Forms.Button btnLPF1;
        private System.Windows.Forms.Button btnLPF0;
        private System.Windows.Forms.Button btnPresetMax7;
        private System.Windows.Forms.Button btnPresetMax6;
        private System.Windows.Forms.Button btnPresetMax5;
        private System.Windows.Forms.Button btnPresetMax4;
        private System.Windows.Forms.Button btnPresetMax3;
        private System.Windows.Forms.Button btnPresetMax2;
        private System.Windows.Forms.Button btnPresetMax1;
        private System.Windows.Forms.Button btnPresetMax0;
        private System.Windows.Forms.TextBox txtFreqTimeout;
        private System.Windows.Forms.Label lbFreqTimeout;
        private System.Windows.Forms.Button btnFreqTimeout;
        private System.Windows.Forms.Label lbFUTimeout;
        private System.Windows.Forms.Label lbDI7;
        private System.Windows.Forms.Label lbDI6;
        private System.Windows.Forms.Label lbDI5;
        private System.Windows.Forms.Label lbDI4;
        private System.Windows.Forms.Label lbDI3;
        private System.Windows.Forms.Label lbDI2;
        private System.Windows.Forms.Label lbDI1;
        private System.Windows.Forms.Label lbDI0;
        private System.Windows.Forms.ComboBox cboFreqMode0;
        private System.Windows.Forms.ComboBox cboFreqMode7;
        private System.Windows.Forms.ComboBox cboFreqMode6;
        private System.Windows.Forms.ComboBox cboFreqMode5;
        private System.Windows.Forms.ComboBox cboFreqMode4;
        private System.Windows.Forms.ComboBox cboFreqMode3;
        private System.Windows.Forms.ComboBox cboFreqMode2;
        private System.Windows.Forms.ComboBox cboFreqMode1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbDILPF7;
        private System.Windows.Forms.Label lbDILPF6;
        private System.Windows.Forms.Label lbDILPF5;
        private System.Windows.Forms.Label lbDILPF4;
        private System.Windows.Forms.Label lbDILPF3;
        private System.Windows.Forms.Label lbDILPF2;
        private System.Windows.Forms.Label lbDILPF1;
        private System.Windows.Forms.Label lbDILPF0;
        private System.Windows.Forms.Label lbDIXORLPF;
        private System.Windows.Forms.Label lbDIXOR;
        private ConfigCtrl ioConfig;

        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        // 是一個 boolean 的旗標，判斷視窗是否已啟動。主要是確保不會因視窗啟動受非預期的影響，而產生錯誤去改變原本設定的值。
        private bool frmActivated = false;
        /// <summary>
        /// Gates the per-channel change handlers. The Get* methods clear it while they set controls
        /// so the module is not written back.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Keeps RunMonitor's loop running. Clearing it is the only way the loop ends.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// When set, every protocol call is skipped. Reads leave the controls untouched and the
        /// helpers return 0.
        /// </summary>
        private bool OfflineFlag = false;

        /// <summary>
        /// Decides whether a frequency channel is read as a float (Engineering) or as a raw
        /// integer.
        /// </summary>
        private short useDataFormat = 0;

        /// <summary>
        /// One entry per channel 0–7, holding the type code last read from the module.
        /// </summary>
        private byte[] useChTypeCode = new byte[8];
        /// <summary>
        /// One 0/1 entry per channel. Each of these arrays mirrors one module bit mask, bit i for
        /// channel i, and is refreshed by the matching Get* method.
        /// </summary>
        private byte[] StopOnOvf = new byte[8];
        private byte[] XORBit = new byte[8];
        private byte[] LPFBit = new byte[8];
        private byte[] HiFreqBit = new byte[8];
        private byte[] CntEnBit = new byte[8];

        // The CIO of this window's module, used for every read.
        private CIO gIO;

        public CounterForm( CIO io, bool ifOffline)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyName ssemName = asm.GetName();
            assemName = ssemName.Name;
            assemVer = ssemName.Version.ToString();

            gIO = io;

            ioConfig = new ConfigCtrl(io, ifOffline);
            activated = false;
            frmActivated = false;
            // Controls must exist before ConfigID adds ioConfig to the first tab page.
            InitializeComponent();
            
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(this.OnExceptionMessage);
			EventCenter.doUpdateIOEvent += new EventCenter.UpdatedIOHandler(this.OnUpdateIO);

            // A failure here is only reported. The form is still created and shown.
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();
                ioConfig.LoadUI();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        private void ConfigID()
        {
            try
            {
                String ID = gIO.module.ID;
                Int32 intFW = Firmware;

                // Places the shared configuration control on the Configuration tab, beside the
                // frequency format combo.
                tab84.TabPages[0].Controls.Add(ioConfig);
                ioConfig.SupportDelayTime = true;
                ioConfig.SupportParity = true;
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }
        }

        // 錯誤訊息處理Handler
        // exception message format
        private void OnExceptionMessage(String exceptionSource, String msg)
        {
            
            // Exception messages are shown only while the form is live. Note the argument order:
            // exceptionSource becomes the text and msg becomes the caption.
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        // 組態訊息處理Handler
        // config message format
        private void OnConfigEvent(int grade, String title, String message)
        {
            // Events raised before the first activation are dropped, so nothing is logged or shown
            // during construction and load.
            if (frmActivated)
            {
                switch (grade)
                {
                    case (int)EventCenter.gradeTag.pg:     // trace, most detailed information(some of them are used for debug)
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);

                        statusBar.Text = title + "==>" + message;
                        break;
                    case (int)EventCenter.gradeTag.error:     // communication error, cannot used by user but tool
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    // A remind-grade event stops polling and closes the form.
                    case (int)EventCenter.gradeTag.remind:     // module mismatch, exit
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);

                        MessageBox.Show(Var.communicationConfigInfo, message);
                        runFlag = false;
                        
                        Close();
                        break;
                    case (int)EventCenter.gradeTag.checkCOM:     // module error, stays
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case (int)EventCenter.gradeTag.ok:     // log message, update statusbar(general use for monitor)
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);

                        statusBar.Text = title + "==>" + message;
                        break;
                    case (int)EventCenter.gradeTag.initCheck:     //Offline communication error, show error message and no connection.
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }

                // Lets the list and status bar repaint even while a caller such as RunMonitor is
                // still holding the UI thread.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        // 若 io通道有修改，此 Function 會被呼叫。
        private void OnUpdateIO(CIO io)
        {
            try
            {
                // Only while activated. The new CIO replaces gIO, so every later read and the
                // module properties use it.
                if (activated)
                {
                    gIO = io;
                    // Maps the low two FF bits to the format combo. 0 selects index 0
                    // (Engineering). Otherwise the index is the value minus 1, so 2 selects "Hex
                    // Format" and 3 selects "Raw Hex". This matches what
                    // cboDataFormat_SelectedIndexChanged writes.
                    if ((gIO.FF & 3) == 0)
                    {
                        useDataFormat = (short)Var.DataFormat.Engineering;
                        // When the form has also been activated, setting SelectedIndex runs
                        // cboDataFormat_SelectedIndexChanged. That writes the same bits back
                        // through ioConfig.
                        cboDataFormat.SelectedIndex = gIO.FF & 3;
                    }
                    else
                    {
                        cboDataFormat.SelectedIndex = (gIO.FF & 3) - 1;
                        useDataFormat = (short)Var.DataFormat.Hex;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        #region Function
        private void LoadVer()
        {
            // Lists the configuration control's version, this form's version and the protocol
            // version, in that order.
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Stops polling before closing so the Activated handler can return.
            runFlag = false;
            activated = false;
            Close();
        }

        private Int16 ReadCnt(ref UInt32 cnt, Int16 chIndex)
        {
            Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("ReadDICnt_"+ chIndex.ToString());
            // Offline returns 0 without touching cnt.
            if (!OfflineFlag)
            {
                iRet = DIOProtocol.ReadDICnt(gIO, ref dbg, chIndex, ref cnt);
            }
            return iRet;
        }

        private Int16 ClearDICnt(Int16 chIndex)
        {
            Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("ClearDICnt_" + chIndex.ToString());
            // Offline returns 0 and clears nothing.
            if (!OfflineFlag)
            {
                iRet = DIOProtocol.ClearDICnt(gIO, ref dbg, chIndex);
            }
            return iRet;
        }

        /// <summary>
        /// These read through gIO each time, so they follow a CIO replaced in OnUpdateIO.
        /// </summary>
        public Int32 Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }
        public String ID
        {
            get
            {
                return gIO.module.ID;
            }
        }
        public Int16 DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }
        public Int16 DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }
        public Int16 AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        public Int16 CFCh
        {
            get
            {
                return gIO.module.cfCh;
            }
        }

        public Int16 CommunicationInterface
        {
            get
            {
                return gIO.useInterface;
            }
        }

        public Int16 Comport 
        {
            get
            {
                return gIO.usePort;
            }
        }
        #endregion

        #region UI interaction

        private void RunMonitor()
        {
            // Exits once runFlag is cleared by btnExit_Click, frm84_Closing or a remind-grade
            // config event. Those handlers can only run because DoEvents pumps messages between
            // reads.
            while (runFlag)
            {
                // The short sleeps space the DI and counter reads. DoEvents keeps the window
                // responsive because this loop never returns to the message loop.
                Thread.Sleep(2);
                ReadDI();
                System.Threading.Thread.Sleep(5);
                ReadCF();
                Thread.Sleep(3);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private Int16 ReadCF()
        {
            TextBox[] txtCnt = new TextBox[8] { txtVal0, txtVal1, txtVal2, txtVal3, txtVal4, txtVal5, txtVal6, txtVal7 };
            Label[] lbOVF = new Label[8] { lbOVF0, lbOVF1, lbOVF2, lbOVF3, lbOVF4, lbOVF5, lbOVF6, lbOVF7 };

            float freq = 0;
            int iVal = 0;
            Int16 iOVF = 0; Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("ReadCounter");
            if (!OfflineFlag)
            {
                // Iterates only CFCh channels, so controls past the module's count are never
                // filled.
                for (Int16 i = 0; i < CFCh; i++)
                {
                    // Only a frequency channel in Engineering format is read as a float. Every
                    // other case reads the raw integer through GetCounter_Freq_CF.
                    if (useChTypeCode[i] == 0x51 && useDataFormat == (short)Var.DataFormat.Engineering)
                        iRet = CFProtocol.FloatFreq_CF(gIO, ref dbg, i, ref freq);
                    else
                        iRet = CFProtocol.GetCounter_Freq_CF(gIO, ref dbg, i, (Int16)CFProtocol.CNT_DATA_TYPE.READ_CNT, ref iVal);
                    switch (useChTypeCode[i])
                    {
                        // Up-counter and non-Engineering frequency values are shown unsigned.
                        // Every other mode is shown signed. Example: iVal = -1 shows "4294967295"
                        // for 0x50 but "-1" for 0x54.
                        case 0x50:
                            txtCnt[i].Text = ((uint)iVal).ToString();
                            break;
                        case 0x51:
                            if( useDataFormat == (short)Var.DataFormat.Engineering)
                                txtCnt[i].Text = freq.ToString();
                            else
                                txtCnt[i].Text = ((uint)iVal).ToString();
                            break;
                        default:
                            txtCnt[i].Text = iVal.ToString();
                            break;
                    }
                }
                // One call returns the overflow flags for all channels as a bit mask. Example:
                // iOVF = 5 marks channels 0 and 2 red.
                iRet = CFProtocol.Get_CF_Overflow(gIO, ref dbg, 0, (Int16)CFProtocol.CNT_DATA_TYPE.READ_CNT, ref iOVF);
                byte[] bb = new byte[8];
                // Splits the mask into one byte per channel, in the same order the set handlers
                // use when they build masks with << i.
                Protocol.toBinary((uint)iOVF, 8, bb);
                for (int i = 0; i < CFCh; i++)
                {
                    if (bb[i] > 0)
                    {
                        lbOVF[i].BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbOVF[i].BackColor = System.Drawing.Color.White;
                    }
                    lbOVF[i].Text = bb[i].ToString();
                }
            }
            // Returns only the overflow read's result, because each per-channel result is
            // overwritten.
            return iRet;
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    // Writes each list entry as its own log line under the module ID, in list
                    // order.
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void frm84_Load(object sender, System.EventArgs e)
        {
            try
            {           
                activated = false;
                LoadVer();

                ioConfig.SaveUILanguage(this.Controls);
                if (OfflineFlag)
                {
                    ioConfig.LoadUILanguage(this.Controls);
                    ioConfig.GetConfig();
                }
                else
                {
                    ioConfig.LoadUILanguage(this.Controls);
                    ioConfig.GetConfig();

                    // Same FF-to-combo mapping as OnUpdateIO. The combo change does not write back
                    // here, because frmActivated is still false.
                    if ((gIO.FF & 3) == 0)
                    {
                        useDataFormat = (short)Var.DataFormat.Engineering;
                        cboDataFormat.SelectedIndex = gIO.FF & 3;
                    }
                    else
                    {
                        cboDataFormat.SelectedIndex = (gIO.FF & 3) - 1;
                        useDataFormat = (short)Var.DataFormat.Hex;
                    }

                    // Channel modes are read while activated is still false from above. Setting
                    // the mode combos here therefore does not send SetChTypeCode. The Get* calls
                    // that follow each set activated back to true.
                    for (int i = 0; i < CFCh; i++)
                    {
                        // Fills useChTypeCode, which ReadCF, SetCntEnStatus and ReArrangeUI all
                        // switch on. It must run before the monitor starts.
                        GetChannelConfig((Int16)i);
                    }
                    GetCntEnableStatus();

                    GetXOR();
                    GetFreqTimeout();
                    GetHiFreqMode();
                    GetStopOnOverflow();

                    GetFilterEnStatus();
                    Thread.Sleep(100);
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }

            // Shows the firmware as at least four hex digits. Example: 258 becomes
            // "Firmware[0102]".
            this.Text = ID + "Firmware["+String.Format("{0:X4}", Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }

        private void frm84_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // EventCenter's events are static, so a closed form would otherwise stay referenced
            // and keep receiving events. A new delegate for the same method and target removes the
            // one added in the constructor.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(this.OnExceptionMessage);
            EventCenter.doUpdateIOEvent -= new EventCenter.UpdatedIOHandler(this.OnUpdateIO);
            // Ends RunMonitor's loop on its next check so the Activated handler can return.
            runFlag = false;
            activated = false;
            frmActivated = false;
        }

        private void frm84_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    // Runs the polling loop on the UI thread inside the Activated handler, so this
                    // call returns only after runFlag goes false. The frmActivated check above
                    // stops the loop from starting again when Activated fires during its DoEvents
                    // calls.
                    RunMonitor();
                }
                catch (System.Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }

        private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (frmActivated && activated)
            {
                // Writes the low two FF bits: index 0 gives 00, index 1 sets only bit 1 (value 2),
                // and index 2 sets both (value 3). useDataFormat is set only in frm84_Load and
                // OnUpdateIO, not here.
                switch ((byte)cboDataFormat.SelectedIndex)
                {
                    case 0:
                        ioConfig.SetFFBit(0, 0);
                        ioConfig.SetFFBit(1, 0);
                        break;
                    case 1:
                        ioConfig.SetFFBit(0, 0);
                        ioConfig.SetFFBit(1, 1);
                        break;
                    case 2:
                        ioConfig.SetFFBit(0, 1);
                        ioConfig.SetFFBit(1, 1);
                        break;
                }
            }
        }

        private void SetChCntMode(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Int16 iRet = 0;
                ComboBox[] cboChCntModes = new ComboBox[8] { 
                    cboChMode0, cboChMode1, cboChMode2, cboChMode3, cboChMode4, cboChMode5, cboChMode6, cboChMode7 
                };
                Int16 i = 0;
                // Every per-channel control carries its channel number 0–7 in Tag. That number
                // indexes both the control arrays and the per-channel byte arrays.
                i = Int16.Parse(((ComboBox)sender).Tag.ToString());

                Int16 cboModeIndex = (Int16)cboChCntModes[i].SelectedIndex;
                byte typeByte = 0x50;
                CmdDebug dbg = new CmdDebug("SetChCounterMode");
                if (!OfflineFlag)
                {
                    switch (cboModeIndex)
                    {
                        case 0:
                            typeByte = 0x50;
                            break;
                        case 1:
                            typeByte = 0x51;
                            break;
                        case 2:
                            typeByte = 0x54;
                            break;
                        case 3:
                            typeByte = 0x55;
                            break;
                        case 4:
                            typeByte = 0x56;
                            break;
                    }
                    iRet = Protocol.SetChTypeCode(gIO, ref dbg, i, typeByte);
                    if (iRet == 0)
                    {
                        // Channels pair as 2k and 2k+1, and both are re-read after a change. This
                        // makes the partner's combo, cached type and enabled controls follow what
                        // the module now reports. Example: setting channel 3 re-reads channels 2
                        // and 3.
                        if (i % 2 == 0)
                        {
                            GetChannelConfig(i);
                            GetChannelConfig((Int16)(i + 1));
                        }
                        else
                        {
                            GetChannelConfig((Int16)(i - 1));
                            GetChannelConfig(i);
                        }
                    }
                }
            }
        }

        private void GetChannelConfig(Int16 chIndex)
        {
            byte typeByte = 0;
            Int16 iRet = 0;

            ComboBox[] cboChCntModes = new ComboBox[8] {
                    cboChMode0, cboChMode1, cboChMode2, cboChMode3, cboChMode4, cboChMode5, cboChMode6, cboChMode7 
                };
            CmdDebug dbg = new CmdDebug("GetChCounterMode");
            if (!OfflineFlag)
            {
                iRet = Protocol.GetChTypeCode(gIO, ref dbg, chIndex, ref typeByte);
                // Cached even for a type code not in the switch. In that case the combo keeps its
                // old selection and ReArrangeUI changes nothing.
                useChTypeCode[chIndex] = typeByte;
                switch (typeByte)
                {
                    case 0x50:
                        cboChCntModes[chIndex].SelectedIndex = 0;
                        break;
                    case 0x51:
                        cboChCntModes[chIndex].SelectedIndex = 1;
                        break;
                    case 0x54:
                        cboChCntModes[chIndex].SelectedIndex = 2;
                        break;
                    case 0x55:
                        cboChCntModes[chIndex].SelectedIndex = 3;
                        break;
                    case 0x56:
                        cboChCntModes[chIndex].SelectedIndex = 4;
                        break;
                }
                ReArrangeUI(chIndex);
            }
        }
        private void ReArrangeUI(Int16 chIndex)
        {
            TextBox[] txtCntPset = new TextBox[8] { txtPreset0, txtPreset1, txtPreset2, txtPreset3, txtPreset4, txtPreset5, txtPreset6, txtPreset7 };
            TextBox[] txtCntMax = new TextBox[8] { txtMax0, txtMax1, txtMax2, txtMax3, txtMax4, txtMax5, txtMax6, txtMax7 };
            TextBox[] txtLPFTime = new TextBox[8] { txtLPF0, txtLPF1, txtLPF2, txtLPF3, txtLPF4, txtLPF5, txtLPF6, txtLPF7 };
            CheckBox[] ckChCntEnable = new CheckBox[8] {ckCh0, ckCh1, ckCh2, ckCh3, ckCh4, ckCh5, ckCh6, ckCh7};
            CheckBox[] ckCntStopOV = new CheckBox[8] { ckStopOnOV0, ckStopOnOV1, ckStopOnOV2, ckStopOnOV3, ckStopOnOV4, ckStopOnOV5, ckStopOnOV6, ckStopOnOV7 };
            CheckBox[] ckChLPFEnable = new CheckBox[8] { ckLPF0, ckLPF1, ckLPF2, ckLPF3, ckLPF4, ckLPF5, ckLPF6, ckLPF7 };
            Button[] btnLPF = new Button[8] { btnLPF0, btnLPF1, btnLPF2, btnLPF3, btnLPF4, btnLPF5, btnLPF6, btnLPF7 };
            Button[] btnClrCnt = new Button[8] { btnClr0, btnClr1, btnClr2, btnClr3, btnClr4, btnClr5, btnClr6, btnClr7 };
            Button[] btnPresetMax = new Button[8] { btnPresetMax0, btnPresetMax1, btnPresetMax2, btnPresetMax3, btnPresetMax4, btnPresetMax5, btnPresetMax6, btnPresetMax7 };
            ComboBox[] cboChHiFreqMode = new ComboBox[8] { cboFreqMode0, cboFreqMode1, cboFreqMode2, cboFreqMode3, cboFreqMode4, cboFreqMode5, cboFreqMode6, cboFreqMode7 };

            // Enabled must be set before GetChPresetMax runs, because that method skips the
            // maximum read when the max box is disabled.
            switch (useChTypeCode[chIndex])
            {
                case 0x50:
                    txtCntPset[chIndex].Enabled = true;
                    txtCntMax[chIndex].Enabled = true;
                    btnPresetMax[chIndex].Enabled = true;
                    GetChPresetMax(chIndex);

                    ckChLPFEnable[chIndex].Enabled = true;
                    txtLPFTime[chIndex].Enabled = true;
                    btnLPF[chIndex].Enabled = true;
                    GetFilterTime(chIndex);

                    ckChCntEnable[chIndex].Enabled = true;
                    ckCntStopOV[chIndex].Enabled = true;
                    btnClrCnt[chIndex].Enabled = true;
                    cboChHiFreqMode[chIndex].Enabled = false;
                    break;
                // Frequency mode has no preset, maximum, filter, enable, stop-on-overflow or
                // clear. Only the high-speed frequency combo stays usable.
                case 0x51:
                    txtCntPset[chIndex].Enabled = false;
                    txtCntPset[chIndex].Text = "none";
                    txtCntMax[chIndex].Enabled = false;
                    txtCntMax[chIndex].Text = "none";
                    btnPresetMax[chIndex].Enabled = false;

                    ckChLPFEnable[chIndex].Enabled = false;
                    btnLPF[chIndex].Enabled = false;
                    txtLPFTime[chIndex].Enabled = false;
                    txtLPFTime[chIndex].Text = "none";

                    ckChCntEnable[chIndex].Enabled = false;
                    ckCntStopOV[chIndex].Enabled = false;
                    btnClrCnt[chIndex].Enabled = false;

                    cboChHiFreqMode[chIndex].Enabled = true;
                    break;
                // Up/down, pulse-direction and AB-phase have a preset but no maximum and no
                // stop-on-overflow.
                case 0x54:
                case 0x55:
                case 0x56:
                    txtCntPset[chIndex].Enabled = true;
                    txtCntMax[chIndex].Enabled = false;
                    txtCntMax[chIndex].Text = "none";
                    btnPresetMax[chIndex].Enabled = true;
                    GetChPresetMax(chIndex);

                    ckChLPFEnable[chIndex].Enabled = true;
                    txtLPFTime[chIndex].Enabled = true;
                    btnLPF[chIndex].Enabled = true;
                    GetFilterTime(chIndex);

                    ckChCntEnable[chIndex].Enabled = true;
                    ckCntStopOV[chIndex].Enabled = false;
                    btnClrCnt[chIndex].Enabled = true;
                    cboChHiFreqMode[chIndex].Enabled = false;
                    break;
            }
        }

        private void GetChPresetMax(Int16 chIndex)
        {
            TextBox[] txtCntPset = new TextBox[8] { txtPreset0, txtPreset1, txtPreset2, txtPreset3, txtPreset4, txtPreset5, txtPreset6, txtPreset7 };
            TextBox[] txtCntMax = new TextBox[8] { txtMax0, txtMax1, txtMax2, txtMax3, txtMax4, txtMax5, txtMax6, txtMax7 };
            Int16 iRet = 0;
            UInt32 pSet = 0;
            UInt32 cntMax = 0;
            CmdDebug dbg = new CmdDebug("GetChPreset_"+ chIndex.ToString());
            if (!OfflineFlag)
            {
                iRet = CFProtocol.GetPresetCounterValue_CF(gIO, ref dbg, chIndex, ref pSet);
                if (iRet == 0)
                {
                    txtCntPset[chIndex].Text = pSet.ToString();
                }
                // A mode without a maximum (its box disabled) keeps showing none.
                if (!txtCntMax[chIndex].Enabled) return;
                // Reached only for modes with a maximum, which ReArrangeUI marks by leaving the
                // max box enabled.
                dbg = new CmdDebug("GetChMax_" + chIndex.ToString());
                iRet = CFProtocol.GetMaxCounter_CF(gIO, ref dbg, chIndex, ref cntMax);
                if (iRet == 0)
                {
                    txtCntMax[chIndex].Text = cntMax.ToString();
                }
            }
        }

        private void SetChPresetMax(object sender, System.EventArgs e)
        {
            TextBox[] txtCntPset = new TextBox[8] { txtPreset0, txtPreset1, txtPreset2, txtPreset3, txtPreset4, txtPreset5, txtPreset6, txtPreset7 };
            TextBox[] txtCntMax = new TextBox[8] { txtMax0, txtMax1, txtMax2, txtMax3, txtMax4, txtMax5, txtMax6, txtMax7 };
            Int16 chIndex = Int16.Parse(((Button)sender).Tag.ToString());
            Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("SetChPreset_" + chIndex.ToString());
            if (!OfflineFlag)
            {
                UInt32 pSet;
                // Text that is not a valid unsigned 32-bit number sends nothing.
                if (!UInt32.TryParse(txtCntPset[chIndex].Text, out pSet)) return;
                iRet = CFProtocol.SetPresetCounterValue_CF(gIO, ref dbg, chIndex, pSet);

                // Only a mode with a maximum (its box enabled) sets it.
                if (txtCntMax[chIndex].Enabled)
                {
                    UInt32 cntMax;
                    if (!UInt32.TryParse(txtCntMax[chIndex].Text, out cntMax)) return;
                    dbg = new CmdDebug("SetChMax_" + chIndex.ToString());
                    iRet = CFProtocol.SetMaxCounter_CF(gIO, ref dbg, chIndex, cntMax);
                }

                // iRet holds the last call made: the max write when there is one, otherwise the
                // preset write.
                if (iRet == 0)
                    GetChPresetMax(chIndex);
            }
        }

        private void SetStopOnOvFlow(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Int16 chIndex = Int16.Parse(((CheckBox)sender).Tag.ToString());
                CheckBox cb = (CheckBox)sender;
                if (cb.Checked == true)
                    StopOnOvf[chIndex] = 1;
                else
                    StopOnOvf[chIndex] = 0;
                Int16 b = 0;
                // Rebuilds the full mask from StopOnOvf, bit i for channel i. Example: channels 0
                // and 2 set gives 1 + 4 = 5.
                for (int i = 0; i < CFCh; i++)
                    b += (Int16)(StopOnOvf[i] << i);
                Int16 iRet = 0;
                CmdDebug dbg = new CmdDebug("SetStopOnOverflow");
                if (!OfflineFlag)
                {
                    iRet = CFProtocol.SetStopCntOnOvflow_CF(gIO, ref dbg, b);
                    if (iRet == 0)
                        GetStopOnOverflow();
                }
            }
        }
        private void GetStopOnOverflow()
        {
            Int16 iRet = 0;
            Int16 bitReg = 0;
            CheckBox[] ckChStopOnOv = new CheckBox[8] { ckStopOnOV0, ckStopOnOV1, ckStopOnOV2, ckStopOnOV3, ckStopOnOV4, ckStopOnOV5, ckStopOnOV6, ckStopOnOV7 };
            CmdDebug dbg = new CmdDebug("GetStopOnOverflow");
            if (!OfflineFlag)
            {
                iRet = CFProtocol.GetStopCntOnOvflow_CF(gIO, ref dbg, ref bitReg);
                if (iRet == 0)
                {
                    // The register is widened through UInt16 so a negative Int16 does not
                    // sign-extend. Only the first CFCh bits are unpacked.
                    Protocol.toBinary((UInt32)(UInt16)bitReg, CFCh, StopOnOvf);
                    // Clearing activated stops the Checked assignments below from raising
                    // SetStopOnOvFlow and sending the state straight back. Setting it true
                    // afterwards leaves activated true even when this runs from frm84_Load, before
                    // the form is activated.
                    activated = false;
                    for (int i = 0; i < CFCh; i++)
                    {
                        if (StopOnOvf[i] == 1)
                            ckChStopOnOv[i].Checked = true;
                        else
                            ckChStopOnOv[i].Checked = false;
                    }
                    activated = true;
                }
            }
        }

        private void SetCntEnStatus(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Int16 chIndex = Int16.Parse(((CheckBox)sender).Tag.ToString());
                CheckBox cb = (CheckBox)sender;
                byte bitV = 0;
                if (cb.Checked == true)
                    bitV = 1;
                else
                    bitV = 0;

                #region  enable dual AB-Phase/Up-Down channel at the same time
                // In modes 0x54–0x56 the pair 2k/2k+1 is enabled or disabled together. Example:
                // checking channel 2 in mode 0x54 sets bits 2 and 3, so with all others off
                // chState = 4 + 8 = 12.
                switch (useChTypeCode[chIndex])
                {
                    case 0x50:
                        CntEnBit[chIndex] = bitV;
                        break;
                    case 0x54:
                    case 0x55:
                    case 0x56:
                        switch (chIndex)
                        {
                            case 0:
                            case 2:
                            case 4:
                            case 6:
                                CntEnBit[chIndex] = bitV;
                                CntEnBit[chIndex + 1] = bitV;
                                break;
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                CntEnBit[chIndex - 1] = bitV;
                                CntEnBit[chIndex] = bitV;
                                break;
                        }
                        break;
                }
                #endregion
                if (cb.Checked == true)
                {
                    CntEnBit[chIndex] = 1;
                }
                else
                    CntEnBit[chIndex] = 0;


                Int16 chState = 0;
                // Builds the whole enable mask from CntEnBit, bit i for channel i. This sends
                // every channel's state, not just the one that changed.
                for (int i = 0; i < CFCh; i++)
                    chState += (Int16)(CntEnBit[i] << i);

                Int16 iRet = 0;
                CmdDebug dbg = new CmdDebug("SetCounterEnable");
                if (!OfflineFlag)
                {
                    // Passes -1 as the channel together with the full mask in chState. A
                    // successful write is read back so the boxes show the module's actual state.
                    iRet = CFProtocol.SetCounterStatus_CF(gIO, ref dbg, -1, chState);
                    if (iRet == 0)
                        GetCntEnableStatus();
                }
            }
        }

        private void GetCntEnableStatus()
        {

            Int16 iRet = 0;
            Int16 bitReg = 0;
            CheckBox[] ckChCntEnable = new CheckBox[8] { ckCh0, ckCh1, ckCh2, ckCh3, ckCh4, ckCh5, ckCh6, ckCh7 };
            CmdDebug dbg = new CmdDebug("GetCounterEnableStatus");
            if (!OfflineFlag)
            {
                iRet = CFProtocol.GetCounterStatus_CF(gIO, ref dbg, -1, ref bitReg);
                if (iRet == 0)
                {
                    // Same unsigned widening. Channels at or above CFCh keep their previous bits.
                    Protocol.toBinary((UInt32)(UInt16)bitReg, CFCh, CntEnBit);
                    // Silences SetCntEnStatus while the boxes are set from the module's mask. It
                    // leaves activated true afterwards, as the other Get* readers do.
                    activated = false;
                    for (int i = 0; i < CFCh; i++)
                    {
                        if (CntEnBit[i] == 1)
                            ckChCntEnable[i].Checked = true;
                        else
                            ckChCntEnable[i].Checked = false;
                    }
                    activated = true;
                }
            }
        }

        private void SetXOR(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Int16 chIndex = Int16.Parse(((CheckBox)sender).Tag.ToString());
                CheckBox cb = (CheckBox)sender;
                if (cb.Checked == true)
                    XORBit[chIndex] = 1;
                else
                    XORBit[chIndex] = 0;
                Int16 b = 0;
                // Full XOR mask, bit i for channel i, sent as one value.
                for (int i = 0; i < CFCh; i++)
                    b += (Int16)(XORBit[i] << i);
                Int16 iRet = 0;
                CmdDebug dbg = new CmdDebug("SetXOR");
                if (!OfflineFlag)
                {
                    iRet = CFProtocol.SetXOR_CF(gIO, ref dbg, b);
                    if (iRet == 0)
                        GetXOR();
                }
            }
        }

        private void GetXOR()
        {
            Int16 iRet = 0;
            Int16 bitReg = 0;
            CheckBox[] ckChXOREn = new CheckBox[8] { ckXOR0, ckXOR1, ckXOR2, ckXOR3, ckXOR4, ckXOR5, ckXOR6, ckXOR7 };
            CmdDebug dbg = new CmdDebug("GetXOR");
            if (!OfflineFlag)
            {
                iRet = CFProtocol.GetXOR_CF(gIO, ref dbg, ref bitReg);
                if (iRet == 0)
                {
                    Protocol.toBinary((UInt32)(UInt16)bitReg, CFCh, XORBit);
                    // Silences SetXOR while the boxes follow the module's mask.
                    activated = false;
                    for (int i = 0; i < CFCh; i++)
                    {
                        if (XORBit[i] == 1)
                            ckChXOREn[i].Checked = true;
                        else
                            ckChXOREn[i].Checked = false;
                    }
                    activated = true;
                }
            }
        }

        private void EnableHiFreq(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Int16 chIndex = Int16.Parse(((ComboBox)sender).Tag.ToString());
                ComboBox cb = (ComboBox)sender;
                // Combo index 0 (Normal) or 1 (High Speed) is used directly as the channel's bit.
                HiFreqBit[chIndex] = (byte)cb.SelectedIndex;
                Int16 b = 0;
                // Full high-speed mask, bit i for channel i, sent as one value.
                for (int i = 0; i < CFCh; i++)
                    b += (Int16)(HiFreqBit[i] << i);
                Int16 iRet = 0;
                CmdDebug dbg = new CmdDebug("SetHiSpeedFreq");
                if (!OfflineFlag)
                {
                    iRet = CFProtocol.SetFreqMode_CF(gIO, ref dbg, b);
                    if (iRet == 0)
                        GetHiFreqMode();
                }
            }
        }

        private void GetHiFreqMode()
        {
            Int16 iRet = 0;
            Int16 bitReg = 0;
            ComboBox[] cboChHiFreqMode = new ComboBox[8] { cboFreqMode0, cboFreqMode1, cboFreqMode2, cboFreqMode3, cboFreqMode4, cboFreqMode5, cboFreqMode6, cboFreqMode7 };
            CmdDebug dbg = new CmdDebug("GetHiSpeedFreq");
            if (!OfflineFlag)
            {
                iRet = CFProtocol.GetFreqMode_CF(gIO, ref dbg, ref bitReg);
                if (iRet == 0)
                {
                    Protocol.toBinary((UInt32)(UInt16)bitReg, CFCh, HiFreqBit);
                    // Silences EnableHiFreq, because setting SelectedIndex raises
                    // SelectedIndexChanged.
                    activated = false;
                    for (int i = 0; i < CFCh; i++)
                    {
                        cboChHiFreqMode[i].SelectedIndex = HiFreqBit[i];
                    }
                    activated = true;
                }
            }
        }

        private void EnableLowPassFilter(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Int16 chIndex = Int16.Parse(((CheckBox)sender).Tag.ToString());
                CheckBox cb = (CheckBox)sender;
                if (cb.Checked == true)
                    LPFBit[chIndex] = 1;
                else
                    LPFBit[chIndex] = 0;
                Int16 b = 0;
                // Full filter-enable mask, bit i for channel i, sent as one value.
                for (int i = 0; i < CFCh; i++)
                    b += (Int16)(LPFBit[i] << i);
                Int16 iRet = 0;
                CmdDebug dbg = new CmdDebug("EnableLowPassFilter");
                if (!OfflineFlag)
                {
                    iRet = CFProtocol.SetFilterStatus_CF(gIO, ref dbg, b);
                    if (iRet == 0)
                        GetFilterEnStatus();
                }
            }
        }

        private void GetFilterEnStatus()
        {
            Int16 iRet = 0;
            Int16 bitReg = 0;
            CheckBox[] ckChLPFEn = new CheckBox[8] { ckLPF0, ckLPF1, ckLPF2, ckLPF3, ckLPF4, ckLPF5, ckLPF6, ckLPF7 };
            CmdDebug dbg = new CmdDebug("GetFilterEnableStatus");
            if (!OfflineFlag)
            {
                iRet = CFProtocol.GetFilterStatus_CF(gIO, ref dbg, ref bitReg);
                if (iRet == 0)
                {
                    Protocol.toBinary((UInt32)(UInt16)bitReg, CFCh, LPFBit);
                    // Silences EnableLowPassFilter while the boxes follow the module's mask.
                    activated = false;
                    for (int i = 0; i < CFCh; i++)
                    {
                        if (LPFBit[i] == 1)
                            ckChLPFEn[i].Checked = true;
                        else
                            ckChLPFEn[i].Checked = false;
                    }
                    activated = true;
                }
            }
        }
        private void SetFilterTime(object sender, System.EventArgs e)
        {
            TextBox[] txtLPF = new TextBox[8] { txtLPF0, txtLPF1, txtLPF2, txtLPF3, txtLPF4, txtLPF5, txtLPF6, txtLPF7 };
            Int16 chIndex = Int16.Parse(((Button)sender).Tag.ToString());

            Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("SetChFilterTime_" + chIndex.ToString());
            if (!OfflineFlag)
            {
                Int32 fTime = 0;
                // Rejects unparsable or negative input without sending anything.
                if (!Int32.TryParse(txtLPF[chIndex].Text, out fTime) || fTime < 0)
                    return;
                // Capped to 16 bits in µs per the unit label. Example: 70000 is sent as 65535.
                if (fTime > 65535)
                    fTime = 65535;
                iRet = CFProtocol.SetLowPassFilter_CF(gIO, ref dbg, chIndex, fTime);
                if (iRet == 0)
                    GetFilterTime(chIndex);
            }
        }

        private void GetFilterTime(Int16 chIndex)
        {
            TextBox[] txtLPF = new TextBox[8] { txtLPF0, txtLPF1, txtLPF2, txtLPF3, txtLPF4, txtLPF5, txtLPF6, txtLPF7 };
            Int16 iRet = 0;

            CmdDebug dbg = new CmdDebug("GetChFilterTime_" + chIndex.ToString());
            if (!OfflineFlag)
            {
                Int32 fTime = 0;
                iRet = CFProtocol.GetLowPassFilter_CF(gIO, ref dbg, chIndex, ref fTime);
                if (iRet == 0)
                    txtLPF[chIndex].Text = fTime.ToString();
            }
        }

        private void SetFreqTimeout(object sender, System.EventArgs e)
        {
            Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("SetFreqTimeout");
            if (!OfflineFlag)
            {
                Int16 sVal = 0;
                Int32 tVal;
                if (!Int32.TryParse(txtFreqTimeout.Text, out tVal) || tVal < 0)
                    return;
                // Capped at 255 units of 100 ms. Example: 300 is sent as 255, which is 25.5 s.
                if (tVal > 255)
                    sVal = 255;
                else
                    sVal = (Int16)tVal;
                iRet = CFProtocol.SetFreqTimeout_CF(gIO, ref dbg, sVal);
                if (iRet == 0)
                    GetFreqTimeout();
            }
        }

        private void GetFreqTimeout()
        {
            Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("GetFreqTimeout");
            if (!OfflineFlag)
            {
                Int16 sVal = 0;
                iRet = CFProtocol.GetFreqTimeout_CF(gIO, ref dbg, ref sVal);
                if (iRet == 0)
                    txtFreqTimeout.Text = sVal.ToString();
            }
        }

        private void ClearCnt(object sender, System.EventArgs e)
        {
            Int16 iRet = 0;
            Int16 chIndex = Int16.Parse(((Button)sender).Tag.ToString());
            CmdDebug dbg = new CmdDebug("ClearCnt");

            if (!OfflineFlag)
            {
                // Nothing is refreshed here. The next RunMonitor pass shows the cleared value.
                iRet = CFProtocol.ClearCounter_CF(gIO, ref dbg, chIndex);
            }
        }

        private void ReadDI()
        {
            Label[] lbDI = new Label[8] { lbDI0, lbDI1, lbDI2, lbDI3, lbDI4, lbDI5, lbDI6, lbDI7 };
            Label[] lbDILPF = new Label[8] { lbDILPF0, lbDILPF1, lbDILPF2, lbDILPF3, lbDILPF4, lbDILPF5, lbDILPF6, lbDILPF7 };

            UInt32 diG = 0;
            UInt32 diGF = 0;
            // Sized by CFCh, so the label loop below never indexes past these arrays.
            byte[] diGXOR = new byte[CFCh];
            byte[] diGFXOR = new byte[CFCh];
            Int16 iRet = 0;
            CmdDebug dbg = new CmdDebug("GetDI_XOR_LPF");
            if (!OfflineFlag)
            {
                // Fills one byte per channel. The labels show the XOR-applied input and the
                // filtered XOR-applied input.
                iRet = CFProtocol.ReadDI_XOR_LPF(gIO, ref dbg, ref diG, ref diGF, diGXOR, diGFXOR);
                if (iRet == 0)
                {
                    for (int i = 0; i < CFCh; i++)
                    {
                        lbDI[i].Text = diGXOR[i].ToString();
                        lbDILPF[i].Text = diGFXOR[i].ToString();
                    }
                }
            }
        }
        #endregion

        
    }
}
