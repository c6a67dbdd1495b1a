/*
 * Shows customer visit history as a paged grid, with a filter bar above it and a detail pane on
 * the right. Each time the dialog opens, FormOpening may move the end date to today, creates the
 * footer pagination once and reloads the current page. The search button, the Enter key in either
 * text box and page changes all go through SearchData, which builds the parameters from the
 * filters, asks VisitCustomerViewModel for one page and binds it. Selecting a row fills four image
 * slides and two video slots. A slide choice shows its image in the large preview, and a shared
 * context menu opens the matching file in Explorer.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.VisitCustomer;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Application;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.VisitCustomer
{
	public class VisitCustHistoryUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Releases the designer's component container, then lets the base class dispose the
		/// control and its children.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a filter bar docked at the top, a detail column docked right, and the
		/// grid container filling the rest. The detail column holds the large preview, a row of
		/// four slides separated by thin spacer labels, and the check-in and check-out video slots.
		/// The no-video texts set here are replaced in UpdateTextWhenLanguageChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dataGridViewContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.bufferPanel3 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.bufferPanel5 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.bufferPanel7 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.playCheckOutVideoButton = new System.Windows.Forms.Button();
			this.noVideoOutDescLabel = new System.Windows.Forms.Label();
			this.settingSubGroupTitleLabel10 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.bufferPanel4 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.bufferPanel6 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.playCheckInVideoButton = new System.Windows.Forms.Button();
			this.noVideoInDescLabel = new System.Windows.Forms.Label();
			this.settingSubGroupTitleLabel9 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.slideContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.plateImg2Pic = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SlideBox();
			this.label2 = new System.Windows.Forms.Label();
			this.fullImg2Pic = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SlideBox();
			this.label1 = new System.Windows.Forms.Label();
			this.plateImg1Pic = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SlideBox();
			this.label3 = new System.Windows.Forms.Label();
			this.fullImg1Pic = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SlideBox();
			this.label4 = new System.Windows.Forms.Label();
			this.imageContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.imagePic = new System.Windows.Forms.PictureBox();
			this.bufferPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.searchButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.toTimeDateTimePicker = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
			this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.fromTimeDateTimePicker = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
			this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.customerTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
			this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.resultCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
			this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.cameraCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
			this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.directionCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
			this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.customerNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.licensePlateTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.bufferPanel1.SuspendLayout();
			this.bufferPanel3.SuspendLayout();
			this.bufferPanel5.SuspendLayout();
			this.bufferPanel7.SuspendLayout();
			this.bufferPanel4.SuspendLayout();
			this.bufferPanel6.SuspendLayout();
			this.slideContainerPanel.SuspendLayout();
			this.imageContainerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imagePic)).BeginInit();
			this.bufferPanel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridViewContainerPanel
			// 
			this.dataGridViewContainerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dataGridViewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewContainerPanel.Location = new System.Drawing.Point(0, 82);
			this.dataGridViewContainerPanel.Name = "dataGridViewContainerPanel";
			this.dataGridViewContainerPanel.Size = new System.Drawing.Size(928, 468);
			this.dataGridViewContainerPanel.TabIndex = 0;
			// 
			// bufferPanel1
			// 
			this.bufferPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.bufferPanel1.Controls.Add(this.bufferPanel3);
			this.bufferPanel1.Controls.Add(this.slideContainerPanel);
			this.bufferPanel1.Controls.Add(this.imageContainerPanel);
			this.bufferPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.bufferPanel1.Location = new System.Drawing.Point(928, 82);
			this.bufferPanel1.Name = "bufferPanel1";
			this.bufferPanel1.Size = new System.Drawing.Size(252, 468);
			this.bufferPanel1.TabIndex = 0;
			// 
			// bufferPanel3
			// 
			this.bufferPanel3.Controls.Add(this.bufferPanel5);
			this.bufferPanel3.Controls.Add(this.bufferPanel4);
			this.bufferPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.bufferPanel3.Location = new System.Drawing.Point(0, 191);
			this.bufferPanel3.Name = "bufferPanel3";
			this.bufferPanel3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 5);
			this.bufferPanel3.Size = new System.Drawing.Size(250, 202);
			this.bufferPanel3.TabIndex = 2;
			// 
			// bufferPanel5
			// 
			this.bufferPanel5.Controls.Add(this.bufferPanel7);
			this.bufferPanel5.Controls.Add(this.settingSubGroupTitleLabel10);
			this.bufferPanel5.Location = new System.Drawing.Point(133, 19);
			this.bufferPanel5.Name = "bufferPanel5";
			this.bufferPanel5.Size = new System.Drawing.Size(110, 88);
			this.bufferPanel5.TabIndex = 0;
			// 
			// bufferPanel7
			// 
			this.bufferPanel7.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.bufferPanel7.Controls.Add(this.playCheckOutVideoButton);
			this.bufferPanel7.Controls.Add(this.noVideoOutDescLabel);
			this.bufferPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bufferPanel7.Location = new System.Drawing.Point(0, 0);
			this.bufferPanel7.Name = "bufferPanel7";
			this.bufferPanel7.Size = new System.Drawing.Size(110, 68);
			this.bufferPanel7.TabIndex = 1;
			// 
			// playCheckOutVideoButton
			// 
			this.playCheckOutVideoButton.FlatAppearance.BorderSize = 0;
			this.playCheckOutVideoButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.playCheckOutVideoButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.playCheckOutVideoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.playCheckOutVideoButton.Image = global::ObdeNix.ALPR.UserControls.Properties.Resources.play_icon;
			this.playCheckOutVideoButton.Location = new System.Drawing.Point(38, 17);
			this.playCheckOutVideoButton.Name = "playCheckOutVideoButton";
			this.playCheckOutVideoButton.Size = new System.Drawing.Size(34, 34);
			this.playCheckOutVideoButton.TabIndex = 1;
			this.playCheckOutVideoButton.UseVisualStyleBackColor = true;
			// 
			// noVideoOutDescLabel
			// 
			this.noVideoOutDescLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.noVideoOutDescLabel.Location = new System.Drawing.Point(10, 22);
			this.noVideoOutDescLabel.Name = "noVideoOutDescLabel";
			this.noVideoOutDescLabel.Size = new System.Drawing.Size(90, 23);
			this.noVideoOutDescLabel.TabIndex = 0;
			this.noVideoOutDescLabel.Text = "NO VIDEO";
			this.noVideoOutDescLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// settingSubGroupTitleLabel10
			// 
			this.settingSubGroupTitleLabel10.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.settingSubGroupTitleLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel10.Location = new System.Drawing.Point(0, 68);
			this.settingSubGroupTitleLabel10.Name = "settingSubGroupTitleLabel10";
			this.settingSubGroupTitleLabel10.Size = new System.Drawing.Size(110, 20);
			this.settingSubGroupTitleLabel10.TabIndex = 0;
			this.settingSubGroupTitleLabel10.Text = "CHECKOUT_VIDEO";
			this.settingSubGroupTitleLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bufferPanel4
			// 
			this.bufferPanel4.Controls.Add(this.bufferPanel6);
			this.bufferPanel4.Controls.Add(this.settingSubGroupTitleLabel9);
			this.bufferPanel4.Location = new System.Drawing.Point(5, 19);
			this.bufferPanel4.Name = "bufferPanel4";
			this.bufferPanel4.Size = new System.Drawing.Size(110, 88);
			this.bufferPanel4.TabIndex = 0;
			// 
			// bufferPanel6
			// 
			this.bufferPanel6.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.bufferPanel6.Controls.Add(this.playCheckInVideoButton);
			this.bufferPanel6.Controls.Add(this.noVideoInDescLabel);
			this.bufferPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bufferPanel6.Location = new System.Drawing.Point(0, 0);
			this.bufferPanel6.Name = "bufferPanel6";
			this.bufferPanel6.Size = new System.Drawing.Size(110, 68);
			this.bufferPanel6.TabIndex = 1;
			// 
			// playCheckInVideoButton
			// 
			this.playCheckInVideoButton.FlatAppearance.BorderSize = 0;
			this.playCheckInVideoButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.playCheckInVideoButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.playCheckInVideoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.playCheckInVideoButton.Image = global::ObdeNix.ALPR.UserControls.Properties.Resources.play_icon;
			this.playCheckInVideoButton.Location = new System.Drawing.Point(37, 16);
			this.playCheckInVideoButton.Name = "playCheckInVideoButton";
			this.playCheckInVideoButton.Size = new System.Drawing.Size(34, 34);
			this.playCheckInVideoButton.TabIndex = 1;
			this.playCheckInVideoButton.UseVisualStyleBackColor = true;
			// 
			// noVideoInDescLabel
			// 
			this.noVideoInDescLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.noVideoInDescLabel.Location = new System.Drawing.Point(10, 22);
			this.noVideoInDescLabel.Name = "noVideoInDescLabel";
			this.noVideoInDescLabel.Size = new System.Drawing.Size(90, 23);
			this.noVideoInDescLabel.TabIndex = 0;
			this.noVideoInDescLabel.Text = "NO VIDEO";
			this.noVideoInDescLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// settingSubGroupTitleLabel9
			// 
			this.settingSubGroupTitleLabel9.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.settingSubGroupTitleLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel9.Location = new System.Drawing.Point(0, 68);
			this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
			this.settingSubGroupTitleLabel9.Size = new System.Drawing.Size(110, 20);
			this.settingSubGroupTitleLabel9.TabIndex = 0;
			this.settingSubGroupTitleLabel9.Text = "CHECKIN_VIDEO";
			this.settingSubGroupTitleLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// slideContainerPanel
			// 
			this.slideContainerPanel.Controls.Add(this.plateImg2Pic);
			this.slideContainerPanel.Controls.Add(this.label2);
			this.slideContainerPanel.Controls.Add(this.fullImg2Pic);
			this.slideContainerPanel.Controls.Add(this.label1);
			this.slideContainerPanel.Controls.Add(this.plateImg1Pic);
			this.slideContainerPanel.Controls.Add(this.label3);
			this.slideContainerPanel.Controls.Add(this.fullImg1Pic);
			this.slideContainerPanel.Controls.Add(this.label4);
			this.slideContainerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.slideContainerPanel.Location = new System.Drawing.Point(0, 151);
			this.slideContainerPanel.Name = "slideContainerPanel";
			this.slideContainerPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.slideContainerPanel.Size = new System.Drawing.Size(250, 40);
			this.slideContainerPanel.TabIndex = 1;
			// 
			// plateImg2Pic
			// 
			this.plateImg2Pic.Actived = false;
			this.plateImg2Pic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
			this.plateImg2Pic.Dock = System.Windows.Forms.DockStyle.Left;
			this.plateImg2Pic.Image = null;
			this.plateImg2Pic.ImagePath = null;
			this.plateImg2Pic.Location = new System.Drawing.Point(188, 5);
			this.plateImg2Pic.Margin = new System.Windows.Forms.Padding(0);
			this.plateImg2Pic.Name = "plateImg2Pic";
			this.plateImg2Pic.Padding = new System.Windows.Forms.Padding(1);
			this.plateImg2Pic.Size = new System.Drawing.Size(55, 35);
			this.plateImg2Pic.TabIndex = 0;
			this.plateImg2Pic.TabStop = false;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Left;
			this.label2.Location = new System.Drawing.Point(17, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(6, 35);
			this.label2.TabIndex = 2;
			// 
			// fullImg2Pic
			// 
			this.fullImg2Pic.Actived = false;
			this.fullImg2Pic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
			this.fullImg2Pic.Dock = System.Windows.Forms.DockStyle.Left;
			this.fullImg2Pic.Image = null;
			this.fullImg2Pic.ImagePath = null;
			this.fullImg2Pic.Location = new System.Drawing.Point(127, 5);
			this.fullImg2Pic.Margin = new System.Windows.Forms.Padding(0);
			this.fullImg2Pic.Name = "fullImg2Pic";
			this.fullImg2Pic.Padding = new System.Windows.Forms.Padding(1);
			this.fullImg2Pic.Size = new System.Drawing.Size(55, 35);
			this.fullImg2Pic.TabIndex = 0;
			this.fullImg2Pic.TabStop = false;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(11, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(6, 35);
			this.label1.TabIndex = 1;
			// 
			// plateImg1Pic
			// 
			this.plateImg1Pic.Actived = false;
			this.plateImg1Pic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
			this.plateImg1Pic.Dock = System.Windows.Forms.DockStyle.Left;
			this.plateImg1Pic.Image = null;
			this.plateImg1Pic.ImagePath = null;
			this.plateImg1Pic.Location = new System.Drawing.Point(66, 5);
			this.plateImg1Pic.Margin = new System.Windows.Forms.Padding(0);
			this.plateImg1Pic.Name = "plateImg1Pic";
			this.plateImg1Pic.Padding = new System.Windows.Forms.Padding(1);
			this.plateImg1Pic.Size = new System.Drawing.Size(55, 35);
			this.plateImg1Pic.TabIndex = 0;
			this.plateImg1Pic.TabStop = false;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Left;
			this.label3.Location = new System.Drawing.Point(5, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(6, 35);
			this.label3.TabIndex = 3;
			// 
			// fullImg1Pic
			// 
			this.fullImg1Pic.Actived = false;
			this.fullImg1Pic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
			this.fullImg1Pic.Dock = System.Windows.Forms.DockStyle.Left;
			this.fullImg1Pic.Image = null;
			this.fullImg1Pic.ImagePath = null;
			this.fullImg1Pic.Location = new System.Drawing.Point(5, 5);
			this.fullImg1Pic.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.fullImg1Pic.Name = "fullImg1Pic";
			this.fullImg1Pic.Padding = new System.Windows.Forms.Padding(1);
			this.fullImg1Pic.Size = new System.Drawing.Size(55, 35);
			this.fullImg1Pic.TabIndex = 0;
			this.fullImg1Pic.TabStop = false;
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Left;
			this.label4.Location = new System.Drawing.Point(0, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(5, 35);
			this.label4.TabIndex = 4;
			// 
			// imageContainerPanel
			// 
			this.imageContainerPanel.Controls.Add(this.imagePic);
			this.imageContainerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.imageContainerPanel.Location = new System.Drawing.Point(0, 0);
			this.imageContainerPanel.Name = "imageContainerPanel";
			this.imageContainerPanel.Padding = new System.Windows.Forms.Padding(5);
			this.imageContainerPanel.Size = new System.Drawing.Size(250, 151);
			this.imageContainerPanel.TabIndex = 0;
			// 
			// imagePic
			// 
			this.imagePic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imagePic.Location = new System.Drawing.Point(5, 5);
			this.imagePic.Name = "imagePic";
			this.imagePic.Size = new System.Drawing.Size(240, 141);
			this.imagePic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.imagePic.TabIndex = 0;
			this.imagePic.TabStop = false;
			// 
			// bufferPanel2
			// 
			this.bufferPanel2.Controls.Add(this.searchButton);
			this.bufferPanel2.Controls.Add(this.panel3);
			this.bufferPanel2.Controls.Add(this.panel2);
			this.bufferPanel2.Controls.Add(this.panel8);
			this.bufferPanel2.Controls.Add(this.panel6);
			this.bufferPanel2.Controls.Add(this.panel5);
			this.bufferPanel2.Controls.Add(this.panel4);
			this.bufferPanel2.Controls.Add(this.panel7);
			this.bufferPanel2.Controls.Add(this.panel1);
			this.bufferPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.bufferPanel2.Location = new System.Drawing.Point(0, 0);
			this.bufferPanel2.Name = "bufferPanel2";
			this.bufferPanel2.Size = new System.Drawing.Size(1180, 82);
			this.bufferPanel2.TabIndex = 1;
			// 
			// searchButton
			// 
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.searchButton.Location = new System.Drawing.Point(781, 27);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 0;
			this.searchButton.Text = "SEARCH";
			this.searchButton.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.toTimeDateTimePicker);
			this.panel3.Controls.Add(this.settingSubGroupTitleLabel2);
			this.panel3.Location = new System.Drawing.Point(224, 14);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(154, 20);
			this.panel3.TabIndex = 3;
			// 
			// toTimeDateTimePicker
			// 
			this.toTimeDateTimePicker.DateTimeFormat = "dd/MM/yyyy";
			this.toTimeDateTimePicker.DefaultTime = null;
			this.toTimeDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toTimeDateTimePicker.Location = new System.Drawing.Point(19, 0);
			this.toTimeDateTimePicker.Name = "toTimeDateTimePicker";
			this.toTimeDateTimePicker.Size = new System.Drawing.Size(135, 20);
			this.toTimeDateTimePicker.TabIndex = 4;
			this.toTimeDateTimePicker.Value = null;
			// 
			// settingSubGroupTitleLabel2
			// 
			this.settingSubGroupTitleLabel2.AutoSize = true;
			this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
			this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(0, 5, 5, 0);
			this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(19, 18);
			this.settingSubGroupTitleLabel2.TabIndex = 0;
			this.settingSubGroupTitleLabel2.Text = "~";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.fromTimeDateTimePicker);
			this.panel2.Controls.Add(this.settingSubGroupTitleLabel1);
			this.panel2.Location = new System.Drawing.Point(16, 14);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(202, 20);
			this.panel2.TabIndex = 1;
			// 
			// fromTimeDateTimePicker
			// 
			this.fromTimeDateTimePicker.DateTimeFormat = "dd/MM/yyyy";
			this.fromTimeDateTimePicker.DefaultTime = null;
			this.fromTimeDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fromTimeDateTimePicker.Location = new System.Drawing.Point(75, 0);
			this.fromTimeDateTimePicker.Name = "fromTimeDateTimePicker";
			this.fromTimeDateTimePicker.Size = new System.Drawing.Size(127, 20);
			this.fromTimeDateTimePicker.TabIndex = 2;
			this.fromTimeDateTimePicker.Value = null;
			// 
			// settingSubGroupTitleLabel1
			// 
			this.settingSubGroupTitleLabel1.AutoSize = true;
			this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
			this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(75, 15);
			this.settingSubGroupTitleLabel1.TabIndex = 0;
			this.settingSubGroupTitleLabel1.Text = "FROM_TIME";
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.customerTypeCombobox);
			this.panel8.Controls.Add(this.settingSubGroupTitleLabel8);
			this.panel8.Location = new System.Drawing.Point(588, 48);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(177, 18);
			this.panel8.TabIndex = 15;
			// 
			// customerTypeCombobox
			// 
			this.customerTypeCombobox.AllText = null;
			this.customerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.customerTypeCombobox.DataSource = null;
			this.customerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.customerTypeCombobox.IsCenterText = false;
			this.customerTypeCombobox.IsMultiple = true;
			this.customerTypeCombobox.Location = new System.Drawing.Point(107, 0);
			this.customerTypeCombobox.MaximumSize = new System.Drawing.Size(0, 20);
			this.customerTypeCombobox.Name = "customerTypeCombobox";
			this.customerTypeCombobox.NoneText = "";
			this.customerTypeCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.customerTypeCombobox.SelectedIndex = -1;
			this.customerTypeCombobox.SelectedItems = null;
			this.customerTypeCombobox.Size = new System.Drawing.Size(70, 18);
			this.customerTypeCombobox.TabIndex = 16;
			// 
			// settingSubGroupTitleLabel8
			// 
			this.settingSubGroupTitleLabel8.AutoSize = true;
			this.settingSubGroupTitleLabel8.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
			this.settingSubGroupTitleLabel8.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(107, 15);
			this.settingSubGroupTitleLabel8.TabIndex = 0;
			this.settingSubGroupTitleLabel8.Text = "CUSTOMER_TYPE";
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.resultCombobox);
			this.panel6.Controls.Add(this.settingSubGroupTitleLabel6);
			this.panel6.Location = new System.Drawing.Point(224, 48);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(154, 18);
			this.panel6.TabIndex = 11;
			// 
			// resultCombobox
			// 
			this.resultCombobox.AllText = null;
			this.resultCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.resultCombobox.DataSource = null;
			this.resultCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resultCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.resultCombobox.IsCenterText = false;
			this.resultCombobox.IsMultiple = false;
			this.resultCombobox.Location = new System.Drawing.Point(55, 0);
			this.resultCombobox.MaximumSize = new System.Drawing.Size(0, 20);
			this.resultCombobox.Name = "resultCombobox";
			this.resultCombobox.NoneText = "";
			this.resultCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.resultCombobox.SelectedIndex = -1;
			this.resultCombobox.SelectedItems = null;
			this.resultCombobox.Size = new System.Drawing.Size(99, 18);
			this.resultCombobox.TabIndex = 12;
			// 
			// settingSubGroupTitleLabel6
			// 
			this.settingSubGroupTitleLabel6.AutoSize = true;
			this.settingSubGroupTitleLabel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
			this.settingSubGroupTitleLabel6.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(55, 15);
			this.settingSubGroupTitleLabel6.TabIndex = 0;
			this.settingSubGroupTitleLabel6.Text = "RESULT";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.cameraCombobox);
			this.panel5.Controls.Add(this.settingSubGroupTitleLabel5);
			this.panel5.Location = new System.Drawing.Point(16, 48);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(202, 18);
			this.panel5.TabIndex = 9;
			// 
			// cameraCombobox
			// 
			this.cameraCombobox.AllText = null;
			this.cameraCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.cameraCombobox.DataSource = null;
			this.cameraCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cameraCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.cameraCombobox.IsCenterText = false;
			this.cameraCombobox.IsMultiple = true;
			this.cameraCombobox.Location = new System.Drawing.Point(57, 0);
			this.cameraCombobox.MaximumSize = new System.Drawing.Size(0, 20);
			this.cameraCombobox.Name = "cameraCombobox";
			this.cameraCombobox.NoneText = "";
			this.cameraCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.cameraCombobox.SelectedIndex = -1;
			this.cameraCombobox.SelectedItems = null;
			this.cameraCombobox.Size = new System.Drawing.Size(145, 18);
			this.cameraCombobox.TabIndex = 10;
			// 
			// settingSubGroupTitleLabel5
			// 
			this.settingSubGroupTitleLabel5.AutoSize = true;
			this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
			this.settingSubGroupTitleLabel5.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(57, 15);
			this.settingSubGroupTitleLabel5.TabIndex = 0;
			this.settingSubGroupTitleLabel5.Text = "CAMERA";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.directionCombobox);
			this.panel4.Controls.Add(this.settingSubGroupTitleLabel4);
			this.panel4.Location = new System.Drawing.Point(588, 14);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(177, 18);
			this.panel4.TabIndex = 7;
			// 
			// directionCombobox
			// 
			this.directionCombobox.AllText = null;
			this.directionCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.directionCombobox.DataSource = null;
			this.directionCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.directionCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.directionCombobox.IsCenterText = false;
			this.directionCombobox.IsMultiple = false;
			this.directionCombobox.Location = new System.Drawing.Point(71, 0);
			this.directionCombobox.MaximumSize = new System.Drawing.Size(0, 20);
			this.directionCombobox.Name = "directionCombobox";
			this.directionCombobox.NoneText = "";
			this.directionCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.directionCombobox.SelectedIndex = -1;
			this.directionCombobox.SelectedItems = null;
			this.directionCombobox.Size = new System.Drawing.Size(106, 18);
			this.directionCombobox.TabIndex = 8;
			// 
			// settingSubGroupTitleLabel4
			// 
			this.settingSubGroupTitleLabel4.AutoSize = true;
			this.settingSubGroupTitleLabel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
			this.settingSubGroupTitleLabel4.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(71, 15);
			this.settingSubGroupTitleLabel4.TabIndex = 0;
			this.settingSubGroupTitleLabel4.Text = "DIRECTION";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.customerNameTextBox);
			this.panel7.Controls.Add(this.settingSubGroupTitleLabel7);
			this.panel7.Location = new System.Drawing.Point(390, 48);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(186, 20);
			this.panel7.TabIndex = 13;
			// 
			// customerNameTextBox
			// 
			this.customerNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.customerNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.customerNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customerNameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.customerNameTextBox.IsFloat = false;
			this.customerNameTextBox.IsNumeric = false;
			this.customerNameTextBox.Location = new System.Drawing.Point(110, 0);
			this.customerNameTextBox.Name = "customerNameTextBox";
			this.customerNameTextBox.PlaceHolder = "";
			this.customerNameTextBox.Size = new System.Drawing.Size(76, 20);
			this.customerNameTextBox.TabIndex = 14;
			// 
			// settingSubGroupTitleLabel7
			// 
			this.settingSubGroupTitleLabel7.AutoSize = true;
			this.settingSubGroupTitleLabel7.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
			this.settingSubGroupTitleLabel7.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(110, 15);
			this.settingSubGroupTitleLabel7.TabIndex = 0;
			this.settingSubGroupTitleLabel7.Text = "CUSTOMER_NAME";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.licensePlateTextBox);
			this.panel1.Controls.Add(this.settingSubGroupTitleLabel3);
			this.panel1.Location = new System.Drawing.Point(390, 14);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(186, 20);
			this.panel1.TabIndex = 5;
			// 
			// licensePlateTextBox
			// 
			this.licensePlateTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.licensePlateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.licensePlateTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.licensePlateTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.licensePlateTextBox.IsFloat = false;
			this.licensePlateTextBox.IsNumeric = false;
			this.licensePlateTextBox.Location = new System.Drawing.Point(97, 0);
			this.licensePlateTextBox.Name = "licensePlateTextBox";
			this.licensePlateTextBox.PlaceHolder = "";
			this.licensePlateTextBox.Size = new System.Drawing.Size(89, 20);
			this.licensePlateTextBox.TabIndex = 6;
			// 
			// settingSubGroupTitleLabel3
			// 
			this.settingSubGroupTitleLabel3.AutoSize = true;
			this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
			this.settingSubGroupTitleLabel3.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(97, 15);
			this.settingSubGroupTitleLabel3.TabIndex = 0;
			this.settingSubGroupTitleLabel3.Text = "LICENSE_PLATE";
			// 
			// VisitCustHistoryUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridViewContainerPanel);
			this.Controls.Add(this.bufferPanel1);
			this.Controls.Add(this.bufferPanel2);
			this.Name = "VisitCustHistoryUserControl";
			this.Size = new System.Drawing.Size(1180, 550);
			this.bufferPanel1.ResumeLayout(false);
			this.bufferPanel3.ResumeLayout(false);
			this.bufferPanel5.ResumeLayout(false);
			this.bufferPanel7.ResumeLayout(false);
			this.bufferPanel4.ResumeLayout(false);
			this.bufferPanel6.ResumeLayout(false);
			this.slideContainerPanel.ResumeLayout(false);
			this.imageContainerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imagePic)).EndInit();
			this.bufferPanel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		public VisitCustHistoryUserControl()
		{
            // The control fills its host dialog. The dialog size comes from DialogWidth and
            // DialogHeight.
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        private void InitializeAll()
        {
            // The grid must exist before UpdateTextWhenLanguageChanged adds its columns and before
            // AssignEventHandler subscribes to it. AssignEventHandler runs last so the initial
            // combobox and column setup raises no handlers here.
            InitializeDataGridView();
            // The pickers are set up before the handlers are attached. SearchData later reads
            // Value.Value on both, so each must already hold a date.
            InitializeDateTimePicker();
            UpdateTextWhenLanguageChanged();
            InitializeStyles();
            InitializeContextMenu();
            AssignEventHandler();
		}

		/// <summary>
		/// Colours come from the current style once at construction. The bold no-video fonts are
		/// derived from this control's own font.
		/// </summary>
		private void InitializeStyles()
        {
            imageContainerPanel.BackColor = Styles.StyleManager.CurrentStyle.BgColor;
            searchButton.BackColor = Styles.StyleManager.CurrentStyle.DialogButtonBgColor;
            noVideoInDescLabel.Font = new Font(Font, FontStyle.Bold);
            noVideoOutDescLabel.Font = new Font(Font, FontStyle.Bold);
        }

		private void InitializeDateTimePicker()
        {
            // Both pickers switch from the designer's date-only format to the localized display
            // format, which ShowPlayerVideoForm also uses for its titles.
            fromTimeDateTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATETIME_FORMAT");
            // The default range runs from yesterday at 00:00:00 to today at 23:59:59. DefaultTime
            // gives the time of day used when the user picks only a date.
            fromTimeDateTimePicker.Value = DateTime.Now.Date.AddDays(-1);
            // Empty is turned off on both pickers. SearchData reads their Value.Value without a
            // null check.
            fromTimeDateTimePicker.Empty = false;
            fromTimeDateTimePicker.DefaultTime = new TimeSpan(0, 0, 0);

            toTimeDateTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATETIME_FORMAT");
            toTimeDateTimePicker.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            toTimeDateTimePicker.Empty = false;
            toTimeDateTimePicker.DefaultTime = new TimeSpan(23, 59, 59);
        }

        /// <summary>
        /// One menu instance serves every image slide, both play buttons and both video panels. The
        /// item text is looked up once, here.
        /// </summary>
        private void InitializeContextMenu()
        {
            _contextMenu = new ContextMenu();
            _contextMenu.MenuItems.Add(StringResources.Find("OPEN_FILE_LOCATION"), 
                new EventHandler(openFileLocationMenuItem_Click));
            fullImg1Pic.ContextMenu = _contextMenu;
            fullImg2Pic.ContextMenu = _contextMenu;
            plateImg1Pic.ContextMenu = _contextMenu;
            plateImg2Pic.ContextMenu = _contextMenu;
            
            playCheckInVideoButton.ContextMenu = _contextMenu;
            playCheckOutVideoButton.ContextMenu = _contextMenu;

            bufferPanel6.ContextMenu = _contextMenu;
            bufferPanel7.ContextMenu = _contextMenu;
        }

        /// <summary>
        /// Fills the four filter comboboxes from the view models. Direction and result are
        /// single-choice and keep their index when rebuilt. Camera and customer type are
        /// multi-choice and go back to all selected every time this runs.
        /// </summary>
        private void SetComboboxData()
        {
            var tempSelectedIndex = directionCombobox.SelectedIndex;
            directionCombobox.DataSource = ViewModels.VisitCustomer.VisitCustomerViewModel.Instance.GetDirections();
            // When the list is rebuilt on a language change, the direction selection is kept. When
            // nothing was selected yet, the first item is chosen.
            directionCombobox.SelectedIndex = tempSelectedIndex == -1 ? 0 : tempSelectedIndex;
            
            var cameraComboboxItems = CameraSettingViewModel.Instance.GetCameraComboboxItems();
            cameraCombobox.AllText = StringResources.Find("ALL");
            cameraCombobox.DataSource = cameraComboboxItems;
            // Every camera starts selected, and AllText is the label used for the all-selected
            // state. The customer types below follow the same rule.
            cameraCombobox.SelectedItems = cameraComboboxItems;

            tempSelectedIndex = resultCombobox.SelectedIndex;
            resultCombobox.DataSource = ViewModels.VisitCustomer.VisitCustomerViewModel.Instance.GetDirectedResults();
            resultCombobox.SelectedIndex = tempSelectedIndex == -1 ? 0 : tempSelectedIndex;

            var customerTypeComboboxItems = ViewModels.VisitCustomer.VisitCustomerViewModel.Instance.GetCustomerTypes();
            customerTypeCombobox.AllText = StringResources.Find("ALL");
            customerTypeCombobox.DataSource = customerTypeComboboxItems;
            customerTypeCombobox.SelectedItems = customerTypeComboboxItems;
        }

        private void UpdateTextWhenLanguageChanged()
        {
            // Each call rebuilds the combobox lists and the grid columns. Both steps replace what
            // they had before, so the method can run more than once.
            noVideoInDescLabel.Text = StringResources.Find("NO_VIDEO");
            noVideoOutDescLabel.Text = StringResources.Find("NO_VIDEO");
            SetComboboxData();
            AddDataGridViewColumns();
        }

        private void InitializeDataGridView()
        {
            // The grid is created in code, not by the designer, so it is added to its container
            // panel here. Its SelectionChanged handler is attached later, in AssignEventHandler.
            _historiesDataGridView = new MultiLineDataGridView();
            _historiesDataGridView.Dock = DockStyle.Fill;
            // The grid font is 5% larger than the control's font. For example, 8.25 becomes about
            // 8.66.
            _historiesDataGridView.Font = new Font(Font.FontFamily, Font.Size * 1.05f);
            dataGridViewContainerPanel.Controls.Add(_historiesDataGridView);
        }

        private void AddDataGridViewColumns()
        {
            // The columns are cleared first because this runs again when the language changes.
            // Adding them again without clearing would duplicate every column.
            _historiesDataGridView.Columns.Clear();
            // Each DataPropertyName must match a property of VistCustomerHistory, because
            // SearchData binds the grid to a list of those items.
            DataGridViewColumn dataGridViewColumn = new DataGridViewColumn();
            dataGridViewColumn.HeaderText = StringResources.Find("ACTION");
            dataGridViewColumn.Width = 155;
            dataGridViewColumn.DataPropertyName = "Action";
            // The multi-link cell shows the ActionColumnValue that SearchData stores in each
            // item's Action property.
            dataGridViewColumn.CellTemplate = new DataGridViewMultiLinkCell();
            _historiesDataGridView.Columns.Add(dataGridViewColumn);

            DataGridViewColumn dataGridViewColumn1 = new DataGridViewColumn();
            // Header texts join two lines with "\n" to match the two-line cells of the multi-line
            // grid.
            dataGridViewColumn1.HeaderText = StringResources.Find("LICENSE_PLATE") + "\n"
                + StringResources.Find("CONFIDENCE") + " " + StringResources.Find("IN").ToLower() 
                + "/" + StringResources.Find("OUT").ToLower();
            dataGridViewColumn1.Width = 125;
            dataGridViewColumn1.DataPropertyName = "LicensePlate";
            dataGridViewColumn1.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(dataGridViewColumn1);

            DataGridViewColumn dataGridViewColumn3 = new DataGridViewColumn();
            dataGridViewColumn3.HeaderText = StringResources.Find("CUSTOMER_NAME") + "\n"
                + StringResources.Find("CUSTOMER_TYPE");
            dataGridViewColumn3.Width = 170;
            dataGridViewColumn3.DataPropertyName = "CustInfo";
            dataGridViewColumn3.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(dataGridViewColumn3);

            DataGridViewColumn dataGridViewColumn4 = new DataGridViewColumn();
            dataGridViewColumn4.HeaderText = StringResources.Find("TIME_IN") + "\n" 
                + StringResources.Find("CAMERA_IN");
            // The fixed widths add up to 155 + 125 + 170 + 175 = 625 pixels, and the last column
            // takes whatever grid width remains.
            dataGridViewColumn4.Width = 175;
            dataGridViewColumn4.DataPropertyName = "InInfoText";
            dataGridViewColumn4.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(dataGridViewColumn4);

            DataGridViewColumn dataGridViewColumn5 = new DataGridViewColumn();
            dataGridViewColumn5.HeaderText = StringResources.Find("TIME_OUT") + "\n"
                + StringResources.Find("CAMERA_OUT");
            // The last column fills the remaining width. The other columns have fixed widths.
            dataGridViewColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewColumn5.DataPropertyName = "OutInfoText";
            dataGridViewColumn5.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(dataGridViewColumn5);
        }

        private void AssignEventHandler()
        {
            // Handlers are attached once, after the first columns and combobox data exist, so
            // setting them up raises no grid events.
            _historiesDataGridView.SelectionChanged += _historiesDataGridView_SelectionChanged;
            searchButton.Click += SearchButton_Click;
            // Enter in either text box runs the same search as the button, starting again at the
            // first page.
            customerNameTextBox.KeyDown += SearchEnterTextBox_KeyDown;
            licensePlateTextBox.KeyDown += SearchEnterTextBox_KeyDown;

            playCheckInVideoButton.MouseEnter += PlayCheckInVideoButton_MouseEnter;
            playCheckInVideoButton.MouseLeave += PlayCheckInVideoButton_MouseLeave;
            playCheckInVideoButton.Click += PlayCheckInVideoButton_Click;

            // The check-out button reuses the check-in handlers. They act on the sender, so only
            // the hover icon of the button under the mouse changes.
            playCheckOutVideoButton.MouseEnter += PlayCheckInVideoButton_MouseEnter;
            playCheckOutVideoButton.MouseLeave += PlayCheckInVideoButton_MouseLeave;
            playCheckOutVideoButton.Click += PlayCheckInVideoButton_Click;

            imagePic.MouseDoubleClick += ImagePic_MouseDoubleClick;
            // Only SlideBox children get the selection handler. The spacer labels in the same
            // panel are skipped.
            foreach (Control childControl in slideContainerPanel.Controls)
            {
                if (childControl is SlideBox)
                {
                    ((SlideBox)childControl).SlideSelected += VisitCustHistoryUserControl_SlideSelected;
                }
            }
        }

        private void ShowPlayerVideoForm(VistCustomerHistory visitCustInfo, bool inDirection)
        {
            // Both the file name and the title are chosen by direction. The title default stays
            // only if neither branch runs.
            string fileName = null;
            string formTitle = "Video";
            // Out videos take the out file name and out time for the title. In videos take the in
            // values. The title uses the same display format as the date pickers.
            if(!inDirection)
            {
                fileName = visitCustInfo.VisitCust.OutRecordFileName;
                formTitle = StringResources.Find("CHECKOUT_VIDEO") + " - " 
                    + visitCustInfo.VisitCust.OutTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"));
            }
            else
            {
                fileName = visitCustInfo.VisitCust.InRecordFileName;
                formTitle = StringResources.Find("CHECKIN_VIDEO") + " - " 
                    + visitCustInfo.VisitCust.InTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"));
            }
            VideoPlayerUserControl videoPlayerUserControl = new VideoPlayerUserControl(
                fileName, formTitle);
            // The player dialog is built with no save button key and two false flags that are
            // passed straight to DialogForm.
            DialogForm dialogForm = new DialogForm(videoPlayerUserControl, null, false, false);
            // ShowDialog blocks until the player closes. Only then are the player control and the
            // dialog disposed.
            dialogForm.ShowDialog();

            videoPlayerUserControl.Dispose();
            dialogForm.Dispose();
        }

        private void PlayCheckInVideoButton_Click(object sender, EventArgs e)
        {
            // These guards appear in every row-dependent handler. With no selection, or a row not
            // bound to a VistCustomerHistory, there is nothing to act on.
            if (_historiesDataGridView.SelectedRows.Count == 0)
                return;
            var visitCustInfo = _historiesDataGridView.SelectedRows[0].DataBoundItem as VistCustomerHistory;
            if (visitCustInfo == null) return;
            
            // Both play buttons share this handler. The direction comes from which button sent the
            // click: in for the check-in button, out otherwise.
            ShowPlayerVideoForm(visitCustInfo, sender == playCheckInVideoButton);
        }

        /// <summary>
        /// The sender is cast to Button, so this handler and MouseEnter are wired only to the two
        /// play buttons.
        /// </summary>
        private void PlayCheckInVideoButton_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).Image = Resources.play_icon;
        }

        private void PlayCheckInVideoButton_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).Image = Resources.play_icon_hover;
        }

        private void ImagePic_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click opens the preview. Other buttons are ignored.
            if(e.Button == MouseButtons.Left)
            {
                // Double-clicking an empty preview does nothing. The preview form gets the image
                // currently shown and the selected row's plate.
                if (imagePic.Image == null) return;

                if (_historiesDataGridView.SelectedRows.Count == 0)
                    return;
                var visitCustInfo = _historiesDataGridView.SelectedRows[0].DataBoundItem as VistCustomerHistory;
                if (visitCustInfo == null) return;
                
                var licensePlate = visitCustInfo.LicensePlate;

                PreviewImageForm previewImageForm = new PreviewImageForm(
                    imagePic.Image, licensePlate);
                // The preview is modal, so the grid selection cannot change while it is open.
                previewImageForm.ShowDialog();
            }
        }

        private void openFileLocationMenuItem_Click(object sender, EventArgs e)
        {
            // SourceControl is the control the menu was opened on. A single shared menu serves
            // every image slide, both video buttons and both video panels, and this value decides
            // which file is opened.
            if (_contextMenu.SourceControl == null) return;
            if (_historiesDataGridView.SelectedRows.Count == 0)
                return;
            var visitCustInfo = _historiesDataGridView.SelectedRows[0].DataBoundItem as VistCustomerHistory;
            if (visitCustInfo == null) return;

            string fileName = null;
            if (_contextMenu.SourceControl == fullImg1Pic)
            {
                // Image slides supply their own absolute path. The video sources below build one
                // from the record file name through WebServerHelper.
                fileName = fullImg1Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == fullImg2Pic)
            {
                fileName = fullImg2Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == plateImg1Pic)
            {
                fileName = plateImg1Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == plateImg2Pic)
            {
                fileName = plateImg2Pic.AbsoluteImagePath;
            }
            else if (_contextMenu.SourceControl == playCheckInVideoButton)
            {
                fileName = WebServerHelper.GetAbsoluteFilePath(visitCustInfo.VisitCust.InRecordFileName);
            }
            else if (_contextMenu.SourceControl == playCheckOutVideoButton)
            {
                fileName = WebServerHelper.GetAbsoluteFilePath(visitCustInfo.VisitCust.OutRecordFileName);
            }
            else if (_contextMenu.SourceControl == bufferPanel6)
            {
                // A video panel opens the same file as the play button inside it.
                fileName = WebServerHelper.GetAbsoluteFilePath(visitCustInfo.VisitCust.InRecordFileName);
            }
            else if (_contextMenu.SourceControl == bufferPanel7)
            {
                fileName = WebServerHelper.GetAbsoluteFilePath(visitCustInfo.VisitCust.OutRecordFileName);
            }

            // When the source control matches none of the cases above, no path is set and nothing
            // happens.
            if (fileName == null) return;

            // Any failure to start Explorer is ignored, and the menu click then does nothing.
            try
            {
                // The /select switch opens Explorer with the file highlighted. Forward slashes
                // become the platform separator, and any double quote in the path is removed so it
                // cannot end the quoted argument early.
                Process.Start("explorer.exe", "/select, \"" + fileName.Replace('/', Path.DirectorySeparatorChar).Replace("\"", "") + "\"");
            }
            catch { }
        }

		private void InitializePagination()
        {
            // The pagination is created only once, because each call would add another control to
            // the dialog footer.
            if (_pagination != null) return;

            _pagination = new CustomPagination();
            _pagination.Dock = DockStyle.Left;
            // This sets 10 rows per page and 2000 as the display limit for the pagination control.
            _pagination.MaximumDisplayItem = 2000;
            _pagination.ItemOnPage = 10;
            _pagination.PageChanged += Pagination_PageChanged;
            // The pagination goes into the footer of the dialog form returned by
            // VisitCustomerViewModel, not into this control.
            ViewModels.VisitCustomer.VisitCustomerViewModel.Instance
                .GetDialogForm().AddControlToLeftFooter(_pagination);
        }

        private void ResetDateFilter()
        {
            // On the first open this only records today's day of the month. On later opens on a
            // different day, the end of the range moves to today at 23:59:59. The start of the
            // range and any other filter the user set are left as they are.
            if(_lastDayOpen == -1)
            {
                _lastDayOpen = DateTime.Now.Day;
            }
            else if(_lastDayOpen != DateTime.Now.Day)
            {
                // Adding one day and taking away one second gives the last second of today. For
                // example, 05/03 00:00:00 becomes 05/03 23:59:59.
                toTimeDateTimePicker.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                _lastDayOpen = DateTime.Now.Day;
            }
        }

		private void SearchEnterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return is the Enter key. Other keys reach the text box as usual.
            if(e.KeyCode == Keys.Return)
            {
                SearchData(true);
            }
        }

		/// <summary>
		/// Like Enter in the text boxes, the button starts the search again at the first page.
		/// </summary>
		private void SearchButton_Click(object sender, EventArgs e)
        {
            SearchData(true);
		}

		/// <summary>
		/// Choosing a slide shows its image in the large preview box.
		/// </summary>
		private void VisitCustHistoryUserControl_SlideSelected(object sender, Image e)
        {
            imagePic.Image = e;
        }

		private void _historiesDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (_historiesDataGridView.SelectedRows.Count == 0)
                return;
            var visitCustInfo = _historiesDataGridView.SelectedRows[0].DataBoundItem as VistCustomerHistory;
            if (visitCustInfo == null) return;

            // The second pair of slides is cleared first. A row with only one side must not keep
            // the previous row's out images.
            fullImg2Pic.ImagePath = null;
            plateImg2Pic.ImagePath = null;
            // A row with only an entry fills the first pair and leaves the second pair empty after
            // the reset above.
            if (visitCustInfo.VisitCust.HasIn)
            {
                fullImg1Pic.ImagePath = visitCustInfo.VisitCust.InFullImgPath;
                plateImg1Pic.ImagePath = visitCustInfo.VisitCust.InPlateNumberImgPath;
            }
            // An entry with only an exit shows its exit images in the first pair of slots. The
            // second pair is used only when both in and out exist.
            if (visitCustInfo.VisitCust.HasOut && !visitCustInfo.VisitCust.HasIn)
            {
                fullImg1Pic.ImagePath = visitCustInfo.VisitCust.OutFullImgPath;
                plateImg1Pic.ImagePath = visitCustInfo.VisitCust.OutPlateNumberImgPath;
            }
            if (visitCustInfo.VisitCust.HasOut && visitCustInfo.VisitCust.HasIn)
            {
                fullImg2Pic.ImagePath = visitCustInfo.VisitCust.OutFullImgPath;
                plateImg2Pic.ImagePath = visitCustInfo.VisitCust.OutPlateNumberImgPath;
            }
            // Visibility is read after the image paths are set, so the first visible slide becomes
            // the active one. The plate slide is activated only when the full image slide is
            // hidden.
            fullImg1Pic.Actived = fullImg1Pic.Visible;
            if (!fullImg1Pic.Visible)
            {
                plateImg1Pic.Actived = plateImg1Pic.Visible;
            }
            // When neither first slide is visible, the large preview is cleared so it doesn't show
            // the previous row's image.
            if(!fullImg1Pic.Visible && !plateImg1Pic.Visible)
            {
                imagePic.Image = null;
            }

            // Each play button shows only when its record file name has non-whitespace text. The
            // matching "no video" label always takes the opposite state.
            playCheckInVideoButton.Visible = !string.IsNullOrWhiteSpace(visitCustInfo.VisitCust.InRecordFileName);
            playCheckOutVideoButton.Visible = !string.IsNullOrWhiteSpace(visitCustInfo.VisitCust.OutRecordFileName);
            noVideoInDescLabel.Visible = !playCheckInVideoButton.Visible;
            noVideoOutDescLabel.Visible = !playCheckOutVideoButton.Visible;
        }

		/// <summary>
		/// Builds one search from the current filters, fetches the page the pagination points to,
		/// and binds it. It reads _pagination at once, so it must not run before
		/// InitializePagination.
		/// </summary>
		private void SearchData(bool isResetPagination = false)
        {
            if (isResetPagination)
            {
                // A new search from the button or the Enter key starts again at page 0. Page
                // changes call with false.
                _pagination.CurrentPage = 0;
            }

            Repository.Base.SearchVisitCustHistoryParams searchParams = new Repository.Base.SearchVisitCustHistoryParams();
            // Both pickers hold a date from InitializeDateTimePicker, so Value.Value can be read
            // directly.
            searchParams.FromTime = fromTimeDateTimePicker.Value.Value;
            searchParams.ToTime = toTimeDateTimePicker.Value.Value;
            searchParams.LicensePlate = licensePlateTextBox.Text.Trim();
            // The casts need a selected item of the matching ComboboxItem type. SetComboboxData
            // selects index 0 when nothing was chosen yet.
            searchParams.Direction = ((ComboboxItem<Common.Base.DIRECTION_ENUM>)directionCombobox.SelectedItem).Value;
            searchParams.DetectedResult = ((ComboboxItem<Common.Base.DETECTED_RESULT_ENUM>)resultCombobox.SelectedItem).Value;
            // Cameras go in as string values and customer types as enum values, each taken from
            // the items left selected in the multi-choice comboboxes.
            searchParams.Cameras = cameraCombobox.GetValues<string>(false);
            searchParams.CustomerTypes = customerTypeCombobox.GetValues<Common.Base.CUSTOMER_TYPE_ENUM>(false);
            searchParams.CustomerName = customerNameTextBox.Text.Trim();

            Repository.Base.PaginationData<VistCustomerHistory> pData = null;
            // The start index and page size come from the pagination, so it must already exist.
            // FormOpening creates it before the first search.
            int startIndex = _pagination.StartIndex;
            int itemOnPage = _pagination.ItemOnPage;
            pData = ViewModels.VisitCustomer.VisitCustomerViewModel
                .Instance.Search(searchParams, startIndex, itemOnPage);
            // When the search returns nothing, the grid and the pagination total keep their
            // previous contents.
            if (pData == null)
                return;
            // A null item list becomes an empty list, so the grid is cleared instead of keeping
            // the previous results.
            if (pData.Items == null)
            {
                pData.Items = new System.Collections.Generic.List<VistCustomerHistory>();
            }
            // Row numbers continue across pages. For example, with StartIndex 20 the first row on
            // the page shows 21.
            int order = _pagination.StartIndex + 1;
            foreach (var histItem in pData.Items)
            {
                // The counter goes up once per item, so the numbers match the row order of
                // pData.Items.
                histItem.Action = new DataGridViewMultiLinkCell.ActionColumnValue(order++);
                if (histItem.VisitCust.NotFoundPlate)
                {
                    // ActionButton is a bit set. 0x1 << 1 is 2 and 0x1 << 2 is 4, so an entry with
                    // no plate found gets 6 (both actions) and every other entry gets 2.
                    histItem.Action.ActionButton = (0x1 << 1) | (0x1 << 2);
                }
                else
                {
                    histItem.Action.ActionButton = 0x1 << 1;
                }
                // The row id is the visit's Id as text, which the action cell carries for its
                // links.
                histItem.Action.RowId = histItem.VisitCust.Id.ToString();
            }
            // Binding replaces the whole page. The existing columns take their values by
            // DataPropertyName, and any resulting selection change refills the detail pane through
            // _historiesDataGridView_SelectionChanged.
            _historiesDataGridView.DataSource = pData.Items;

            // The handler is detached while TotalItem is set. If changing the total raises
            // PageChanged, it would start a second SearchData from inside this one. It is
            // reattached right after so later page clicks still search.
            _pagination.PageChanged -= Pagination_PageChanged;
            _pagination.TotalItem = pData.TotalItems;
            _pagination.PageChanged += Pagination_PageChanged;
        }

        private void Pagination_PageChanged(object sender, EventArgs e)
        {
			// The search is queued through the control's message loop instead of running inside
			// the pagination's own event. SearchData(false) keeps the current page instead of
			// jumping back to the first.
			Global.BeginInvoker(this, () =>
			{
				SearchData(false);
			});
		}

		private CustomTextBox licensePlateTextBox;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
		private SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
		/// <summary>
		/// Created in InitializeDataGridView; the designer fields below do not include it.
		/// </summary>
		private MultiLineDataGridView _historiesDataGridView;
		/// <summary>
		/// Null until the first FormOpening. Every search reads its StartIndex, ItemOnPage and
		/// CurrentPage.
		/// </summary>
		private CustomPagination _pagination;
		private ContextMenu _contextMenu;
		/// <summary>
		/// Day of the month of the last open. -1 means the dialog has not been opened yet.
		/// </summary>
		private int _lastDayOpen = -1;

		/// <summary>
		/// This runs each time the dialog opens. It moves the end date forward if the day has
		/// changed, makes sure the pagination exists, then reloads the current page.
		/// </summary>
		public void FormOpening()
		{
			ResetDateFilter();
			InitializePagination();
            // false keeps whatever page the pagination is on, so reopening shows the same page
            // with fresh data.
            SearchData(false);
		}

		public string DialogTitle
		{
			get { return StringResources.Find("VISIT_CUST_HISTORY"); }
		}

		/// <summary>
		/// The width matches the control's designer width of 1180. The height is 80 pixels more
		/// than the control's 550.
		/// </summary>
		public int DialogWidth => 1180;

		public int DialogHeight => 630;

		/// <summary>
		/// This control does not use the dialog reference. The getter always returns null and the
		/// setter discards the value.
		/// </summary>
		public IDialog Dialog
		{
			get { return null; }
			set { }
		}

		public void ApplyButtonClicked()
		{
		}

		public void CancelClicked()
		{
		}

		public void CloseClicked()
		{
		}

		public void FormClosing()
		{
		}

		/// <summary>
		/// Cancel and save always report true, and the button callbacks do nothing, because this
		/// screen has no edits to apply.
		/// </summary>
		public bool IsCancel()
		{
			return true;
		}

		public bool SaveClicked()
		{
			return true;
		}

		public UserControl GetSelfControl()
		{
			return this;
		}
		#region Private Field
		/// <summary>
		/// Container that the designer's BufferPanel components are created with. Dispose releases
		/// it.
		/// </summary>
		private IContainer components;
		private CustomControls.BufferControls.BufferPanel dataGridViewContainerPanel;
		private CustomControls.BufferControls.BufferPanel bufferPanel1;
		private CustomControls.BufferControls.BufferPanel bufferPanel2;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel4;
		private Panel panel5;
		private Panel panel6;
		private Panel panel7;
		private CustomControls.FormControls.CustomCombobox directionCombobox;
		private CustomControls.FormControls.CustomCombobox resultCombobox;
		private CustomControls.FormControls.CustomCombobox cameraCombobox;
		private Panel panel8;
		private CustomControls.FormControls.CustomCombobox customerTypeCombobox;
		private CustomControls.FormControls.SettingButton searchButton;
		private CustomControls.FormControls.CustomDateTimePicker fromTimeDateTimePicker;
		private CustomControls.FormControls.CustomDateTimePicker toTimeDateTimePicker;
		private CustomControls.BufferControls.BufferPanel imageContainerPanel;
		private PictureBox imagePic;
		private CustomControls.BufferControls.BufferPanel slideContainerPanel;
		private CustomControls.FormControls.SlideBox fullImg1Pic;
		private CustomControls.FormControls.SlideBox plateImg1Pic;
		private CustomControls.FormControls.SlideBox fullImg2Pic;
		private CustomControls.FormControls.SlideBox plateImg2Pic;
		private Label label2;
		private Label label1;
		private Label label3;
		private Label label4;
		private CustomControls.BufferControls.BufferPanel bufferPanel3;
		private CustomControls.BufferControls.BufferPanel bufferPanel4;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
		private CustomControls.BufferControls.BufferPanel bufferPanel5;
		private CustomControls.BufferControls.BufferPanel bufferPanel7;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel10;
		private CustomControls.BufferControls.BufferPanel bufferPanel6;
		private Label noVideoInDescLabel;
		private Label noVideoOutDescLabel;
		private Button playCheckOutVideoButton;
		private Button playCheckInVideoButton;
		private CustomControls.FormControls.CustomTextBox customerNameTextBox;
		#endregion
	}
}
