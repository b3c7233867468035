/*
 * Holds a dialog result code together with the text that was entered.
 */
namespace LMView
{
    public class InputBoxResult
    {
        public System.Windows.Forms.DialogResult ReturnCode;
        public string Text;
    }
}
