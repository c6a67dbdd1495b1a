using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;

using ObdeNix.Common.Controllers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;

namespace ObdeNix.ALPR.UserControls.Views.Setting {
    partial class SyncSettingUserControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.step1Panel = new System.Windows.Forms.Panel();
            this.step1SaveConfigButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
            this.label1 = new System.Windows.Forms.Label();
            this.step1LoadConfigButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
            this.step2Panel = new System.Windows.Forms.Panel();
            this.configDataGridViewPanel = new System.Windows.Forms.Panel();
            this.settingHRPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingHRPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.searchTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.configListLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.step3Panel = new System.Windows.Forms.Panel();
            this.step1Panel.SuspendLayout();
            this.step2Panel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // step1Panel
            // 
            this.step1Panel.Controls.Add(this.step1SaveConfigButton);
            this.step1Panel.Controls.Add(this.label1);
            this.step1Panel.Controls.Add(this.step1LoadConfigButton);
            this.step1Panel.Location = new System.Drawing.Point(91, 29);
            this.step1Panel.Name = "step1Panel";
            this.step1Panel.Padding = new System.Windows.Forms.Padding(25, 20, 25, 20);
            this.step1Panel.Size = new System.Drawing.Size(440, 116);
            this.step1Panel.TabIndex = 0;
            // 
            // step1SaveConfigButton
            // 
            this.step1SaveConfigButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(118)))), ((int)(((byte)(175)))));
            this.step1SaveConfigButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.SUCCESS;
            this.step1SaveConfigButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.step1SaveConfigButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(118)))), ((int)(((byte)(175)))));
            this.step1SaveConfigButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.step1SaveConfigButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.step1SaveConfigButton.Location = new System.Drawing.Point(25, 66);
            this.step1SaveConfigButton.Name = "step1SaveConfigButton";
            this.step1SaveConfigButton.Size = new System.Drawing.Size(390, 30);
            this.step1SaveConfigButton.TabIndex = 0;
            this.step1SaveConfigButton.Text = "SAVE_CONFIG_TO_SERVER";
            this.step1SaveConfigButton.UseVisualStyleBackColor = false;
            this.step1SaveConfigButton.Click += new System.EventHandler(this.step1SaveConfigButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(25, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 16);
            this.label1.TabIndex = 1;
            // 
            // step1LoadConfigButton
            // 
            this.step1LoadConfigButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(118)))), ((int)(((byte)(175)))));
            this.step1LoadConfigButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.SUCCESS;
            this.step1LoadConfigButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.step1LoadConfigButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(118)))), ((int)(((byte)(175)))));
            this.step1LoadConfigButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.step1LoadConfigButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.step1LoadConfigButton.Location = new System.Drawing.Point(25, 20);
            this.step1LoadConfigButton.Name = "step1LoadConfigButton";
            this.step1LoadConfigButton.Size = new System.Drawing.Size(390, 30);
            this.step1LoadConfigButton.TabIndex = 0;
            this.step1LoadConfigButton.Text = "LOAD_CONFIG_FROM_SERVER";
            this.step1LoadConfigButton.UseVisualStyleBackColor = false;
            this.step1LoadConfigButton.Click += new System.EventHandler(this.step1LoadConfigButton_Click);
            // 
            // step2Panel
            // 
            this.step2Panel.Controls.Add(this.configDataGridViewPanel);
            this.step2Panel.Controls.Add(this.settingHRPanel1);
            this.step2Panel.Controls.Add(this.panel2);
            this.step2Panel.Location = new System.Drawing.Point(397, 165);
            this.step2Panel.Name = "step2Panel";
            this.step2Panel.Size = new System.Drawing.Size(430, 148);
            this.step2Panel.TabIndex = 1;
            this.step2Panel.Visible = false;
            // 
            // configDataGridViewPanel
            // 
            this.configDataGridViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configDataGridViewPanel.Location = new System.Drawing.Point(0, 41);
            this.configDataGridViewPanel.Name = "configDataGridViewPanel";
            this.configDataGridViewPanel.Size = new System.Drawing.Size(430, 107);
            this.configDataGridViewPanel.TabIndex = 0;
            // 
            // settingHRPanel1
            // 
            this.settingHRPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.settingHRPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingHRPanel1.Location = new System.Drawing.Point(0, 40);
            this.settingHRPanel1.Name = "settingHRPanel1";
            this.settingHRPanel1.Size = new System.Drawing.Size(430, 1);
            this.settingHRPanel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.searchTextBox);
            this.panel2.Controls.Add(this.configListLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(7, 10, 7, 7);
            this.panel2.Size = new System.Drawing.Size(430, 40);
            this.panel2.TabIndex = 2;
            // 
            // searchTextBox
            // 
            this.searchTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchTextBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchTextBox.ForeColor = System.Drawing.Color.Gray;
            this.searchTextBox.IsFloat = false;
            this.searchTextBox.IsNumeric = false;
            this.searchTextBox.Location = new System.Drawing.Point(259, 10);
            this.searchTextBox.Margin = new System.Windows.Forms.Padding(3, 5, 5, 3);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.PlaceHolder = "SEARCH";
            this.searchTextBox.Size = new System.Drawing.Size(164, 22);
            this.searchTextBox.TabIndex = 2;
            this.searchTextBox.Text = "SEARCH";
            this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
            // 
            // configListLabel
            // 
            this.configListLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.configListLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.configListLabel.Location = new System.Drawing.Point(7, 10);
            this.configListLabel.Name = "configListLabel";
            this.configListLabel.Size = new System.Drawing.Size(212, 23);
            this.configListLabel.TabIndex = 1;
            this.configListLabel.Text = "CONFIG_LIST";
            // 
            // step3Panel
            // 
            this.step3Panel.Location = new System.Drawing.Point(23, 206);
            this.step3Panel.Name = "step3Panel";
            this.step3Panel.Size = new System.Drawing.Size(250, 138);
            this.step3Panel.TabIndex = 2;
            this.step3Panel.Visible = false;
            // 
            // SyncSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.step3Panel);
            this.Controls.Add(this.step2Panel);
            this.Controls.Add(this.step1Panel);
            this.Name = "SyncSettingUserControl";
            this.Size = new System.Drawing.Size(783, 397);
            this.step1Panel.ResumeLayout(false);
            this.step1Panel.PerformLayout();
            this.step2Panel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel step1Panel;
        private CustomButton step1SaveConfigButton;
        private CustomButton step1LoadConfigButton;
        private Label label1;
        private Panel step2Panel;
        private Panel configDataGridViewPanel;
        private Panel panel2;
        private SettingSubGroupTitleLabel configListLabel;
        private CustomTextBox searchTextBox;
        private SettingHRPanel settingHRPanel1;
        private Panel step3Panel;
    }
}
