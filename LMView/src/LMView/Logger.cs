/*
 * Appends one timestamped line per call to a log file beside the executable, and swallows any I/O
 * error so logging never throws.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace LMView
{
    public class Logger
    {
        public static void Log(string strContent)
        {
            string strLogFile = Path.Combine(Application.StartupPath, "LMViewXSE006.bin");

            try
            {
                FileStream fileStream = new FileStream(strLogFile, FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter writer = new StreamWriter(fileStream);
                // OpenOrCreate does not truncate the file, so seeking to the end makes each call
                // append instead of overwriting from the start.
                writer.BaseStream.Seek(0, SeekOrigin.End);
                writer.WriteLine(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss:fff") + " " + strContent);
                writer.Flush();
                writer.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
