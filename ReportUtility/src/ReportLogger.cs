/*
 * Appends timestamped lines to ReportUtility.log in the folder set through LoggerPath and keeps
 * one older backup as ReportUtility0.bin. The settings are static, so all callers in the process
 * share one log. A lock serializes rollover and writing between its threads.
 */
using System;
using System.IO;

namespace com.dalrodor.reportutil {
   public class ReportLogger {

      public static string LoggerPath {
         get { return loggerPath; }
         set { loggerPath = value; }
      }

      public static int LoggerSizeInMB {
         get { return loggerSizeInMB; }
         set { loggerSizeInMB = value; }
      }

      public static void Write(string strContent) {
         System.Int64 kilobyte = 1024;
         // The rollover limit is fixed at 1024 * 1024 * 100 = 104,857,600 bytes.
         System.Int64 maxFileSize = kilobyte * 1024;
         maxFileSize *= 100;

         if (loggerPath.Length == 0 && loggerSizeInMB == 0)
            return;

         String strFilePath = loggerPath + Path.DirectorySeparatorChar + "ReportUtility.log";
         String strFilePath1 = loggerPath + Path.DirectorySeparatorChar + "ReportUtility0.bin";

         FileStream fileStream;
         StreamWriter streamWriter = null;
         try {
            lock (locker) {
               // When the log passes the limit it becomes the single backup file, replacing any
               // older backup, and a new log is started.
               if (File.Exists(strFilePath)) {
                  FileInfo fileInfo = new FileInfo(strFilePath);
                  if (fileInfo.Length > maxFileSize) {
                     if (File.Exists(strFilePath1))
                        File.Delete(strFilePath1);
                     fileInfo.MoveTo(strFilePath1);
                  }
               }
               fileStream = new FileStream(strFilePath, FileMode.OpenOrCreate, FileAccess.Write);
               streamWriter = new StreamWriter(fileStream);
               // OpenOrCreate starts at offset 0, so seeking to the end makes the write append
               // instead of overwriting earlier lines.
               streamWriter.BaseStream.Seek(0, SeekOrigin.End);
               streamWriter.WriteLine(System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ", " + strContent);
            }
         } catch (Exception) {
         } finally {
            // The empty catch swallows any failure, and that line is lost silently. Closing the
            // writer also closes fileStream.
            if (streamWriter != null) {
               streamWriter.Flush();
               streamWriter.Close();
            }
         }
      }

      private static String loggerPath = "";
      private static int loggerSizeInMB = 100;
      private static Object locker = new Object();
   }
}
