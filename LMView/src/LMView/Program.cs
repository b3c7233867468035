using System;
using System.Windows.Forms;

namespace LMView
{
    /// <summary>
    /// Start of the program: opens the main window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LMView());
        }
    }
}
