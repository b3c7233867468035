using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LMView
{
    partial class LMGraph
    {

        private System.Windows.Forms.MenuStrip menuStripLMGraph;
        private System.Windows.Forms.ToolStripMenuItem graphMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGraphMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printGraphMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem graphPropertiespMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bothAxisZoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem xAxisZoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yAxisZoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bothAxisZoomOutBothAxisMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem xAxisZoomOutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem yAxisZoomOutToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip toolStripLMGraph;
        private System.Windows.Forms.ToolStripButton saveGraphButton;
        private System.Windows.Forms.ToolStripButton printGraphButton;
        private System.Windows.Forms.ToolStripLabel space1Label;
        private System.Windows.Forms.ToolStripButton zoomInBothAxisButton;
        private System.Windows.Forms.ToolStripButton zoomOutBothAxisButton;
        private System.Windows.Forms.ToolStripLabel space2Label;
        private System.Windows.Forms.ToolStripButton graphPropertiesButton;
        private System.Windows.Forms.ToolStripButton exitButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuLMGraph;
        private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bothAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem xAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bothAxisToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem xAxisToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem yAxisToolStripMenuItem1;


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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LMGraph));
            this.menuStripLMGraph = new System.Windows.Forms.MenuStrip();
            this.graphMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGraphMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printGraphMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.graphPropertiespMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bothAxisZoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.xAxisZoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yAxisZoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bothAxisZoomOutBothAxisMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.xAxisZoomOutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.yAxisZoomOutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLMGraph = new System.Windows.Forms.ToolStrip();
            this.saveGraphButton = new System.Windows.Forms.ToolStripButton();
            this.printGraphButton = new System.Windows.Forms.ToolStripButton();
            this.space1Label = new System.Windows.Forms.ToolStripLabel();
            this.zoomInBothAxisButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutBothAxisButton = new System.Windows.Forms.ToolStripButton();
            this.space2Label = new System.Windows.Forms.ToolStripLabel();
            this.graphPropertiesButton = new System.Windows.Forms.ToolStripButton();
            this.exitButton = new System.Windows.Forms.ToolStripButton();
            this.contextMenuLMGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bothAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.xAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bothAxisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.xAxisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.yAxisToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripLMGraph.SuspendLayout();
            this.toolStripLMGraph.SuspendLayout();
            this.contextMenuLMGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripLMGraph
            // 
            this.menuStripLMGraph.BackColor = System.Drawing.Color.White;
            this.menuStripLMGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphMenuItem,
            this.zoomOptionsMenuItem});
            this.menuStripLMGraph.Location = new System.Drawing.Point(0, 0);
            this.menuStripLMGraph.Name = "menuStripLMGraph";
            this.menuStripLMGraph.Size = new System.Drawing.Size(606, 24);
            this.menuStripLMGraph.TabIndex = 0;
            this.menuStripLMGraph.Text = "menuStripLMGraph";
            // 
            // graphMenuItem
            // 
            this.graphMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveGraphMenuItem,
            this.printGraphMenuItem,
            this.toolStripMenuItem1,
            this.graphPropertiespMenuItem,
            this.toolStripMenuItem2,
            this.exitMenuItem});
            this.graphMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphMenuItem.Name = "graphMenuItem";
            this.graphMenuItem.Size = new System.Drawing.Size(99, 20);
            this.graphMenuItem.Text = "&Graph Utilities";
            // 
            // saveGraphMenuItem
            // 
            this.saveGraphMenuItem.Name = "saveGraphMenuItem";
            this.saveGraphMenuItem.Size = new System.Drawing.Size(170, 22);
            this.saveGraphMenuItem.Text = "&Save Graph";
            this.saveGraphMenuItem.Click += new System.EventHandler(this.saveGraphMenuItem_Click);
            // 
            // printGraphMenuItem
            // 
            this.printGraphMenuItem.Name = "printGraphMenuItem";
            this.printGraphMenuItem.Size = new System.Drawing.Size(170, 22);
            this.printGraphMenuItem.Text = "&Print Graph";
            this.printGraphMenuItem.Click += new System.EventHandler(this.printGraphMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(167, 6);
            // 
            // graphPropertiespMenuItem
            // 
            this.graphPropertiespMenuItem.Name = "graphPropertiespMenuItem";
            this.graphPropertiespMenuItem.Size = new System.Drawing.Size(170, 22);
            this.graphPropertiespMenuItem.Text = "G&raph Properties";
            this.graphPropertiespMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(167, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(170, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // zoomOptionsMenuItem
            // 
            this.zoomOptionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInMenuItem,
            this.zoomOutMenuItem});
            this.zoomOptionsMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zoomOptionsMenuItem.Name = "zoomOptionsMenuItem";
            this.zoomOptionsMenuItem.Size = new System.Drawing.Size(97, 20);
            this.zoomOptionsMenuItem.Text = "&Zoom Options";
            // 
            // zoomInMenuItem
            // 
            this.zoomInMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bothAxisZoomInToolStripMenuItem,
            this.toolStripMenuItem3,
            this.xAxisZoomInToolStripMenuItem,
            this.yAxisZoomInToolStripMenuItem});
            this.zoomInMenuItem.Name = "zoomInMenuItem";
            this.zoomInMenuItem.Size = new System.Drawing.Size(129, 22);
            this.zoomInMenuItem.Text = "Zoom &In";
            // 
            // bothAxisZoomInToolStripMenuItem
            // 
            this.bothAxisZoomInToolStripMenuItem.Name = "bothAxisZoomInToolStripMenuItem";
            this.bothAxisZoomInToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.bothAxisZoomInToolStripMenuItem.Text = "&Both Axis";
            this.bothAxisZoomInToolStripMenuItem.Click += new System.EventHandler(this.bothAxisZoomInToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(124, 6);
            // 
            // xAxisZoomInToolStripMenuItem
            // 
            this.xAxisZoomInToolStripMenuItem.Name = "xAxisZoomInToolStripMenuItem";
            this.xAxisZoomInToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.xAxisZoomInToolStripMenuItem.Text = "&X Axis";
            this.xAxisZoomInToolStripMenuItem.Click += new System.EventHandler(this.xAxisZoomInToolStripMenuItem_Click);
            // 
            // yAxisZoomInToolStripMenuItem
            // 
            this.yAxisZoomInToolStripMenuItem.Name = "yAxisZoomInToolStripMenuItem";
            this.yAxisZoomInToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.yAxisZoomInToolStripMenuItem.Text = "&Y Axis";
            this.yAxisZoomInToolStripMenuItem.Click += new System.EventHandler(this.yAxisZoomInToolStripMenuItem_Click);
            // 
            // zoomOutMenuItem
            // 
            this.zoomOutMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bothAxisZoomOutBothAxisMenuItem,
            this.toolStripMenuItem4,
            this.xAxisZoomOutToolStripMenuItem1,
            this.yAxisZoomOutToolStripMenuItem1});
            this.zoomOutMenuItem.Name = "zoomOutMenuItem";
            this.zoomOutMenuItem.Size = new System.Drawing.Size(129, 22);
            this.zoomOutMenuItem.Text = "Zoom &Out";
            // 
            // bothAxisZoomOutBothAxisMenuItem
            // 
            this.bothAxisZoomOutBothAxisMenuItem.Name = "bothAxisZoomOutBothAxisMenuItem";
            this.bothAxisZoomOutBothAxisMenuItem.Size = new System.Drawing.Size(127, 22);
            this.bothAxisZoomOutBothAxisMenuItem.Text = "&Both Axis";
            this.bothAxisZoomOutBothAxisMenuItem.Click += new System.EventHandler(this.bothAxisZoomOutBothAxisMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(124, 6);
            // 
            // xAxisZoomOutToolStripMenuItem1
            // 
            this.xAxisZoomOutToolStripMenuItem1.Name = "xAxisZoomOutToolStripMenuItem1";
            this.xAxisZoomOutToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.xAxisZoomOutToolStripMenuItem1.Text = "&X Axis";
            this.xAxisZoomOutToolStripMenuItem1.Click += new System.EventHandler(this.xAxisZoomOutToolStripMenuItem1_Click);
            // 
            // yAxisZoomOutToolStripMenuItem1
            // 
            this.yAxisZoomOutToolStripMenuItem1.Name = "yAxisZoomOutToolStripMenuItem1";
            this.yAxisZoomOutToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.yAxisZoomOutToolStripMenuItem1.Text = "&Y Axis";
            this.yAxisZoomOutToolStripMenuItem1.Click += new System.EventHandler(this.yAxisZoomOutToolStripMenuItem1_Click);
            // 
            // toolStripLMGraph
            // 
            this.toolStripLMGraph.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripLMGraph.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLMGraph.ImageScalingSize = new System.Drawing.Size(43, 43);
            this.toolStripLMGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveGraphButton,
            this.printGraphButton,
            this.space1Label,
            this.zoomInBothAxisButton,
            this.zoomOutBothAxisButton,
            this.space2Label, 
            this.graphPropertiesButton, 
            this.exitButton});
            this.toolStripLMGraph.Location = new System.Drawing.Point(0, 24);
            this.toolStripLMGraph.Name = "toolStripLMGraph";
            this.toolStripLMGraph.Size = new System.Drawing.Size(606, 50);
            this.toolStripLMGraph.TabIndex = 1;
            this.toolStripLMGraph.Text = "toolStripLMGraph";
            // 
            // saveGraphButton
            // 
            this.saveGraphButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveGraphButton.Image = global::LMView.Properties.Resources.Save;
            this.saveGraphButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveGraphButton.Name = "saveGraphButton";
            this.saveGraphButton.Size = new System.Drawing.Size(47, 47);
            this.saveGraphButton.Text = "Save Graph";
            this.saveGraphButton.Click += new System.EventHandler(this.saveGraphMenuItem_Click);
            // 
            // printGraphButton
            // 
            this.printGraphButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printGraphButton.Image = global::LMView.Properties.Resources.Printer;
            this.printGraphButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printGraphButton.Name = "printGraphButton";
            this.printGraphButton.Size = new System.Drawing.Size(47, 47);
            this.printGraphButton.Text = "Print Graph";
            this.printGraphButton.Click += new System.EventHandler(this.printGraphMenuItem_Click);
            // 
            // space1Label
            // 
            this.space1Label.Name = "space1Label";
            this.space1Label.Size = new System.Drawing.Size(37, 47);
            this.space1Label.Text = "          ";
            // 
            // zoomInBothAxisButton
            // 
            this.zoomInBothAxisButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInBothAxisButton.Image = global::LMView.Properties.Resources.Zoom_in;
            this.zoomInBothAxisButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInBothAxisButton.Name = "zoomInBothAxisButton";
            this.zoomInBothAxisButton.Size = new System.Drawing.Size(47, 47);
            this.zoomInBothAxisButton.Text = "Zoom In Both Axis";
            this.zoomInBothAxisButton.Click += new System.EventHandler(this.zoomInBothAxisButton_Click);
            // 
            // zoomOutBothAxisButton
            // 
            this.zoomOutBothAxisButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutBothAxisButton.Image = global::LMView.Properties.Resources.Zoom_out;
            this.zoomOutBothAxisButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOutBothAxisButton.Name = "zoomOutBothAxisButton";
            this.zoomOutBothAxisButton.Size = new System.Drawing.Size(47, 47);
            this.zoomOutBothAxisButton.Text = "Zoom Out Both Axis";
            this.zoomOutBothAxisButton.Click += new System.EventHandler(this.zoomOutBothAxisButton_Click);
            // 
            // space2Label
            // 
            this.space2Label.Name = "space2Label";
            this.space2Label.Size = new System.Drawing.Size(37, 47);
            this.space2Label.Text = "          ";
            // 
            // graphPropertiesButton
            // 
            this.graphPropertiesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.graphPropertiesButton.Image = global::LMView.Properties.Resources.Properties;
            this.graphPropertiesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.graphPropertiesButton.Name = "graphPropertiesButton";
            this.graphPropertiesButton.Size = new System.Drawing.Size(47, 47);
            this.graphPropertiesButton.Text = "Graph Properties";
            this.graphPropertiesButton.Click += new System.EventHandler(this.graphPropertiesButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exitButton.Image = global::LMView.Properties.Resources.Exit;
            this.exitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(47, 47);
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // contextMenuLMGraph
            // 
            this.contextMenuLMGraph.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuLMGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesMenuItem,
            this.toolStripMenuItem6,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItem7,
            this.printToolStripMenuItem,
            this.toolStripMenuItem8,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem});
            this.contextMenuLMGraph.Name = "contextMenuLMGraph";
            this.contextMenuLMGraph.Size = new System.Drawing.Size(134, 132);
            // 
            // propertiesMenuItem
            // 
            this.propertiesMenuItem.Name = "propertiesMenuItem";
            this.propertiesMenuItem.Size = new System.Drawing.Size(133, 22);
            this.propertiesMenuItem.Text = "Properties";
            this.propertiesMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(130, 6);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(130, 6);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(130, 6);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bothAxisToolStripMenuItem,
            this.toolStripMenuItem9,
            this.xAxisToolStripMenuItem,
            this.yAxisToolStripMenuItem});
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            // 
            // bothAxisToolStripMenuItem
            // 
            this.bothAxisToolStripMenuItem.Name = "bothAxisToolStripMenuItem";
            this.bothAxisToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.bothAxisToolStripMenuItem.Text = "Both Axis";
            this.bothAxisToolStripMenuItem.Click += new System.EventHandler(this.bothAxisToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(124, 6);
            // 
            // xAxisToolStripMenuItem
            // 
            this.xAxisToolStripMenuItem.Name = "xAxisToolStripMenuItem";
            this.xAxisToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.xAxisToolStripMenuItem.Text = "X Axis";
            this.xAxisToolStripMenuItem.Click += new System.EventHandler(this.xAxisToolStripMenuItem_Click);
            // 
            // yAxisToolStripMenuItem
            // 
            this.yAxisToolStripMenuItem.Name = "yAxisToolStripMenuItem";
            this.yAxisToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.yAxisToolStripMenuItem.Text = "Y Axis";
            this.yAxisToolStripMenuItem.Click += new System.EventHandler(this.yAxisToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bothAxisToolStripMenuItem1,
            this.toolStripMenuItem10,
            this.xAxisToolStripMenuItem1,
            this.yAxisToolStripMenuItem1});
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            // 
            // bothAxisToolStripMenuItem1
            // 
            this.bothAxisToolStripMenuItem1.Name = "bothAxisToolStripMenuItem1";
            this.bothAxisToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.bothAxisToolStripMenuItem1.Text = "Both Axis";
            this.bothAxisToolStripMenuItem1.Click += new System.EventHandler(this.bothAxisToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(124, 6);
            // 
            // xAxisToolStripMenuItem1
            // 
            this.xAxisToolStripMenuItem1.Name = "xAxisToolStripMenuItem1";
            this.xAxisToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.xAxisToolStripMenuItem1.Text = "X Axis";
            this.xAxisToolStripMenuItem1.Click += new System.EventHandler(this.xAxisToolStripMenuItem1_Click);
            // 
            // yAxisToolStripMenuItem1
            // 
            this.yAxisToolStripMenuItem1.Name = "yAxisToolStripMenuItem1";
            this.yAxisToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.yAxisToolStripMenuItem1.Text = "Y Axis";
            this.yAxisToolStripMenuItem1.Click += new System.EventHandler(this.yAxisToolStripMenuItem1_Click);
            // 
            // LMGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 287);
            this.Controls.Add(this.toolStripLMGraph);
            this.Controls.Add(this.menuStripLMGraph);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripLMGraph;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LMGraph";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "LittleMaster Graph";
            this.Load += new System.EventHandler(this.LMGraph_Load);
            this.menuStripLMGraph.ResumeLayout(false);
            this.menuStripLMGraph.PerformLayout();
            this.toolStripLMGraph.ResumeLayout(false);
            this.toolStripLMGraph.PerformLayout();
            this.contextMenuLMGraph.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
