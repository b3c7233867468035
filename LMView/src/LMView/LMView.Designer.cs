using System;
using System.Drawing;
using System.Windows.Forms;

namespace LMView
{
    partial class LMView
    {
        private System.Windows.Forms.MenuStrip menuStripLMView;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pdfReportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem htmlReportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem csvExportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offlineMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem currentDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLiveDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setUpBatchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopBatchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadBatchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productionTestMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analysisMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editDataMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem headerFooterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportSequenceMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem changePasswordMenuItem;
        private System.Windows.Forms.ToolStrip toolStripLMView;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton connectButton;
        private System.Windows.Forms.ToolStripButton offlineButton;
        private System.Windows.Forms.ToolStripButton currentDataButton;
        private System.Windows.Forms.ToolStripButton setUpBatchButton;
        private System.Windows.Forms.ToolStripButton stopBatchButton;
        private System.Windows.Forms.ToolStripButton downloadButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton graphButton;
        private System.Windows.Forms.ToolStripButton pdfButton;
        private System.Windows.Forms.ToolStripButton csvButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton headerFooterButton;
        private System.Windows.Forms.ToolStripButton changePasswordButton;
        private System.Windows.Forms.ToolStripButton exitButton;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TabControl tabData;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.TabPage tabPageBatch;
        private System.Windows.Forms.TabPage tabPageMinMax;
        private System.Windows.Forms.TabPage tabPageAlarm;
        private System.Windows.Forms.TabPage tabPageChannel;
        private System.Windows.Forms.TabPage tabPageMKT;
        private System.Windows.Forms.TabPage tabPageTag;
        private System.Windows.Forms.DataGrid dataGridLM;
        private System.Windows.Forms.DataGridView dataGridViewBatch;
        private System.Windows.Forms.DataGridView dataGridViewMinMax;
        private System.Windows.Forms.DataGridView dataGridViewAlarm;
        private System.Windows.Forms.DataGridView dataGridViewChannel;
        private System.Windows.Forms.DataGridView dataGridViewMKT;
        private System.Windows.Forms.DataGridView dataGridViewTag;
        private System.Windows.Forms.StatusStrip statusStripLMView;
        private System.Windows.Forms.ToolStripStatusLabel messageLabel;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStripLMView = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.pdfReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.csvExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productionTestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offlineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.currentDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLiveDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setUpBatchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopBatchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadBatchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerFooterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportSequenceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.changePasswordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLMView = new System.Windows.Forms.ToolStrip();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.connectButton = new System.Windows.Forms.ToolStripButton();
            this.offlineButton = new System.Windows.Forms.ToolStripButton();
            this.currentDataButton = new System.Windows.Forms.ToolStripButton();
            this.setUpBatchButton = new System.Windows.Forms.ToolStripButton();
            this.stopBatchButton = new System.Windows.Forms.ToolStripButton();
            this.downloadButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.graphButton = new System.Windows.Forms.ToolStripButton();
            this.pdfButton = new System.Windows.Forms.ToolStripButton();
            this.csvButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.headerFooterButton = new System.Windows.Forms.ToolStripButton();
            this.changePasswordButton = new System.Windows.Forms.ToolStripButton();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabData = new System.Windows.Forms.TabControl();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tabPageBatch = new System.Windows.Forms.TabPage();
            this.tabPageMinMax = new System.Windows.Forms.TabPage();
            this.tabPageAlarm = new System.Windows.Forms.TabPage();
            this.tabPageChannel = new System.Windows.Forms.TabPage();
            this.tabPageMKT = new System.Windows.Forms.TabPage();
            this.tabPageTag = new System.Windows.Forms.TabPage();
            this.dataGridLM = new System.Windows.Forms.DataGrid();
            this.dataGridViewBatch = new System.Windows.Forms.DataGridView();
            this.dataGridViewMinMax = new System.Windows.Forms.DataGridView();
            this.dataGridViewAlarm = new System.Windows.Forms.DataGridView();
            this.dataGridViewChannel = new System.Windows.Forms.DataGridView();
            this.dataGridViewMKT = new System.Windows.Forms.DataGridView();
            this.dataGridViewTag = new System.Windows.Forms.DataGridView();
            this.statusStripLMView = new System.Windows.Forms.StatusStrip();
            this.messageLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStripLMView.SuspendLayout();
            this.toolStripLMView.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabData.SuspendLayout();
            this.statusStripLMView.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripLMView
            // 
            this.menuStripLMView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.deviceMenuItem,
            this.dataMenuItem,
            this.settingsMenuItem});
            this.menuStripLMView.Location = new System.Drawing.Point(0, 0);
            this.menuStripLMView.Name = "menuStripLMView";
            this.menuStripLMView.Size = new System.Drawing.Size(1024, 24);
            this.menuStripLMView.TabIndex = 0;
            this.menuStripLMView.Text = "menuStripLMView";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem,
            this.toolStripMenuItem1,
            this.pdfReportMenuItem,
            this.htmlReportMenuItem,
            this.csvExportMenuItem,
            this.reportMenuItem,
            this.toolStripMenuItem2,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "&File";
            // 
            // openMenuItem
            // 
            this.openMenuItem.Image = global::LMView.Properties.Resources.OpenFile;
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openMenuItem.Text = "&Open LM File...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // pdfReportMenuItem
            // 
            this.pdfReportMenuItem.Image = global::LMView.Properties.Resources.Pdf;
            this.pdfReportMenuItem.Name = "pdfReportMenuItem";
            this.pdfReportMenuItem.Text = "&PDF Report...";
            this.pdfReportMenuItem.Click += new System.EventHandler(this.pdfReportMenuItem_Click);
            // 
            // htmlReportMenuItem
            // 
            this.htmlReportMenuItem.Name = "htmlReportMenuItem";
            this.htmlReportMenuItem.Text = "&HTML Report...";
            this.htmlReportMenuItem.Click += new System.EventHandler(this.htmlReportMenuItem_Click);
            // 
            // csvExportMenuItem
            // 
            this.csvExportMenuItem.Image = global::LMView.Properties.Resources.excel;
            this.csvExportMenuItem.Name = "csvExportMenuItem";
            this.csvExportMenuItem.Text = "Export to &CSV...";
            this.csvExportMenuItem.Click += new System.EventHandler(this.csvExportMenuItem_Click);
            // 
            // reportMenuItem
            // 
            this.reportMenuItem.Name = "reportMenuItem";
            this.reportMenuItem.Text = "&Report (PDF, HTML or CSV)...";
            this.reportMenuItem.Click += new System.EventHandler(this.reportMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Image = global::LMView.Properties.Resources.Exit;
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // deviceMenuItem
            // 
            this.deviceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectMenuItem,
            this.offlineMenuItem,
            this.toolStripMenuItem3,
            this.currentDataMenuItem,
            this.saveLiveDataMenuItem,
            this.setUpBatchMenuItem,
            this.stopBatchMenuItem,
            this.downloadBatchMenuItem,
            this.productionTestMenuItem});
            this.deviceMenuItem.Name = "deviceMenuItem";
            this.deviceMenuItem.Text = "&Device";
            // 
            // productionTestMenuItem
            // 
            this.productionTestMenuItem.Name = "productionTestMenuItem";
            this.productionTestMenuItem.Text = "&Production Test...";
            this.productionTestMenuItem.Click += new System.EventHandler(this.productionTestMenuItem_Click);
            // 
            // connectMenuItem
            // 
            this.connectMenuItem.Image = global::LMView.Properties.Resources.connectModem;
            this.connectMenuItem.Name = "connectMenuItem";
            this.connectMenuItem.Text = "&Connect";
            this.connectMenuItem.Click += new System.EventHandler(this.connectMenuItem_Click);
            // 
            // offlineMenuItem
            // 
            this.offlineMenuItem.Image = global::LMView.Properties.Resources.Offline;
            this.offlineMenuItem.Name = "offlineMenuItem";
            this.offlineMenuItem.Text = "Go O&ffline";
            this.offlineMenuItem.Click += new System.EventHandler(this.offlineMenuItem_Click);
            // 
            // currentDataMenuItem
            // 
            this.currentDataMenuItem.Image = global::LMView.Properties.Resources.CurrentData;
            this.currentDataMenuItem.Name = "currentDataMenuItem";
            this.currentDataMenuItem.Text = "C&urrent Data";
            this.currentDataMenuItem.Click += new System.EventHandler(this.currentDataMenuItem_Click);
            // 
            // saveLiveDataMenuItem
            // 
            this.saveLiveDataMenuItem.Image = global::LMView.Properties.Resources.Save;
            this.saveLiveDataMenuItem.Name = "saveLiveDataMenuItem";
            this.saveLiveDataMenuItem.Text = "Save &Live Data...";
            this.saveLiveDataMenuItem.Click += new System.EventHandler(this.saveLiveDataMenuItem_Click);
            // 
            // setUpBatchMenuItem
            // 
            this.setUpBatchMenuItem.Image = global::LMView.Properties.Resources.setupLM1;
            this.setUpBatchMenuItem.Name = "setUpBatchMenuItem";
            this.setUpBatchMenuItem.Text = "&Set Up Batch...";
            this.setUpBatchMenuItem.Click += new System.EventHandler(this.setUpBatchMenuItem_Click);
            // 
            // stopBatchMenuItem
            // 
            this.stopBatchMenuItem.Image = global::LMView.Properties.Resources.StopBatch;
            this.stopBatchMenuItem.Name = "stopBatchMenuItem";
            this.stopBatchMenuItem.Text = "S&top Batch";
            this.stopBatchMenuItem.Click += new System.EventHandler(this.stopBatchMenuItem_Click);
            // 
            // downloadBatchMenuItem
            // 
            this.downloadBatchMenuItem.Image = global::LMView.Properties.Resources.Download;
            this.downloadBatchMenuItem.Name = "downloadBatchMenuItem";
            this.downloadBatchMenuItem.Text = "&Download Batch...";
            this.downloadBatchMenuItem.Click += new System.EventHandler(this.downloadBatchMenuItem_Click);
            // 
            // dataMenuItem
            // 
            this.dataMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphMenuItem,
            this.analysisMenuItem,
            this.editDataMenuItem});
            this.dataMenuItem.Name = "dataMenuItem";
            this.dataMenuItem.Text = "D&ata";
            // 
            // graphMenuItem
            // 
            this.graphMenuItem.Image = global::LMView.Properties.Resources.Graph;
            this.graphMenuItem.Name = "graphMenuItem";
            this.graphMenuItem.Text = "&Graph";
            this.graphMenuItem.Click += new System.EventHandler(this.graphMenuItem_Click);
            // 
            // analysisMenuItem
            // 
            this.analysisMenuItem.Image = global::LMView.Properties.Resources.filter;
            this.analysisMenuItem.Name = "analysisMenuItem";
            this.analysisMenuItem.Text = "&Analysis";
            this.analysisMenuItem.Click += new System.EventHandler(this.analysisMenuItem_Click);
            // 
            // editDataMenuItem
            // 
            this.editDataMenuItem.Name = "editDataMenuItem";
            this.editDataMenuItem.Text = "&Edit Data...";
            this.editDataMenuItem.Click += new System.EventHandler(this.editDataMenuItem_Click);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.headerFooterMenuItem,
            this.reportSequenceMenuItem,
            this.toolStripMenuItem4,
            this.changePasswordMenuItem});
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Text = "&Settings";
            // 
            // headerFooterMenuItem
            // 
            this.headerFooterMenuItem.Image = global::LMView.Properties.Resources.Settings;
            this.headerFooterMenuItem.Name = "headerFooterMenuItem";
            this.headerFooterMenuItem.Text = "&Header / Footer...";
            this.headerFooterMenuItem.Click += new System.EventHandler(this.headerFooterMenuItem_Click);
            // 
            // reportSequenceMenuItem
            // 
            this.reportSequenceMenuItem.Name = "reportSequenceMenuItem";
            this.reportSequenceMenuItem.Text = "&Report Sequence...";
            this.reportSequenceMenuItem.Click += new System.EventHandler(this.reportSequenceMenuItem_Click);
            // 
            // changePasswordMenuItem
            // 
            this.changePasswordMenuItem.Image = global::LMView.Properties.Resources.Admin;
            this.changePasswordMenuItem.Name = "changePasswordMenuItem";
            this.changePasswordMenuItem.Text = "&Change Password...";
            this.changePasswordMenuItem.Click += new System.EventHandler(this.changePasswordMenuItem_Click);
            // 
            // toolStripLMView
            // 
            this.toolStripLMView.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripLMView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButton,
            this.toolStripSeparator1,
            this.connectButton,
            this.offlineButton,
            this.currentDataButton,
            this.setUpBatchButton,
            this.stopBatchButton,
            this.downloadButton,
            this.toolStripSeparator2,
            this.graphButton,
            this.pdfButton,
            this.csvButton,
            this.toolStripSeparator3,
            this.headerFooterButton,
            this.changePasswordButton,
            this.exitButton});
            this.toolStripLMView.Location = new System.Drawing.Point(0, 24);
            this.toolStripLMView.Name = "toolStripLMView";
            this.toolStripLMView.Size = new System.Drawing.Size(1024, 39);
            this.toolStripLMView.TabIndex = 1;
            this.toolStripLMView.Text = "toolStripLMView";
            // 
            // openButton
            // 
            this.openButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openButton.Image = global::LMView.Properties.Resources.OpenFile;
            this.openButton.Name = "openButton";
            this.openButton.ToolTipText = "Open LM File";
            this.openButton.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // connectButton
            // 
            this.connectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.connectButton.Image = global::LMView.Properties.Resources.connectModem;
            this.connectButton.Name = "connectButton";
            this.connectButton.ToolTipText = "Connect";
            this.connectButton.Click += new System.EventHandler(this.connectMenuItem_Click);
            // 
            // offlineButton
            // 
            this.offlineButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.offlineButton.Image = global::LMView.Properties.Resources.Offline;
            this.offlineButton.Name = "offlineButton";
            this.offlineButton.ToolTipText = "Go Offline";
            this.offlineButton.Click += new System.EventHandler(this.offlineMenuItem_Click);
            // 
            // currentDataButton
            // 
            this.currentDataButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.currentDataButton.Image = global::LMView.Properties.Resources.CurrentData;
            this.currentDataButton.Name = "currentDataButton";
            this.currentDataButton.ToolTipText = "Current Data";
            this.currentDataButton.Click += new System.EventHandler(this.currentDataMenuItem_Click);
            // 
            // setUpBatchButton
            // 
            this.setUpBatchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.setUpBatchButton.Image = global::LMView.Properties.Resources.setupLM1;
            this.setUpBatchButton.Name = "setUpBatchButton";
            this.setUpBatchButton.ToolTipText = "Set Up Batch";
            this.setUpBatchButton.Click += new System.EventHandler(this.setUpBatchMenuItem_Click);
            // 
            // stopBatchButton
            // 
            this.stopBatchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopBatchButton.Image = global::LMView.Properties.Resources.StopBatch;
            this.stopBatchButton.Name = "stopBatchButton";
            this.stopBatchButton.ToolTipText = "Stop Batch";
            this.stopBatchButton.Click += new System.EventHandler(this.stopBatchMenuItem_Click);
            // 
            // downloadButton
            // 
            this.downloadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.downloadButton.Image = global::LMView.Properties.Resources.Download;
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.ToolTipText = "Download Batch";
            this.downloadButton.Click += new System.EventHandler(this.downloadBatchMenuItem_Click);
            // 
            // graphButton
            // 
            this.graphButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.graphButton.Image = global::LMView.Properties.Resources.Graph;
            this.graphButton.Name = "graphButton";
            this.graphButton.ToolTipText = "Graph";
            this.graphButton.Click += new System.EventHandler(this.graphMenuItem_Click);
            // 
            // pdfButton
            // 
            this.pdfButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pdfButton.Image = global::LMView.Properties.Resources.Pdf;
            this.pdfButton.Name = "pdfButton";
            this.pdfButton.ToolTipText = "PDF Report";
            this.pdfButton.Click += new System.EventHandler(this.pdfReportMenuItem_Click);
            // 
            // csvButton
            // 
            this.csvButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.csvButton.Image = global::LMView.Properties.Resources.excel;
            this.csvButton.Name = "csvButton";
            this.csvButton.ToolTipText = "Export to CSV";
            this.csvButton.Click += new System.EventHandler(this.csvExportMenuItem_Click);
            // 
            // headerFooterButton
            // 
            this.headerFooterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.headerFooterButton.Image = global::LMView.Properties.Resources.Settings;
            this.headerFooterButton.Name = "headerFooterButton";
            this.headerFooterButton.ToolTipText = "Header / Footer";
            this.headerFooterButton.Click += new System.EventHandler(this.headerFooterMenuItem_Click);
            // 
            // changePasswordButton
            // 
            this.changePasswordButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.changePasswordButton.Image = global::LMView.Properties.Resources.Admin;
            this.changePasswordButton.Name = "changePasswordButton";
            this.changePasswordButton.ToolTipText = "Change Password";
            this.changePasswordButton.Click += new System.EventHandler(this.changePasswordMenuItem_Click);
            // 
            // exitButton
            // 
            this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exitButton.Image = global::LMView.Properties.Resources.Exit;
            this.exitButton.Name = "exitButton";
            this.exitButton.ToolTipText = "Exit";
            this.exitButton.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 63);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tabData);
            this.splitContainer.Size = new System.Drawing.Size(1024, 683);
            this.splitContainer.SplitterDistance = 250;
            this.splitContainer.TabIndex = 2;
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.tabPageData);
            this.tabData.Controls.Add(this.tabPageBatch);
            this.tabData.Controls.Add(this.tabPageMinMax);
            this.tabData.Controls.Add(this.tabPageAlarm);
            this.tabData.Controls.Add(this.tabPageChannel);
            this.tabData.Controls.Add(this.tabPageMKT);
            this.tabData.Controls.Add(this.tabPageTag);
            this.tabData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabData.Name = "tabData";
            this.tabData.SelectedIndex = 0;
            this.tabData.TabIndex = 0;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.dataGridLM);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Text = "Tabular Data";
            // 
            // tabPageBatch
            // 
            this.tabPageBatch.Controls.Add(this.dataGridViewBatch);
            this.tabPageBatch.Name = "tabPageBatch";
            this.tabPageBatch.Text = "Batch Information";
            // 
            // tabPageMinMax
            // 
            this.tabPageMinMax.Controls.Add(this.dataGridViewMinMax);
            this.tabPageMinMax.Name = "tabPageMinMax";
            this.tabPageMinMax.Text = "Min / Max / Average";
            // 
            // tabPageAlarm
            // 
            this.tabPageAlarm.Controls.Add(this.dataGridViewAlarm);
            this.tabPageAlarm.Name = "tabPageAlarm";
            this.tabPageAlarm.Text = "Alarm Limits";
            // 
            // tabPageChannel
            // 
            this.tabPageChannel.Controls.Add(this.dataGridViewChannel);
            this.tabPageChannel.Name = "tabPageChannel";
            this.tabPageChannel.Text = "Channels";
            // 
            // tabPageMKT
            // 
            this.tabPageMKT.Controls.Add(this.dataGridViewMKT);
            this.tabPageMKT.Name = "tabPageMKT";
            this.tabPageMKT.Text = "MKT Data";
            // 
            // tabPageTag
            // 
            this.tabPageTag.Controls.Add(this.dataGridViewTag);
            this.tabPageTag.Name = "tabPageTag";
            this.tabPageTag.Text = "Tagged Data";
            // 
            // dataGridLM
            // 
            this.dataGridLM.CaptionVisible = false;
            this.dataGridLM.DataMember = "";
            this.dataGridLM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridLM.Name = "dataGridLM";
            this.dataGridLM.ReadOnly = true;
            this.dataGridLM.TabIndex = 0;
            this.dataGridLM.TabStop = false;
            // 
            // dataGridViewBatch
            // 
            this.dataGridViewBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBatch.Name = "dataGridViewBatch";
            this.dataGridViewBatch.ReadOnly = true;
            this.dataGridViewBatch.TabIndex = 0;
            // 
            // dataGridViewMinMax
            // 
            this.dataGridViewMinMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMinMax.Name = "dataGridViewMinMax";
            this.dataGridViewMinMax.ReadOnly = true;
            this.dataGridViewMinMax.TabIndex = 0;
            // 
            // dataGridViewAlarm
            // 
            this.dataGridViewAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAlarm.Name = "dataGridViewAlarm";
            this.dataGridViewAlarm.ReadOnly = true;
            this.dataGridViewAlarm.TabIndex = 0;
            // 
            // dataGridViewChannel
            // 
            this.dataGridViewChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewChannel.Name = "dataGridViewChannel";
            this.dataGridViewChannel.ReadOnly = true;
            this.dataGridViewChannel.TabIndex = 0;
            // 
            // dataGridViewMKT
            // 
            this.dataGridViewMKT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMKT.Name = "dataGridViewMKT";
            this.dataGridViewMKT.ReadOnly = true;
            this.dataGridViewMKT.TabIndex = 0;
            // 
            // dataGridViewTag
            // 
            this.dataGridViewTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTag.Name = "dataGridViewTag";
            this.dataGridViewTag.ReadOnly = true;
            this.dataGridViewTag.TabIndex = 0;
            // 
            // statusStripLMView
            // 
            this.statusStripLMView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.messageLabel});
            this.statusStripLMView.Location = new System.Drawing.Point(0, 746);
            this.statusStripLMView.Name = "statusStripLMView";
            this.statusStripLMView.Size = new System.Drawing.Size(1024, 22);
            this.statusStripLMView.TabIndex = 3;
            // 
            // messageLabel
            // 
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Spring = true;
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LMView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.statusStripLMView);
            this.Controls.Add(this.toolStripLMView);
            this.Controls.Add(this.menuStripLMView);
            this.Icon = global::LMView.Properties.Resources.Logo;
            this.MainMenuStrip = this.menuStripLMView;
            this.Name = "LMView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LMView";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.LMView_Load);
            this.Shown += new System.EventHandler(this.LMView_Shown);
            this.menuStripLMView.ResumeLayout(false);
            this.menuStripLMView.PerformLayout();
            this.toolStripLMView.ResumeLayout(false);
            this.toolStripLMView.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.tabData.ResumeLayout(false);
            this.statusStripLMView.ResumeLayout(false);
            this.statusStripLMView.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
