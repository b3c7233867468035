// Stand-in for DevComponents DotNetBar, which can't be had here. Each type is a thin subclass of
// the Windows Forms control it stands for, with only the members that the project's files use;
// the style settings are kept and have no look of their own.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eStyle { Office2007Blue }
    public enum eDotNetBarStyle { StyleManagerControlled }
    public enum eBorderType { None, SingleLine }
    public enum eCornerType { Square }
    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }

    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) { if (container != null) container.Add(this); }
        public eStyle ManagerStyle { get; set; }
    }

    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    public class ElementStyle : Component
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public string Name { get; set; }
        public Color TextColor { get; set; }
    }

    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
    }

    public class GroupPanel : GroupBox
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    public class ButtonX : Button { }

    public class LabelX : Label { }

    /// <summary>A tab control whose pages are TabControlPanels, each named by its TabItem.</summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        public List<TabItem> Tabs { get; } = new List<TabItem>();
    }

    public class TabControlPanel : TabPage
    {
        private TabItem tabItem;
        public TabItem TabItem
        {
            get { return tabItem; }
            set { tabItem = value; if (value != null) Text = value.Text; }
        }
    }

    public class TabItem : Component
    {
        private string text;
        public TabItem() { }
        public TabItem(IContainer container) { if (container != null) container.Add(this); }
        public Control AttachedControl { get; set; }
        public string Name { get; set; }
        public string Text
        {
            get { return text; }
            set { text = value; if (AttachedControl != null) AttachedControl.Text = value; }
        }
    }

    /// <summary>A bubble bar tab: a named group of buttons.</summary>
    public class BubbleBarTab : Component
    {
        public BubbleBarTab(IContainer container) { if (container != null) container.Add(this); }
        public List<BubbleButton> Buttons { get; } = new List<BubbleButton>();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class BubbleButton : Component
    {
        public Image Image { get; set; }
        public string Name { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox { }

    public class CheckBoxX : CheckBox { }

    public class ComboBoxEx : ComboBox { }

    public class DataGridViewX : DataGridView { }
}

namespace DevComponents.DotNetBar.Validator
{
    public class Highlighter : Component
    {
        public Highlighter() { }
        public Highlighter(IContainer container) { if (container != null) container.Add(this); }
    }
}

namespace DevComponents.AdvTree
{
    public class NodeConnector : Component
    {
        public Color LineColor { get; set; }
    }

    public class Cell
    {
        public Control HostedControl { get; set; }
    }

    /// <summary>A row of the tree: an optional check box, then its cells' hosted controls.</summary>
    public class Node
    {
        public Node() { }
        public Node(string text) { Text = text; }
        public string Text { get; set; }
        public string Name { get; set; }
        public List<Cell> Cells { get; } = new List<Cell>();
        /// <summary>
        /// The DotNetBar AdvTree shows nodes added to any node's Nodes, but in this stub the tree
        /// is laid out only when a node is added to the tree's own Nodes. Children must therefore
        /// be in place before their top-level node is added.
        /// </summary>
        public List<Node> Nodes { get; } = new List<Node>();
        public bool CheckBoxVisible { get; set; }
        internal CheckBox checkBox;
        private bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; if (checkBox != null) checkBox.Checked = value; }
        }
        public event EventHandler NodeClick;
        internal void OnNodeClick() { NodeClick?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>
    /// A scrolling panel that lays out its nodes one row each, children indented under their
    /// parent.
    /// </summary>
    public class AdvTree : Panel
    {
        public class NodeCollection : List<Node>
        {
            internal AdvTree owner;
            public new void Add(Node node) { base.Add(node); owner.layoutNodes(); }
        }

        public AdvTree()
        {
            AutoScroll = true;
            Nodes = new NodeCollection { owner = this };
        }

        public NodeCollection Nodes { get; }
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public NodeConnector NodesConnector { get; set; }
        public DevComponents.DotNetBar.ElementStyle NodeStyle { get; set; }
        public List<DevComponents.DotNetBar.ElementStyle> Styles { get; } = new List<DevComponents.DotNetBar.ElementStyle>();
        public string PathSeparator { get; set; }

        private void layoutNodes()
        {
            Controls.Clear();
            int y = 2;
            foreach (Node node in Nodes)
                y = layoutNode(node, 2, y);
        }

        private int layoutNode(Node node, int x, int y)
        {
            int cx = x;
            if (node.CheckBoxVisible || node.Cells.Count == 0)
            {
                Control head;
                if (node.CheckBoxVisible)
                {
                    CheckBox chk = node.checkBox ?? new CheckBox();
                    if (node.checkBox == null)
                    {
                        node.checkBox = chk;
                        chk.Checked = node.Checked;
                        chk.CheckedChanged += (s, e) => { if (node.Checked != chk.Checked) { node.Checked = chk.Checked; node.OnNodeClick(); } };
                    }
                    chk.Text = node.Text;
                    head = chk;
                }
                else
                    head = new Label { Text = node.Text };
                head.Location = new Point(cx, y);
                head.Size = new Size(Math.Max(60, Width - cx - 25), 20);
                Controls.Add(head);
                y += 22;
            }
            foreach (Cell cell in node.Cells)
            {
                if (cell.HostedControl == null) continue;
                cell.HostedControl.Location = new Point(cx, y);
                Controls.Add(cell.HostedControl);
                cx += cell.HostedControl.Width + 2;
            }
            if (node.Cells.Count > 0)
                y += 22;
            foreach (Node child in node.Nodes)
                y = layoutNode(child, x + 16, y);
            return y;
        }
    }
}
