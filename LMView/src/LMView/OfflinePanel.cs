/*
 * Builds the left-hand panel that lists the devices read from a loaded file and lets the user
 * choose which ones feed the data tables. For a single device, the constructor puts its details
 * straight into the top level of an AdvTree. For several, each device gets a checkable node with
 * the same details beneath it, plus a Select All checkbox and an Update button. Device indexes
 * travel as strings in the Name of nodes and text boxes and are parsed back to index
 * getLMDevices(). Checking changes Enable flags, editing an ID name writes the operator name back,
 * and Update rebuilds LMView's tables from the enabled devices.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.Collections.Generic;

namespace LMView
{
    public class OfflinePanel : Panel
    {
        private Panel labelPanel = new Panel();
        private LMView lmView;
        /// <summary>
        /// The handlers change its devices' Enable flags and operator names through the objects
        /// getLMDevices() returns.
        /// </summary>
        private LittleMasterFileData objLittleMasterFileData;
        private AdvTree advTree;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private ButtonX btnUpdate;
        private CheckBox chkAllDevice;

        /// <summary>
        /// Sizes itself to the split container's first panel. The tree fills it with a 20-pixel
        /// margin on each side, and for several devices the checkbox sits above the tree and the
        /// button below it.
        /// </summary>
        public OfflinePanel(SplitContainer sc, LMView lmView, LittleMasterFileData littleMasterFileData)
        {
            this.lmView = lmView;
            this.objLittleMasterFileData = littleMasterFileData;
            List<LMDevice> lmDevices = littleMasterFileData.getLMDevices();

            this.SetBounds(0, 0, sc.Panel1.Width, sc.Panel1.Height);

            // A null list compares false here and in the later checks. With no list there is no
            // checkbox or button, the loop runs zero times, and the tree stays empty.
            if (lmDevices?.Count > 1)
            {
                chkAllDevice = new CheckBox();
                chkAllDevice.Location = new Point(20, 5);
                chkAllDevice.Name = "chkAllDevice";
                chkAllDevice.Text = "Select All";
                // Starts checked to match the device nodes, which are also created checked.
                chkAllDevice.Checked = true;
                chkAllDevice.Size = new Size(sc.Panel1.Width - 40, 20);
                chkAllDevice.CheckedChanged += new EventHandler(chkAllDevice_Clicked);
                this.Controls.Add(chkAllDevice);
            }

            advTree = new AdvTree();
            nodeConnector1 = new NodeConnector();
            elementStyle1 = new ElementStyle();
            // 
            // advTree
            // 
            this.advTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree.AllowDrop = true;
            this.advTree.BackColor = this.BackColor;
            this.advTree.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree.Location = new System.Drawing.Point(20, 30);
            this.advTree.Name = "advTree";
            this.advTree.NodesConnector = this.nodeConnector1;
            this.advTree.NodeStyle = this.elementStyle1;
            this.advTree.PathSeparator = ";";
            this.advTree.Size = new System.Drawing.Size(sc.Panel1.Width - 40, sc.Panel1.Height - 80);
            this.advTree.Styles.Add(this.elementStyle1);
            this.advTree.TabIndex = 64;
            this.advTree.Text = "advTree1";
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;

            if (lmDevices?.Count > 1)
            {
                btnUpdate = new ButtonX();
                // The tree starts at y 30 and is Panel1.Height - 80 tall, so a y of tree height +
                // 40 puts the button 10 pixels below it. With a 500-high panel the tree ends at
                // 450 and the button sits at 460.
                btnUpdate.Location = new Point(20, this.advTree.Height + 40);
                btnUpdate.Name = "btnUpdate";
                btnUpdate.Size = new Size(sc.Panel1.Width - 40, 25);
                btnUpdate.TabIndex = 11;
                btnUpdate.Text = "&Update";
                btnUpdate.Click += new EventHandler(btnUpdate_Click);
                this.Controls.Add(btnUpdate);
            }
            
            // A single device gets no check node and uses index 0, so its ID box still maps to
            // getLMDevices()[0].
            if (lmDevices?.Count == 1)
            {
                LMDevice lmDevice = lmDevices[0];
                Node nodeSerialNo = getNode("Serial No.", lmDevice.SerialNumber, 0, true);
                this.advTree.Nodes.Add(nodeSerialNo);

                Node nodPN = getNode("Product No.", lmDevice.ProductCode, 0, true);
                this.advTree.Nodes.Add(nodPN);

                Node nodeVN = getNode("Version No.", lmDevice.VersionNumber, 0, true);
                this.advTree.Nodes.Add(nodeVN);
                 
                Node nodeID = getNode("ID Name", lmDevice.BatchConfiguration.getOperatorName(), 0, false, new EventHandler(txtBoxID_TextChanged));
                this.advTree.Nodes.Add(nodeID);
            }
            else
            {
                for(int iIndex= 0; iIndex < lmDevices?.Count; iIndex++)
                {
                    LMDevice lmDevice = lmDevices[iIndex];

                    // Only these top-level device nodes carry an index in Name, which
                    // chkAllDevice_Clicked and nodeStage_NodeClick parse; the detail rows below
                    // them have none.
                    Node nodeDevice = new Node(lmDevice.SerialNumber);
                    nodeDevice.CheckBoxVisible = true;
                    nodeDevice.Checked = true;
                    nodeDevice.Name = iIndex.ToString();
                    nodeDevice.NodeClick += new EventHandler(nodeStage_NodeClick);
                    this.advTree.Nodes.Add(nodeDevice); //add device node

                    Node nodeSerialNo = getNode("Serial No.", lmDevice.SerialNumber, iIndex, true);
                    nodeDevice.Nodes.Add(nodeSerialNo);

                    Node nodPN = getNode("Product No.", lmDevice.ProductCode, iIndex, true);
                    nodeDevice.Nodes.Add(nodPN);

                    Node nodeVN = getNode("Version No.", lmDevice.VersionNumber, iIndex, true);
                    nodeDevice.Nodes.Add(nodeVN);

                    Node nodeID = getNode("ID Name", lmDevice.BatchConfiguration.getOperatorName(), iIndex , false, new EventHandler(txtBoxID_TextChanged));
                    nodeDevice.Nodes.Add(nodeID);
                }
            }
            this.Controls.Add(advTree);
        }

        /// <summary>
        /// Builds one row of three hosted text boxes: a bold read-only label, a read-only separator
        /// and the value. Only the value box honours readOnly and the handler, and its Name holds
        /// the device index that txtBoxID_TextChanged parses. The node itself has no text;
        /// everything shows through its cells.
        /// </summary>
        private Node getNode(string sType, string sValue, int iIndex, bool readOnly = true, EventHandler eventHandler = null)
        {
            TextBoxX txtBoxType = new TextBoxX();
            txtBoxType.Height = 10;
            txtBoxType.Width = 65;
            txtBoxType.Text = sType;
            txtBoxType.ReadOnly = true;
            txtBoxType.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            txtBoxType.Font = new Font("Arial", 8, FontStyle.Bold);
            Cell cellChk = new Cell();
            cellChk.HostedControl = txtBoxType;

            TextBoxX txtBoxID = new TextBoxX();
            txtBoxID.Height = 10;
            txtBoxID.Width = 10;
            txtBoxID.Text = " : ";
            txtBoxID.ReadOnly = true;
            txtBoxID.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            txtBoxID.Font = new Font("Arial", 8, FontStyle.Bold);
            Cell cellComma = new Cell();
            cellComma.HostedControl = txtBoxID;

            
            TextBoxX txtBoxName = new TextBoxX();
            txtBoxName.Height = 10;
            txtBoxName.Width = 65;
            txtBoxName.Name = iIndex.ToString();
            txtBoxName.Text = sValue;
            txtBoxName.ReadOnly = readOnly;
            txtBoxName.Font = new Font("Arial", 8, FontStyle.Regular);
            if(eventHandler != null)
                txtBoxName.TextChanged += eventHandler;
            Cell cellDrate = new Cell();
            cellDrate.HostedControl = txtBoxName;

            Node node = new Node();
            node.Cells.Add(cellChk);
            node.Cells.Add(cellComma);
            node.Cells.Add(cellDrate);
            return node;
        }

        /// <summary>
        /// Runs on every edit of an ID box. Trailing spaces are dropped before storing, so typing
        /// "AB  " saves "AB", while leading spaces stay. The data table captions are then refreshed
        /// to show the new name.
        /// </summary>
        private void txtBoxID_TextChanged(object obj, EventArgs args)
        {
            TextBoxX txtBox = (TextBoxX)obj;
            int iIndex = int.Parse(txtBox.Name);
            string sValue = txtBox.Text;
            objLittleMasterFileData.getLMDevices()[iIndex].BatchConfiguration.setOperatorName(sValue.TrimEnd(' '));
            lmView.updateCaptionOfDataTables();
        }

        /// <summary>
        /// b is the node's check state as NodeClick sees it, and it becomes the device's Enable
        /// flag.
        /// </summary>
        private void nodeStage_NodeClick(object obj, EventArgs args)
        {
            Node node = (Node)obj;
            int index = int.Parse(node.Name);
            bool b = node.Checked;
            
            // The count is taken before Enable changes, so a count of 1 with the node unchecked
            // and its device still enabled means the last enabled device. In that case the node is
            // re-checked and its flag left as it was.
            if (objLittleMasterFileData.getEnableLMDevices().Count == 1 && !b && objLittleMasterFileData.getLMDevices()[index].Enable)
            {
                MyMessageBox.ShowBox("At least one device selection required for tabular data.", "Device Select", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                node.Checked = true;
            }
            else
            {
                objLittleMasterFileData.getLMDevices()[index].Enable = b;
            }            
        }

        /// <summary>
        /// Unchecking Select All clears every Enable flag without the per-node guard, so zero
        /// enabled devices can reach here. The three calls run in order: build tables for the file,
        /// fill them, then show them.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (objLittleMasterFileData.getEnableLMDevices().Count == 0)
            {
                MyMessageBox.ShowBox("At least one device selection required for tabular data.", "Update Data", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                return;
            }
            lmView.initDataTables(objLittleMasterFileData);
            lmView.loadDataTables();
            lmView.showBatchData(true);
        }

        /// <summary>
        /// Walks the top-level nodes only, which in this mode are the device nodes, and sets each
        /// node's check and its device's Enable flag to the checkbox state.
        /// </summary>
        private void chkAllDevice_Clicked(object sender, EventArgs e)
        {
            foreach (Node node in this.advTree.Nodes)
            {
                node.Checked = chkAllDevice.Checked;
                int index = int.Parse(node.Name);
                objLittleMasterFileData.getLMDevices()[index].Enable = chkAllDevice.Checked;
            }
        }
    }
}
