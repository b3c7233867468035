/*
 * Static helpers that give a control the caller already created the shared bold look, a position
 * and a name. Each setter only writes properties, so calling it again simply overwrites them.
 */
using System.Windows.Forms;

namespace LMView
{
    /// <summary>
    /// The look of the test-stage forms: black buttons with white bold text, bold labels and
    /// read-only result boxes.
    /// </summary>
    internal static class StageFormLayout
    {
        internal static System.Drawing.Font boldFont(float size)
        {
            // Each call builds a new Font, so every control gets its own instance at the size
            // asked for.
            return new System.Drawing.Font("Microsoft Sans Serif", size, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }

        internal static void setButton(Button button, string name, string text, int x, int y, int width)
        {
            button.BackColor = System.Drawing.Color.Black;
            button.Font = boldFont(11.25F);
            button.ForeColor = System.Drawing.Color.White;
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            // Height is fixed at 48; only the width varies per button.
            button.Size = new System.Drawing.Size(width, 48);
            button.Text = text;
            button.UseVisualStyleBackColor = false;
        }

        internal static void setLabel(Label label, string name, string text, int x, int y)
        {
            label.AutoSize = true;
            label.Font = boldFont(14.25F);
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Text = text;
        }

        internal static void setResultBox(TextBox textBox, string name, int x, int y)
        {
            // Disabled rather than read-only, so the user can neither edit nor focus the box.
            textBox.Enabled = false;
            textBox.Font = boldFont(14.25F);
            textBox.Location = new System.Drawing.Point(x, y);
            textBox.Name = name;
            textBox.Size = new System.Drawing.Size(166, 29);
        }
    }
}
