using System;
using System.IO;

namespace com.dalrodor.modbus.util
{
    public class GeneralUtility
    {
        private static readonly object traceLock = new object();

        /// <summary>
        /// Appends one time-stamped line to the named log file in the program's folder. A failure
        /// to write is ignored, so tracing never stops the caller.
        /// </summary>
        public static void TraceService(string logFile, string text)
        {
            try
            {
                lock (traceLock)
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, logFile),
                        DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss:fff") + " " + text + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
