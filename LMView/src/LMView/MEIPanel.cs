/*
 * Builds a scrolling panel sized to a split container's left pane and fills it top to bottom with
 * name and value labels about a device. The constructor adds a title, then either a single offline
 * status row or rows read from the device's getters. Each addRow call places its pair at the
 * shared vertical cursor y and moves it down, so rows appear in call order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LMView
{
    /// <summary>
    /// Left-hand panel that shows the identity of the connected logger: serial, product code,
    /// firmware version, sensors, memory and battery. Offline, or without a device, it says so
    /// instead.
    /// </summary>
    public class MEIPanel : Panel
    {
        private Font titleFont = new Font("Arial", 10, FontStyle.Bold);
        private Font nameFont = new Font("Arial", 8, FontStyle.Bold);
        private Font valueFont = new Font("Arial", 8, FontStyle.Regular);
        /// <summary>
        /// Top edge for the next label, shared by the constructor and addRow: it starts at 10, the
        /// title moves it by 30 and each row by 22, so the third row sits at 10 + 30 + 44 = 84.
        /// </summary>
        private int y = 10;

        public MEIPanel(SplitContainer sc, LittleMasterDevice littleMasterDevice, bool offline)
        {
            // The bounds must be set before any row is added, since addRow sizes value labels from
            // this.Width.
            this.SetBounds(0, 0, sc.Panel1.Width, sc.Panel1.Height);
            this.AutoScroll = true;

            Label titleLabel = new Label();
            titleLabel.Font = titleFont;
            titleLabel.Location = new Point(10, y);
            titleLabel.Size = new Size(sc.Panel1.Width - 20, 20);
            titleLabel.Text = "Device";
            this.Controls.Add(titleLabel);
            y += 30;

            // A null device is shown as offline, so none of its getters are called.
            if (offline || littleMasterDevice == null)
            {
                addRow("Status", "Offline");
                return;
            }

            addRow("Status", "Online");
            addRow("Serial No.", littleMasterDevice.getSerialNumber());
            addRow("Product No.", littleMasterDevice.getProductCode());
            addRow("Version No.", littleMasterDevice.getVersion());
            addRow("Sensors", getSensorsText(littleMasterDevice.getSupportedSensors()));
            addRow("Channels", littleMasterDevice.getNumberOfChannels().ToString());
            addRow("Memory", littleMasterDevice.getMaxNumberOfReadings().ToString() + " readings");
            addRow("Battery", littleMasterDevice.getCurrentBatteryVoltage().ToString("0.00") + " V");
        }

        /// <summary>
        /// An unlisted code is shown as its own character, for example 'X' gives "X".
        /// </summary>
        private static string getSensorsText(char supportedSensors)
        {
            switch (supportedSensors)
            {
                case 'T':
                    return "Temperature";
                case 'R':
                    return "Humidity";
                case 'B':
                    return "Temperature, Humidity";
                default:
                    return supportedSensors.ToString();
            }
        }

        /// <summary>
        /// One line: the bold name on the left, its value after it.
        /// </summary>
        private void addRow(string name, string value)
        {
            Label nameLabel = new Label();
            nameLabel.Font = nameFont;
            nameLabel.Location = new Point(10, y);
            nameLabel.Size = new Size(80, 18);
            nameLabel.Text = name;

            Label valueLabel = new Label();
            valueLabel.Font = valueFont;
            valueLabel.Location = new Point(90, y);
            // The value starts at x = 90 and keeps a 10-pixel right margin, but is never narrower
            // than 60; a 120-wide panel gives 60 rather than 20.
            valueLabel.Size = new Size(Math.Max(60, this.Width - 100), 18);
            valueLabel.Text = value;

            this.Controls.Add(nameLabel);
            this.Controls.Add(valueLabel);
            y += 22;
        }
    }
}
