/*
 * Checks and replaces a password whose MD5 hash is kept as 16 bytes at offset 1025 of the file
 * 001.bin, opened relative to the working directory. authenticatePassword hashes the UTF-8 bytes
 * of the input and compares them with the stored bytes. updatePassword writes a new hash to the
 * same offset.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace LMView
{
    public class LittleMasterUtils
    {
        /// <summary>
        /// Returns false when the file cannot be opened, after showing and logging the error. A
        /// file too short to hold 16 bytes at the offset also fails the comparison.
        /// </summary>
        public static bool authenticatePassword(string password)
        {
            FileStream input = null;
            BinaryReader br = null;

            try
            {
                input = File.OpenRead("001.bin");
                br = new BinaryReader(input);
            }
            catch (FileNotFoundException fe)
            {
                MyMessageBox.ShowBox(fe.Message, "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                Logger.Log(fe.Message);
            }
            catch (IOException ie)
            {
                MyMessageBox.ShowBox(ie.Message, "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                Logger.Log(ie.StackTrace);
            }

            if (input == null)
                return false;

            byte[] pwd, recvPwd;
            pwd = new byte[16];
            recvPwd = new byte[16];

            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();

                pwd = System.Text.Encoding.UTF8.GetBytes(password);
                pwd = md5.ComputeHash(pwd);

                // The 0 is SeekOrigin.Begin, so the offset is counted from the start of the file.
                input.Seek(1025, 0);
                recvPwd = br.ReadBytes(16);
                
            }
            catch (IOException ie)
            {
                Logger.Log(ie.StackTrace);
            }

            try
            {
                input.Close();
            }
            catch (IOException ie)
            {
                Logger.Log(ie.Message);
            }

            // Both arrays are compared as hyphenated hex strings, so they match only when length
            // and every byte are equal.
            return BitConverter.ToString(pwd, 0).Equals(BitConverter.ToString(recvPwd, 0)) ? true : false;
        }

        /// <summary>
        /// Errors are only logged; the method returns normally either way and gives the caller no
        /// result.
        /// </summary>
        public static void updatePassword(string newPassword)
        {
            LittleMasterFile lmFile = null;
            byte[] pwd;
            
            try
            {
                lmFile = new LittleMasterFile(@"001.bin", "rw");

            }
            catch (FileNotFoundException fe)
            {
                Logger.Log(fe.Message);
            }
            catch (IOException ie)
            {
                Logger.Log(ie.Message);
            }

            pwd = new byte[16];

            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();

                pwd = System.Text.Encoding.UTF8.GetBytes(newPassword);
                pwd = md5.ComputeHash(pwd);

                // This is the same offset authenticatePassword reads, so a later check compares
                // against this hash.
                lmFile.seek(1025);
                lmFile.write(pwd);
            }
            catch (IOException ie)
            {
                Logger.Log(ie.Message);
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
            try
            {
                if (lmFile != null)
                    lmFile.close();
            }
            catch (IOException ie)
            {
                Logger.Log(ie.Message);
            }

        }
    }
}
