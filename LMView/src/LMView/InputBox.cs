/*
 * Builds a fixed-size modal dialog in code with a prompt, a text box and OK and Cancel buttons,
 * blocks until it closes, and returns the button pressed with whatever text the box then held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LMView
{
    /// <summary>
    /// A small modal box that asks for one line of text.
    /// </summary>
    public class InputBox
    {
        /// <summary>
        /// Shows the prompt with the default text preselected, and returns the button pressed
        /// (OK or Cancel) with the text as it was then.
        /// </summary>
        public static InputBoxResult Show(string prompt, string title, string defaultText)
        {
            // The using block disposes the form and its controls once Show returns, so the text is
            // copied into the result before leaving it.
            using (Form form = new Form())
            {
                Label label = new Label();
                TextBox textBox = new TextBox();
                Button buttonOK = new Button();
                Button buttonCancel = new Button();

                label.Text = prompt;
                label.Location = new Point(10, 12);
                label.AutoSize = true;
                textBox.Text = defaultText;
                textBox.Location = new Point(10, 35);
                textBox.Size = new Size(275, 20);
                buttonOK.Text = "OK";
                // Giving each button a DialogResult makes a click close the dialog and set
                // ShowDialog's return value without any click handler.
                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.Location = new Point(129, 68);
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.Location = new Point(210, 68);

                form.Text = title;
                form.ClientSize = new Size(295, 100);
                form.Controls.AddRange(new Control[] { label, textBox, buttonOK, buttonCancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                // Enter presses OK and Escape presses Cancel.
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;
                // Selecting the default text lets the first keystroke replace it.
                textBox.SelectAll();

                InputBoxResult result = new InputBoxResult();
                result.ReturnCode = form.ShowDialog();
                // The text is read even after Cancel, so callers must check ReturnCode before
                // using it.
                result.Text = textBox.Text;
                return result;
            }
        }
    }
}
