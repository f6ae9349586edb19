/*
 * Builds a Windows Forms window for one analog output card in a given slot, which shows its
 * calibration data and lets the user drive each of its four outputs. The constructor calls
 * InitializeComponent to create the controls, then Initfrm24W opens the card through pac8024W. If
 * that open succeeds, Initfrm24W fills the version and gain/offset labels and puts every channel
 * in voltage mode. Refresh reads the same values again and Save writes the shown label text to a
 * file. On the second tab, each channel's combo box sets its slider range through UpdateOutputUI,
 * and each slider move sends a value to the card through AO_Output.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

using pac8024WNet;
using Utility;
using PlatForm;

namespace LANNOTRA
{
    /// <summary>
    /// Form for one card; every handler reuses the slot stored in slotIndex, so the card must have
    /// been opened by Initfrm24W before the buttons, sliders or combo boxes do anything useful.
    /// </summary>
    public class frmI8024W : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer component container; Dispose releases it when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtSlot;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lbVG0;
        private System.Windows.Forms.Button btnSaveInfo;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label lbVCh3;
        private System.Windows.Forms.Label lbVCh2;
        private System.Windows.Forms.Label lbVCh1;
        private System.Windows.Forms.Label lbVCh0;
        private System.Windows.Forms.Label lbOV0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lb0;
        private System.Windows.Forms.ComboBox cboType0;
        private System.Windows.Forms.TrackBar tkOut3;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.TrackBar tkOut2;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.TrackBar tkOut1;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.TrackBar tkOut0;
        private System.Windows.Forms.Label lbUE3;
        private System.Windows.Forms.Label lbUS3;
        private System.Windows.Forms.Label lbUE2;
        private System.Windows.Forms.Label lbUS2;
        private System.Windows.Forms.Label lbUE1;
        private System.Windows.Forms.Label lbUS1;
        private System.Windows.Forms.Label lbUE0;
        private System.Windows.Forms.Label lbUS0;
        private System.Windows.Forms.Label lbCG3;
        private System.Windows.Forms.Label lbOC3;
        private System.Windows.Forms.Label lbOffsetC3;
        private System.Windows.Forms.Label lbCG2;
        private System.Windows.Forms.Label lbOC2;
        private System.Windows.Forms.Label lbOffsetC2;
        private System.Windows.Forms.Label lbCG1;
        private System.Windows.Forms.Label lbOC1;
        private System.Windows.Forms.Label lbOffsetC1;
        private System.Windows.Forms.Label lbCG0;
        private System.Windows.Forms.Label lbCCh3;
        private System.Windows.Forms.Label lbCCh2;
        private System.Windows.Forms.Label lbCCh1;
        private System.Windows.Forms.Label lbCCh0;
        private System.Windows.Forms.Label lbOC0;
        private System.Windows.Forms.Label lbOffsetC0;
        private System.Windows.Forms.Label lbVG3;
        private System.Windows.Forms.Label lbOV3;
        private System.Windows.Forms.Label lbVG2;
        private System.Windows.Forms.Label lbOV2;
        private System.Windows.Forms.Label lbVG1;
        private System.Windows.Forms.Label lbOV1;
        private System.Windows.Forms.ComboBox cboType3;
        private System.Windows.Forms.ComboBox cboType2;
        private System.Windows.Forms.ComboBox cboType1;
        private System.Windows.Forms.Label lbGainC3;
        private System.Windows.Forms.Label lbGainC2;
        private System.Windows.Forms.Label lbGainC1;
        private System.Windows.Forms.Label lbGainC0;
        private System.Windows.Forms.Label lbOffsetV3;
        private System.Windows.Forms.Label lbGainV3;
        private System.Windows.Forms.Label lbOffsetV2;
        private System.Windows.Forms.Label lbGainV2;
        private System.Windows.Forms.Label lbOffsetV1;
        private System.Windows.Forms.Label lbGainV1;
        private System.Windows.Forms.Label lbOffsetV0;
        private System.Windows.Forms.Label lbGainV0;
        private System.Windows.Forms.Label lbFirm;
        private System.Windows.Forms.Label lbVer;
        private System.Windows.Forms.Label lbOut0;
        private System.Windows.Forms.Label lbOut1;
        private System.Windows.Forms.Label lbOut3;
        private System.Windows.Forms.Label lbOut2;
        /// <summary>
        /// The slot of this form's card.
        /// </summary>
        private Int16 slotIndex;
        /// <summary>
        /// Standard form disposal: releases designer components only when called from Dispose(),
        /// then lets the base class free the window handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmI8024W));
            this.txtSlot = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lbCG3 = new System.Windows.Forms.Label();
            this.lbOC3 = new System.Windows.Forms.Label();
            this.lbOffsetC3 = new System.Windows.Forms.Label();
            this.lbGainC3 = new System.Windows.Forms.Label();
            this.lbCG2 = new System.Windows.Forms.Label();
            this.lbOC2 = new System.Windows.Forms.Label();
            this.lbOffsetC2 = new System.Windows.Forms.Label();
            this.lbGainC2 = new System.Windows.Forms.Label();
            this.lbCG1 = new System.Windows.Forms.Label();
            this.lbOC1 = new System.Windows.Forms.Label();
            this.lbOffsetC1 = new System.Windows.Forms.Label();
            this.lbGainC1 = new System.Windows.Forms.Label();
            this.lbCG0 = new System.Windows.Forms.Label();
            this.lbCCh3 = new System.Windows.Forms.Label();
            this.lbCCh2 = new System.Windows.Forms.Label();
            this.lbCCh1 = new System.Windows.Forms.Label();
            this.lbCCh0 = new System.Windows.Forms.Label();
            this.lbOC0 = new System.Windows.Forms.Label();
            this.lbOffsetC0 = new System.Windows.Forms.Label();
            this.lbGainC0 = new System.Windows.Forms.Label();
            this.lbVG3 = new System.Windows.Forms.Label();
            this.lbOV3 = new System.Windows.Forms.Label();
            this.lbOffsetV3 = new System.Windows.Forms.Label();
            this.lbGainV3 = new System.Windows.Forms.Label();
            this.lbVG2 = new System.Windows.Forms.Label();
            this.lbOV2 = new System.Windows.Forms.Label();
            this.lbOffsetV2 = new System.Windows.Forms.Label();
            this.lbGainV2 = new System.Windows.Forms.Label();
            this.lbVG1 = new System.Windows.Forms.Label();
            this.lbOV1 = new System.Windows.Forms.Label();
            this.lbOffsetV1 = new System.Windows.Forms.Label();
            this.lbGainV1 = new System.Windows.Forms.Label();
            this.lbVG0 = new System.Windows.Forms.Label();
            this.btnSaveInfo = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lbVCh3 = new System.Windows.Forms.Label();
            this.lbVCh2 = new System.Windows.Forms.Label();
            this.lbVCh1 = new System.Windows.Forms.Label();
            this.lbVCh0 = new System.Windows.Forms.Label();
            this.lbOV0 = new System.Windows.Forms.Label();
            this.lbOffsetV0 = new System.Windows.Forms.Label();
            this.lbGainV0 = new System.Windows.Forms.Label();
            this.lbFirm = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbVer = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lbOut3 = new System.Windows.Forms.Label();
            this.lbOut2 = new System.Windows.Forms.Label();
            this.lbOut1 = new System.Windows.Forms.Label();
            this.lbOut0 = new System.Windows.Forms.Label();
            this.cboType3 = new System.Windows.Forms.ComboBox();
            this.cboType2 = new System.Windows.Forms.ComboBox();
            this.cboType1 = new System.Windows.Forms.ComboBox();
            this.lbUE3 = new System.Windows.Forms.Label();
            this.lbUS3 = new System.Windows.Forms.Label();
            this.lbUE2 = new System.Windows.Forms.Label();
            this.lbUS2 = new System.Windows.Forms.Label();
            this.lbUE1 = new System.Windows.Forms.Label();
            this.lbUS1 = new System.Windows.Forms.Label();
            this.lbUE0 = new System.Windows.Forms.Label();
            this.lbUS0 = new System.Windows.Forms.Label();
            this.tkOut3 = new System.Windows.Forms.TrackBar();
            this.lb3 = new System.Windows.Forms.Label();
            this.tkOut2 = new System.Windows.Forms.TrackBar();
            this.lb2 = new System.Windows.Forms.Label();
            this.tkOut1 = new System.Windows.Forms.TrackBar();
            this.lb1 = new System.Windows.Forms.Label();
            this.tkOut0 = new System.Windows.Forms.TrackBar();
            this.lb0 = new System.Windows.Forms.Label();
            this.cboType0 = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSlot
            // 
            this.txtSlot.Location = new System.Drawing.Point(148, 7);
            this.txtSlot.Name = "txtSlot";
            this.txtSlot.Size = new System.Drawing.Size(74, 23);
            this.txtSlot.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 18);
            this.label1.Text = "I-8024W Slot Index";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(10, 34);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(582, 311);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbCG3);
            this.tabPage1.Controls.Add(this.lbOC3);
            this.tabPage1.Controls.Add(this.lbOffsetC3);
            this.tabPage1.Controls.Add(this.lbGainC3);
            this.tabPage1.Controls.Add(this.lbCG2);
            this.tabPage1.Controls.Add(this.lbOC2);
            this.tabPage1.Controls.Add(this.lbOffsetC2);
            this.tabPage1.Controls.Add(this.lbGainC2);
            this.tabPage1.Controls.Add(this.lbCG1);
            this.tabPage1.Controls.Add(this.lbOC1);
            this.tabPage1.Controls.Add(this.lbOffsetC1);
            this.tabPage1.Controls.Add(this.lbGainC1);
            this.tabPage1.Controls.Add(this.lbCG0);
            this.tabPage1.Controls.Add(this.lbCCh3);
            this.tabPage1.Controls.Add(this.lbCCh2);
            this.tabPage1.Controls.Add(this.lbCCh1);
            this.tabPage1.Controls.Add(this.lbCCh0);
            this.tabPage1.Controls.Add(this.lbOC0);
            this.tabPage1.Controls.Add(this.lbOffsetC0);
            this.tabPage1.Controls.Add(this.lbGainC0);
            this.tabPage1.Controls.Add(this.lbVG3);
            this.tabPage1.Controls.Add(this.lbOV3);
            this.tabPage1.Controls.Add(this.lbOffsetV3);
            this.tabPage1.Controls.Add(this.lbGainV3);
            this.tabPage1.Controls.Add(this.lbVG2);
            this.tabPage1.Controls.Add(this.lbOV2);
            this.tabPage1.Controls.Add(this.lbOffsetV2);
            this.tabPage1.Controls.Add(this.lbGainV2);
            this.tabPage1.Controls.Add(this.lbVG1);
            this.tabPage1.Controls.Add(this.lbOV1);
            this.tabPage1.Controls.Add(this.lbOffsetV1);
            this.tabPage1.Controls.Add(this.lbGainV1);
            this.tabPage1.Controls.Add(this.lbVG0);
            this.tabPage1.Controls.Add(this.btnSaveInfo);
            this.tabPage1.Controls.Add(this.btnRefresh);
            this.tabPage1.Controls.Add(this.lbVCh3);
            this.tabPage1.Controls.Add(this.lbVCh2);
            this.tabPage1.Controls.Add(this.lbVCh1);
            this.tabPage1.Controls.Add(this.lbVCh0);
            this.tabPage1.Controls.Add(this.lbOV0);
            this.tabPage1.Controls.Add(this.lbOffsetV0);
            this.tabPage1.Controls.Add(this.lbGainV0);
            this.tabPage1.Controls.Add(this.lbFirm);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.lbVer);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(574, 282);
            this.tabPage1.Text = "Basic Information";
            // 
            // lbCG3
            // 
            this.lbCG3.Location = new System.Drawing.Point(61, 237);
            this.lbCG3.Name = "lbCG3";
            this.lbCG3.Size = new System.Drawing.Size(132, 18);
            this.lbCG3.Text = "Current Output Gain";
            // 
            // lbOC3
            // 
            this.lbOC3.Location = new System.Drawing.Point(278, 238);
            this.lbOC3.Name = "lbOC3";
            this.lbOC3.Size = new System.Drawing.Size(42, 18);
            this.lbOC3.Text = "Offset";
            // 
            // lbOffsetC3
            // 
            this.lbOffsetC3.BackColor = System.Drawing.Color.White;
            this.lbOffsetC3.Location = new System.Drawing.Point(326, 237);
            this.lbOffsetC3.Name = "lbOffsetC3";
            this.lbOffsetC3.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetC3.Text = "0";
            // 
            // lbGainC3
            // 
            this.lbGainC3.BackColor = System.Drawing.Color.White;
            this.lbGainC3.Location = new System.Drawing.Point(199, 238);
            this.lbGainC3.Name = "lbGainC3";
            this.lbGainC3.Size = new System.Drawing.Size(73, 17);
            this.lbGainC3.Text = "0";
            // 
            // lbCG2
            // 
            this.lbCG2.Location = new System.Drawing.Point(61, 215);
            this.lbCG2.Name = "lbCG2";
            this.lbCG2.Size = new System.Drawing.Size(132, 18);
            this.lbCG2.Text = "Current Output Gain";
            // 
            // lbOC2
            // 
            this.lbOC2.Location = new System.Drawing.Point(278, 216);
            this.lbOC2.Name = "lbOC2";
            this.lbOC2.Size = new System.Drawing.Size(42, 18);
            this.lbOC2.Text = "Offset";
            // 
            // lbOffsetC2
            // 
            this.lbOffsetC2.BackColor = System.Drawing.Color.White;
            this.lbOffsetC2.Location = new System.Drawing.Point(326, 215);
            this.lbOffsetC2.Name = "lbOffsetC2";
            this.lbOffsetC2.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetC2.Text = "0";
            // 
            // lbGainC2
            // 
            this.lbGainC2.BackColor = System.Drawing.Color.White;
            this.lbGainC2.Location = new System.Drawing.Point(199, 216);
            this.lbGainC2.Name = "lbGainC2";
            this.lbGainC2.Size = new System.Drawing.Size(73, 17);
            this.lbGainC2.Text = "0";
            // 
            // lbCG1
            // 
            this.lbCG1.Location = new System.Drawing.Point(61, 193);
            this.lbCG1.Name = "lbCG1";
            this.lbCG1.Size = new System.Drawing.Size(132, 18);
            this.lbCG1.Text = "Current Output Gain";
            // 
            // lbOC1
            // 
            this.lbOC1.Location = new System.Drawing.Point(278, 194);
            this.lbOC1.Name = "lbOC1";
            this.lbOC1.Size = new System.Drawing.Size(42, 18);
            this.lbOC1.Text = "Offset";
            // 
            // lbOffsetC1
            // 
            this.lbOffsetC1.BackColor = System.Drawing.Color.White;
            this.lbOffsetC1.Location = new System.Drawing.Point(326, 193);
            this.lbOffsetC1.Name = "lbOffsetC1";
            this.lbOffsetC1.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetC1.Text = "0";
            // 
            // lbGainC1
            // 
            this.lbGainC1.BackColor = System.Drawing.Color.White;
            this.lbGainC1.Location = new System.Drawing.Point(199, 194);
            this.lbGainC1.Name = "lbGainC1";
            this.lbGainC1.Size = new System.Drawing.Size(73, 17);
            this.lbGainC1.Text = "0";
            // 
            // lbCG0
            // 
            this.lbCG0.Location = new System.Drawing.Point(61, 170);
            this.lbCG0.Name = "lbCG0";
            this.lbCG0.Size = new System.Drawing.Size(132, 18);
            this.lbCG0.Text = "Current Output Gain";
            // 
            // lbCCh3
            // 
            this.lbCCh3.Location = new System.Drawing.Point(14, 236);
            this.lbCCh3.Name = "lbCCh3";
            this.lbCCh3.Size = new System.Drawing.Size(41, 20);
            this.lbCCh3.Text = "CH: 3";
            // 
            // lbCCh2
            // 
            this.lbCCh2.Location = new System.Drawing.Point(14, 214);
            this.lbCCh2.Name = "lbCCh2";
            this.lbCCh2.Size = new System.Drawing.Size(41, 20);
            this.lbCCh2.Text = "CH: 2";
            // 
            // lbCCh1
            // 
            this.lbCCh1.Location = new System.Drawing.Point(14, 194);
            this.lbCCh1.Name = "lbCCh1";
            this.lbCCh1.Size = new System.Drawing.Size(41, 20);
            this.lbCCh1.Text = "CH: 1";
            // 
            // lbCCh0
            // 
            this.lbCCh0.Location = new System.Drawing.Point(14, 171);
            this.lbCCh0.Name = "lbCCh0";
            this.lbCCh0.Size = new System.Drawing.Size(41, 20);
            this.lbCCh0.Text = "CH: 0";
            // 
            // lbOC0
            // 
            this.lbOC0.Location = new System.Drawing.Point(278, 171);
            this.lbOC0.Name = "lbOC0";
            this.lbOC0.Size = new System.Drawing.Size(42, 18);
            this.lbOC0.Text = "Offset";
            // 
            // lbOffsetC0
            // 
            this.lbOffsetC0.BackColor = System.Drawing.Color.White;
            this.lbOffsetC0.Location = new System.Drawing.Point(326, 170);
            this.lbOffsetC0.Name = "lbOffsetC0";
            this.lbOffsetC0.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetC0.Text = "0";
            // 
            // lbGainC0
            // 
            this.lbGainC0.BackColor = System.Drawing.Color.White;
            this.lbGainC0.Location = new System.Drawing.Point(199, 171);
            this.lbGainC0.Name = "lbGainC0";
            this.lbGainC0.Size = new System.Drawing.Size(73, 17);
            this.lbGainC0.Text = "0";
            // 
            // lbVG3
            // 
            this.lbVG3.Location = new System.Drawing.Point(61, 133);
            this.lbVG3.Name = "lbVG3";
            this.lbVG3.Size = new System.Drawing.Size(132, 18);
            this.lbVG3.Text = "Voltage Output Gain";
            // 
            // lbOV3
            // 
            this.lbOV3.Location = new System.Drawing.Point(278, 134);
            this.lbOV3.Name = "lbOV3";
            this.lbOV3.Size = new System.Drawing.Size(42, 18);
            this.lbOV3.Text = "Offset";
            // 
            // lbOffsetV3
            // 
            this.lbOffsetV3.BackColor = System.Drawing.Color.White;
            this.lbOffsetV3.Location = new System.Drawing.Point(326, 133);
            this.lbOffsetV3.Name = "lbOffsetV3";
            this.lbOffsetV3.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetV3.Text = "0";
            // 
            // lbGainV3
            // 
            this.lbGainV3.BackColor = System.Drawing.Color.White;
            this.lbGainV3.Location = new System.Drawing.Point(199, 134);
            this.lbGainV3.Name = "lbGainV3";
            this.lbGainV3.Size = new System.Drawing.Size(73, 17);
            this.lbGainV3.Text = "0";
            // 
            // lbVG2
            // 
            this.lbVG2.Location = new System.Drawing.Point(61, 111);
            this.lbVG2.Name = "lbVG2";
            this.lbVG2.Size = new System.Drawing.Size(132, 18);
            this.lbVG2.Text = "Voltage Output Gain";
            // 
            // lbOV2
            // 
            this.lbOV2.Location = new System.Drawing.Point(278, 112);
            this.lbOV2.Name = "lbOV2";
            this.lbOV2.Size = new System.Drawing.Size(42, 18);
            this.lbOV2.Text = "Offset";
            // 
            // lbOffsetV2
            // 
            this.lbOffsetV2.BackColor = System.Drawing.Color.White;
            this.lbOffsetV2.Location = new System.Drawing.Point(326, 111);
            this.lbOffsetV2.Name = "lbOffsetV2";
            this.lbOffsetV2.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetV2.Text = "0";
            // 
            // lbGainV2
            // 
            this.lbGainV2.BackColor = System.Drawing.Color.White;
            this.lbGainV2.Location = new System.Drawing.Point(199, 112);
            this.lbGainV2.Name = "lbGainV2";
            this.lbGainV2.Size = new System.Drawing.Size(73, 17);
            this.lbGainV2.Text = "0";
            // 
            // lbVG1
            // 
            this.lbVG1.Location = new System.Drawing.Point(61, 89);
            this.lbVG1.Name = "lbVG1";
            this.lbVG1.Size = new System.Drawing.Size(132, 18);
            this.lbVG1.Text = "Voltage Output Gain";
            // 
            // lbOV1
            // 
            this.lbOV1.Location = new System.Drawing.Point(278, 90);
            this.lbOV1.Name = "lbOV1";
            this.lbOV1.Size = new System.Drawing.Size(42, 18);
            this.lbOV1.Text = "Offset";
            // 
            // lbOffsetV1
            // 
            this.lbOffsetV1.BackColor = System.Drawing.Color.White;
            this.lbOffsetV1.Location = new System.Drawing.Point(326, 89);
            this.lbOffsetV1.Name = "lbOffsetV1";
            this.lbOffsetV1.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetV1.Text = "0";
            // 
            // lbGainV1
            // 
            this.lbGainV1.BackColor = System.Drawing.Color.White;
            this.lbGainV1.Location = new System.Drawing.Point(199, 90);
            this.lbGainV1.Name = "lbGainV1";
            this.lbGainV1.Size = new System.Drawing.Size(73, 17);
            this.lbGainV1.Text = "0";
            // 
            // lbVG0
            // 
            this.lbVG0.Location = new System.Drawing.Point(61, 66);
            this.lbVG0.Name = "lbVG0";
            this.lbVG0.Size = new System.Drawing.Size(132, 18);
            this.lbVG0.Text = "Voltage Output Gain";
            // 
            // btnSaveInfo
            // 
            this.btnSaveInfo.Location = new System.Drawing.Point(188, 33);
            this.btnSaveInfo.Name = "btnSaveInfo";
            this.btnSaveInfo.Size = new System.Drawing.Size(99, 24);
            this.btnSaveInfo.TabIndex = 346;
            this.btnSaveInfo.Text = "Save";
            this.btnSaveInfo.Click += new System.EventHandler(this.btnSaveInfo_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(188, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(99, 24);
            this.btnRefresh.TabIndex = 345;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lbVCh3
            // 
            this.lbVCh3.Location = new System.Drawing.Point(14, 132);
            this.lbVCh3.Name = "lbVCh3";
            this.lbVCh3.Size = new System.Drawing.Size(41, 20);
            this.lbVCh3.Text = "CH: 3";
            // 
            // lbVCh2
            // 
            this.lbVCh2.Location = new System.Drawing.Point(14, 110);
            this.lbVCh2.Name = "lbVCh2";
            this.lbVCh2.Size = new System.Drawing.Size(41, 20);
            this.lbVCh2.Text = "CH: 2";
            // 
            // lbVCh1
            // 
            this.lbVCh1.Location = new System.Drawing.Point(14, 90);
            this.lbVCh1.Name = "lbVCh1";
            this.lbVCh1.Size = new System.Drawing.Size(41, 20);
            this.lbVCh1.Text = "CH: 1";
            // 
            // lbVCh0
            // 
            this.lbVCh0.Location = new System.Drawing.Point(14, 67);
            this.lbVCh0.Name = "lbVCh0";
            this.lbVCh0.Size = new System.Drawing.Size(41, 20);
            this.lbVCh0.Text = "CH: 0";
            // 
            // lbOV0
            // 
            this.lbOV0.Location = new System.Drawing.Point(278, 67);
            this.lbOV0.Name = "lbOV0";
            this.lbOV0.Size = new System.Drawing.Size(42, 18);
            this.lbOV0.Text = "Offset";
            // 
            // lbOffsetV0
            // 
            this.lbOffsetV0.BackColor = System.Drawing.Color.White;
            this.lbOffsetV0.Location = new System.Drawing.Point(326, 66);
            this.lbOffsetV0.Name = "lbOffsetV0";
            this.lbOffsetV0.Size = new System.Drawing.Size(55, 17);
            this.lbOffsetV0.Text = "0";
            // 
            // lbGainV0
            // 
            this.lbGainV0.BackColor = System.Drawing.Color.White;
            this.lbGainV0.Location = new System.Drawing.Point(199, 67);
            this.lbGainV0.Name = "lbGainV0";
            this.lbGainV0.Size = new System.Drawing.Size(73, 17);
            this.lbGainV0.Text = "0";
            // 
            // lbFirm
            // 
            this.lbFirm.BackColor = System.Drawing.Color.White;
            this.lbFirm.Location = new System.Drawing.Point(105, 25);
            this.lbFirm.Name = "lbFirm";
            this.lbFirm.Size = new System.Drawing.Size(77, 18);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 20);
            this.label4.Text = "Firmware";
            // 
            // lbVer
            // 
            this.lbVer.BackColor = System.Drawing.Color.White;
            this.lbVer.Location = new System.Drawing.Point(105, 3);
            this.lbVer.Name = "lbVer";
            this.lbVer.Size = new System.Drawing.Size(77, 18);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 20);
            this.label2.Text = "Library Version";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lbOut3);
            this.tabPage2.Controls.Add(this.lbOut2);
            this.tabPage2.Controls.Add(this.lbOut1);
            this.tabPage2.Controls.Add(this.lbOut0);
            this.tabPage2.Controls.Add(this.cboType3);
            this.tabPage2.Controls.Add(this.cboType2);
            this.tabPage2.Controls.Add(this.cboType1);
            this.tabPage2.Controls.Add(this.lbUE3);
            this.tabPage2.Controls.Add(this.lbUS3);
            this.tabPage2.Controls.Add(this.lbUE2);
            this.tabPage2.Controls.Add(this.lbUS2);
            this.tabPage2.Controls.Add(this.lbUE1);
            this.tabPage2.Controls.Add(this.lbUS1);
            this.tabPage2.Controls.Add(this.lbUE0);
            this.tabPage2.Controls.Add(this.lbUS0);
            this.tabPage2.Controls.Add(this.tkOut3);
            this.tabPage2.Controls.Add(this.lb3);
            this.tabPage2.Controls.Add(this.tkOut2);
            this.tabPage2.Controls.Add(this.lb2);
            this.tabPage2.Controls.Add(this.tkOut1);
            this.tabPage2.Controls.Add(this.lb1);
            this.tabPage2.Controls.Add(this.tkOut0);
            this.tabPage2.Controls.Add(this.lb0);
            this.tabPage2.Controls.Add(this.cboType0);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(574, 282);
            this.tabPage2.Text = "AO Test";
            // 
            // lbOut3
            // 
            this.lbOut3.BackColor = System.Drawing.Color.White;
            this.lbOut3.Location = new System.Drawing.Point(337, 186);
            this.lbOut3.Name = "lbOut3";
            this.lbOut3.Size = new System.Drawing.Size(63, 19);
            this.lbOut3.Tag = "3";
            this.lbOut3.Text = "0";
            // 
            // lbOut2
            // 
            this.lbOut2.BackColor = System.Drawing.Color.White;
            this.lbOut2.Location = new System.Drawing.Point(337, 127);
            this.lbOut2.Name = "lbOut2";
            this.lbOut2.Size = new System.Drawing.Size(63, 19);
            this.lbOut2.Tag = "2";
            this.lbOut2.Text = "0";
            // 
            // lbOut1
            // 
            this.lbOut1.BackColor = System.Drawing.Color.White;
            this.lbOut1.Location = new System.Drawing.Point(337, 67);
            this.lbOut1.Name = "lbOut1";
            this.lbOut1.Size = new System.Drawing.Size(63, 19);
            this.lbOut1.Tag = "1";
            this.lbOut1.Text = "0";
            // 
            // lbOut0
            // 
            this.lbOut0.BackColor = System.Drawing.Color.White;
            this.lbOut0.Location = new System.Drawing.Point(337, 6);
            this.lbOut0.Name = "lbOut0";
            this.lbOut0.Size = new System.Drawing.Size(63, 19);
            this.lbOut0.Tag = "0";
            this.lbOut0.Text = "0";
            // 
            // cboType3
            // 
            this.cboType3.Items.Add("Voltage Output");
            this.cboType3.Items.Add("Current Output");
            this.cboType3.Location = new System.Drawing.Point(63, 217);
            this.cboType3.Name = "cboType3";
            this.cboType3.Size = new System.Drawing.Size(98, 23);
            this.cboType3.TabIndex = 527;
            this.cboType3.Tag = "3";
            this.cboType3.SelectedValueChanged += new System.EventHandler(this.UpdateOutputUI);
            // 
            // cboType2
            // 
            this.cboType2.Items.Add("Voltage Output");
            this.cboType2.Items.Add("Current Output");
            this.cboType2.Location = new System.Drawing.Point(63, 151);
            this.cboType2.Name = "cboType2";
            this.cboType2.Size = new System.Drawing.Size(98, 23);
            this.cboType2.TabIndex = 526;
            this.cboType2.Tag = "2";
            this.cboType2.SelectedValueChanged += new System.EventHandler(this.UpdateOutputUI);
            // 
            // cboType1
            // 
            this.cboType1.Items.Add("Voltage Output");
            this.cboType1.Items.Add("Current Output");
            this.cboType1.Location = new System.Drawing.Point(63, 95);
            this.cboType1.Name = "cboType1";
            this.cboType1.Size = new System.Drawing.Size(98, 23);
            this.cboType1.TabIndex = 525;
            this.cboType1.Tag = "1";
            this.cboType1.SelectedValueChanged += new System.EventHandler(this.UpdateOutputUI);
            // 
            // lbUE3
            // 
            this.lbUE3.Location = new System.Drawing.Point(522, 190);
            this.lbUE3.Name = "lbUE3";
            this.lbUE3.Size = new System.Drawing.Size(45, 19);
            this.lbUE3.Tag = "3";
            this.lbUE3.Text = "+10 V";
            // 
            // lbUS3
            // 
            this.lbUS3.Location = new System.Drawing.Point(183, 190);
            this.lbUS3.Name = "lbUS3";
            this.lbUS3.Size = new System.Drawing.Size(40, 19);
            this.lbUS3.Tag = "3";
            this.lbUS3.Text = "-10 V";
            // 
            // lbUE2
            // 
            this.lbUE2.Location = new System.Drawing.Point(522, 133);
            this.lbUE2.Name = "lbUE2";
            this.lbUE2.Size = new System.Drawing.Size(45, 19);
            this.lbUE2.Tag = "2";
            this.lbUE2.Text = "+10 V";
            // 
            // lbUS2
            // 
            this.lbUS2.Location = new System.Drawing.Point(183, 130);
            this.lbUS2.Name = "lbUS2";
            this.lbUS2.Size = new System.Drawing.Size(40, 19);
            this.lbUS2.Tag = "2";
            this.lbUS2.Text = "-10 V";
            // 
            // lbUE1
            // 
            this.lbUE1.Location = new System.Drawing.Point(522, 67);
            this.lbUE1.Name = "lbUE1";
            this.lbUE1.Size = new System.Drawing.Size(45, 19);
            this.lbUE1.Tag = "1";
            this.lbUE1.Text = "+10 V";
            // 
            // lbUS1
            // 
            this.lbUS1.Location = new System.Drawing.Point(183, 67);
            this.lbUS1.Name = "lbUS1";
            this.lbUS1.Size = new System.Drawing.Size(40, 19);
            this.lbUS1.Tag = "1";
            this.lbUS1.Text = "-10 V";
            // 
            // lbUE0
            // 
            this.lbUE0.Location = new System.Drawing.Point(522, 6);
            this.lbUE0.Name = "lbUE0";
            this.lbUE0.Size = new System.Drawing.Size(45, 19);
            this.lbUE0.Tag = "0";
            this.lbUE0.Text = "+10 V";
            // 
            // lbUS0
            // 
            this.lbUS0.Location = new System.Drawing.Point(183, 6);
            this.lbUS0.Name = "lbUS0";
            this.lbUS0.Size = new System.Drawing.Size(40, 19);
            this.lbUS0.Tag = "0";
            this.lbUS0.Text = "-10 V";
            // 
            // tkOut3
            // 
            this.tkOut3.Location = new System.Drawing.Point(218, 208);
            this.tkOut3.Name = "tkOut3";
            this.tkOut3.Size = new System.Drawing.Size(316, 27);
            this.tkOut3.TabIndex = 506;
            this.tkOut3.Tag = "3";
            this.tkOut3.ValueChanged += new System.EventHandler(this.AO_Output);
            // 
            // lb3
            // 
            this.lb3.Location = new System.Drawing.Point(10, 221);
            this.lb3.Name = "lb3";
            this.lb3.Size = new System.Drawing.Size(40, 19);
            this.lb3.Text = "CH: 3";
            // 
            // tkOut2
            // 
            this.tkOut2.Location = new System.Drawing.Point(218, 149);
            this.tkOut2.Name = "tkOut2";
            this.tkOut2.Size = new System.Drawing.Size(316, 25);
            this.tkOut2.TabIndex = 501;
            this.tkOut2.Tag = "2";
            this.tkOut2.ValueChanged += new System.EventHandler(this.AO_Output);
            // 
            // lb2
            // 
            this.lb2.Location = new System.Drawing.Point(10, 160);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(40, 19);
            this.lb2.Text = "CH: 2";
            // 
            // tkOut1
            // 
            this.tkOut1.Location = new System.Drawing.Point(218, 89);
            this.tkOut1.Name = "tkOut1";
            this.tkOut1.Size = new System.Drawing.Size(316, 24);
            this.tkOut1.TabIndex = 496;
            this.tkOut1.Tag = "1";
            this.tkOut1.ValueChanged += new System.EventHandler(this.AO_Output);
            // 
            // lb1
            // 
            this.lb1.Location = new System.Drawing.Point(10, 99);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(40, 19);
            this.lb1.Text = "CH: 1";
            // 
            // tkOut0
            // 
            this.tkOut0.Location = new System.Drawing.Point(218, 28);
            this.tkOut0.Name = "tkOut0";
            this.tkOut0.Size = new System.Drawing.Size(316, 24);
            this.tkOut0.TabIndex = 492;
            this.tkOut0.Tag = "0";
            this.tkOut0.ValueChanged += new System.EventHandler(this.AO_Output);
            // 
            // lb0
            // 
            this.lb0.Location = new System.Drawing.Point(10, 38);
            this.lb0.Name = "lb0";
            this.lb0.Size = new System.Drawing.Size(40, 19);
            this.lb0.Text = "CH: 0";
            // 
            // cboType0
            // 
            this.cboType0.Items.Add("Voltage Output");
            this.cboType0.Items.Add("Current Output");
            this.cboType0.Location = new System.Drawing.Point(63, 33);
            this.cboType0.Name = "cboType0";
            this.cboType0.Size = new System.Drawing.Size(98, 23);
            this.cboType0.TabIndex = 306;
            this.cboType0.Tag = "0";
            this.cboType0.SelectedValueChanged += new System.EventHandler(this.UpdateOutputUI);
            // 
            // frmI8024W
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(594, 348);
            this.Controls.Add(this.txtSlot);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmI8024W";
            this.Text = "frmI8024W";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        #region Method
        /// <summary>
        /// InitializeComponent has to run first because Initfrm24W writes into the labels and combo
        /// boxes it creates.
        /// </summary>
        public frmI8024W(CIO io)
        {
            InitializeComponent();
            Initfrm24W(io.slotLocate);            
        }
        /// <summary>
        /// Opens the card at the given slot and fills the Basic Information tab; the arrays map
        /// channel number 0 to 3 onto the matching controls so the loops can index them.
        /// </summary>
        private void Initfrm24W(Int16 slot)
        {
            int Ret = -1;
            Int16 FWVer = 0;
            Int16 LibVer;
            System.Windows.Forms.ComboBox[] cboType = new System.Windows.Forms.ComboBox[4];
            cboType[0] = cboType0;
            cboType[1] = cboType1;
            cboType[2] = cboType2;
            cboType[3] = cboType3;
            System.Windows.Forms.Label[] lbGainV = new System.Windows.Forms.Label[4];
            lbGainV[0] = lbGainV0;
            lbGainV[1] = lbGainV1;
            lbGainV[2] = lbGainV2;
            lbGainV[3] = lbGainV3;
            System.Windows.Forms.Label[] lbOffsetV = new System.Windows.Forms.Label[4];
            lbOffsetV[0] = lbOffsetV0;
            lbOffsetV[1] = lbOffsetV1;
            lbOffsetV[2] = lbOffsetV2;
            lbOffsetV[3] = lbOffsetV3;
            System.Windows.Forms.Label[] lbGainC = new System.Windows.Forms.Label[4];
            lbGainC[0] = lbGainC0;
            lbGainC[1] = lbGainC1;
            lbGainC[2] = lbGainC2;
            lbGainC[3] = lbGainC3;
            System.Windows.Forms.Label[] lbOffsetC = new System.Windows.Forms.Label[4];
            lbOffsetC[0] = lbOffsetC0;
            lbOffsetC[1] = lbOffsetC1;
            lbOffsetC[2] = lbOffsetC2;
            lbOffsetC[3] = lbOffsetC3;
            float Gain = 0.0f;
            float Offset = 0.0f;

            // The slot is stored before Init so the failure message and later handlers use the
            // same number.
            slotIndex = slot;
            txtSlot.Text = slot.ToString();

            // Only a return value of 0 counts as success; any other value skips all reads and
            // leaves the labels at their designer defaults.
            Ret =pac8024W.Init(slotIndex);
            if (Ret == 0)
            {
                txtSlot.Text = slotIndex.ToString();

                LibVer = pac8024W.LibVersion();
                // Versions are shown in hexadecimal, e.g. a returned 258 displays as "102".
                lbVer.Text = LibVer.ToString("X");

                FWVer = pac8024W.FirmwareVersion(slotIndex);
                lbFirm.Text = FWVer.ToString("X");
                Gain = 0.0f;
                // Mode argument 0 fills the voltage row of labels for channels 0 to 3.
                for (Int16 i = 0; i <= 3; i++)
                {
                    // Gain and Offset are reset on each pass, so a call that does not write them
                    // shows 0 rather than the previous channel's values.
                    Gain = 0.0f;
                    Offset = 0.0f;
                    pac8024W.GainOffset_Info(slotIndex, i, 0, ref Gain, ref Offset);
                    lbGainV[i].Text = Gain.ToString();
                    lbOffsetV[i].Text = Offset.ToString();
                }
                // Mode argument 1 fills the current row of labels in the same way.
                for (Int16 i = 0; i <= 3; i++)
                {
                    Gain = 0.0f;
                    Offset = 0.0f;
                    pac8024W.GainOffset_Info(slotIndex, i, 1, ref Gain, ref Offset);                   
                    lbGainC[i].Text = Gain.ToString();
                    lbOffsetC[i].Text = Offset.ToString();

                    // Selecting index 0 raises SelectedValueChanged, so UpdateOutputUI runs here
                    // and sets each slider to the voltage range of -1000 to 1000.
                    cboType[i].SelectedIndex = 0;
                }
            }
            else
            {
                // On failure the form still opens, but the combo boxes stay unselected and the
                // sliders keep their default range.
                MessageBox.Show("ret =" + Ret + "  I-8017HW is not at slot " + slotIndex);
            }
        }

        /// <summary>
        /// Re-reads the versions and all eight gain/offset pairs without calling Init again, so it
        /// depends on the open done in Initfrm24W; the output mode and slider settings are left
        /// unchanged.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            Int16 FWVer = 0;
            Int16 LibVer;
            System.Windows.Forms.Label[] lbGainV = new System.Windows.Forms.Label[4];
            lbGainV[0] = lbGainV0;
            lbGainV[1] = lbGainV1;
            lbGainV[2] = lbGainV2;
            lbGainV[3] = lbGainV3;
            System.Windows.Forms.Label[] lbOffsetV = new System.Windows.Forms.Label[4];
            lbOffsetV[0] = lbOffsetV0;
            lbOffsetV[1] = lbOffsetV1;
            lbOffsetV[2] = lbOffsetV2;
            lbOffsetV[3] = lbOffsetV3;
            System.Windows.Forms.Label[] lbGainC = new System.Windows.Forms.Label[4];
            lbGainC[0] = lbGainC0;
            lbGainC[1] = lbGainC1;
            lbGainC[2] = lbGainC2;
            lbGainC[3] = lbGainC3;
            System.Windows.Forms.Label[] lbOffsetC = new System.Windows.Forms.Label[4];
            lbOffsetC[0] = lbOffsetC0;
            lbOffsetC[1] = lbOffsetC1;
            lbOffsetC[2] = lbOffsetC2;
            lbOffsetC[3] = lbOffsetC3;
            float Gain = 0.0f;
            float Offset = 0.0f;

            txtSlot.Text = slotIndex.ToString();

            LibVer = pac8024W.LibVersion();
            lbVer.Text = LibVer.ToString("X");

            FWVer = pac8024W.FirmwareVersion(slotIndex);
            lbFirm.Text = FWVer.ToString("X");
            Gain = 0.0f;
            for (Int16 i = 0; i <= 3; i++)
            {
                Gain = 0.0f;
                Offset = 0.0f;
                pac8024W.GainOffset_Info(slotIndex, i, 0, ref Gain, ref Offset);
                lbGainV[i].Text = Gain.ToString();
                lbOffsetV[i].Text = Offset.ToString();
            }
            for (Int16 i = 0; i <= 3; i++)
            {
                Gain = 0.0f;
                Offset = 0.0f;
                pac8024W.GainOffset_Info(slotIndex, i, 1, ref Gain, ref Offset);
                lbGainC[i].Text = Gain.ToString();
                lbOffsetC[i].Text = Offset.ToString();
            }
        }
        /// <summary>
        /// Saves what the labels currently show and reads nothing from the card, so the values in
        /// the file are only as recent as the last Init or Refresh.
        /// </summary>
        private void btnSaveInfo_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Label[] lbGainV = new System.Windows.Forms.Label[4];
            lbGainV[0] = lbGainV0;
            lbGainV[1] = lbGainV1;
            lbGainV[2] = lbGainV2;
            lbGainV[3] = lbGainV3;
            System.Windows.Forms.Label[] lbOffsetV = new System.Windows.Forms.Label[4];
            lbOffsetV[0] = lbOffsetV0;
            lbOffsetV[1] = lbOffsetV1;
            lbOffsetV[2] = lbOffsetV2;
            lbOffsetV[3] = lbOffsetV3;
            System.Windows.Forms.Label[] lbGainC = new System.Windows.Forms.Label[4];
            lbGainC[0] = lbGainC0;
            lbGainC[1] = lbGainC1;
            lbGainC[2] = lbGainC2;
            lbGainC[3] = lbGainC3;
            System.Windows.Forms.Label[] lbOffsetC = new System.Windows.Forms.Label[4];
            lbOffsetC[0] = lbOffsetC0;
            lbOffsetC[1] = lbOffsetC1;
            lbOffsetC[2] = lbOffsetC2;
            lbOffsetC[3] = lbOffsetC3;
            String path;
            StreamWriter logfile;

            // The file sits in the application folder and is named after the slot, e.g. slot 3
            // gives a name starting with "Slot3".
            path = Platform.GetAppPath() + "\\" + "Slot" + slotIndex.ToString() + "_8017HW_Info.txt";

            // The false argument overwrites any earlier file for this slot instead of appending to
            // it.
            logfile = new System.IO.StreamWriter(path, false, Encoding.Default);
            logfile.WriteLine("Library Version ={0}", lbVer.Text);
            // Writes two lines per channel, the voltage pair followed by the current pair, for
            // channels 0 to 3.
            for (Int16 i = 0; i <= 3; i++)
            {
                logfile.WriteLine("CH: {0} Voltage Output Gain={1}, Offset={2}", i, lbGainV[i].Text, lbOffsetV[i].Text);
                logfile.WriteLine("CH: {0} Current Output Gain={1}, Offset={2}", i, lbGainC[i].Text, lbOffsetC[i].Text);
            }

            // Flush and Close write the buffered text and release the file; an exception before
            // this point leaves the writer open.
            logfile.Flush();
            logfile.Close();
        }
        /// <summary>
        /// Runs on every slider value change and writes that channel's new value straight to the
        /// card.
        /// </summary>
        private void AO_Output(object sender, System.EventArgs e)
        {
            // The sender's Tag holds the channel number as text ("0" to "3") and is used as the
            // index into all three arrays below.
            Int16 ch = Int16.Parse(((System.Windows.Forms.TrackBar)sender).Tag.ToString());
            System.Windows.Forms.ComboBox[] cboType = new System.Windows.Forms.ComboBox[4];
            cboType[0] = cboType0;
            cboType[1] = cboType1;
            cboType[2] = cboType2;
            cboType[3] = cboType3;           
            System.Windows.Forms.TrackBar[] Aout = new System.Windows.Forms.TrackBar[4];
            Aout[0] = tkOut0;
            Aout[1] = tkOut1;
            Aout[2] = tkOut2;
            Aout[3] = tkOut3;
            System.Windows.Forms.Label[] lbOut = new System.Windows.Forms.Label[4];
            lbOut[0] = lbOut0;
            lbOut[1] = lbOut1;
            lbOut[2] = lbOut2;
            lbOut[3] = lbOut3;
            // Slider units are hundredths: with the voltage range a value of -250 gives -2.5, and
            // with the current range a value of 1234 gives 12.34.
            float val = Aout[ch].Value / 100.0f;

            // Shows the value sent with three decimals, e.g. 2.5 appears as "2.500".
            lbOut[ch].Text = String.Format("{0:0.000}", val);

            // Only index 0 sends a voltage; any other index, including -1 when nothing has been
            // selected, takes the current branch.
            if (cboType[ch].SelectedIndex == 0)
            {
                pac8024W.VoltageOut(slotIndex, ch, val);
            }
            else
            {
                pac8024W.CurrentOut(slotIndex, ch, val);
            }
        }
        /// <summary>
        /// Runs when a channel's combo box selection changes and sets that channel's range labels
        /// and slider limits to match the chosen mode.
        /// </summary>
        private void UpdateOutputUI(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ComboBox[] cboType = new System.Windows.Forms.ComboBox[4];
            cboType[0] = cboType0;
            cboType[1] = cboType1;
            cboType[2] = cboType2;
            cboType[3] = cboType3;
            System.Windows.Forms.Label[] lbMinV = new System.Windows.Forms.Label[4];
            lbMinV[0] = lbUS0;
            lbMinV[1] = lbUS1;
            lbMinV[2] = lbUS2;
            lbMinV[3] = lbUS3;
            System.Windows.Forms.Label[] lbMaxV = new System.Windows.Forms.Label[4];
            lbMaxV[0] = lbUE0;
            lbMaxV[1] = lbUE1;
            lbMaxV[2] = lbUE2;
            lbMaxV[3] = lbUE3;
            System.Windows.Forms.TrackBar[] Aout = new System.Windows.Forms.TrackBar[4];
            Aout[0] = tkOut0;
            Aout[1] = tkOut1;
            Aout[2] = tkOut2;
            Aout[3] = tkOut3;
            // As in AO_Output, the combo box's Tag string is the channel index.
            Int16 ch = Int16.Parse(((System.Windows.Forms.ComboBox)sender).Tag.ToString());

            // Index 1 uses the 0 to 2000 range, which AO_Output divides by 100 to get 0 to 20;
            // every other index uses the -10 to +10 voltage range.
            if (cboType[ch].SelectedIndex == 1)
            {
                lbMinV[ch].Text = "0 mA";
                lbMaxV[ch].Text = "+20 mA";
                // If the slider's current value lies outside the new limits, the TrackBar moves it
                // inside, and that change can raise ValueChanged and send a new output through
                // AO_Output.
                Aout[ch].Minimum = 0;
                Aout[ch].Maximum = 2000;
            }
            else
            {
                lbMinV[ch].Text = "-10 V";
                lbMaxV[ch].Text = "+10 V";
                Aout[ch].Minimum = -1000;
                Aout[ch].Maximum = 1000;
            }
        }
        #endregion
    
    }
}
