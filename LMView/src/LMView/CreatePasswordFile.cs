/*
 * Creates the password file 001.bin with a header that records its header size and record and data
 * lengths of 10, at the offsets defined in Constants. It then stores the MD5 hash of a fixed
 * default password just past the header, at PASSWORD_OFFSET. Constructing the class does all of
 * this, and main only constructs it.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace LMView
{
    public class CreatePasswordFile
    {
        public CreatePasswordFile()
        {
            LittleMasterFile file = null;

            try
            {
                file = new LittleMasterFile(Constants.PASSWORD_FILE,
                        "rw");
                file.setLength(Constants.FILE_HEADER_SIZE);

                file.seek(Constants.HEADER_OFFSET);
                file.writeShort(Constants.FILE_HEADER_SIZE);

                file.seek(Constants.RECORD_LENGTH_OFFSET);
                file.writeShort(10);
                file.seek(Constants.DATA_LENGTH_OFFSET);
                file.writeShort(10);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] passwordCode = new byte[16];
                // The hash is 16 bytes, computed over the text's bytes in Encoding.Default. Any
                // error along the way is logged and swallowed, so the constructor does not throw
                // for it.
                passwordCode = md5.ComputeHash(System.Text.Encoding.Default.GetBytes("<DEFAULT_PASSWORD>"));
                file.seek(Constants.PASSWORD_OFFSET);
                file.write(passwordCode);
                // Closed, so that the password can be checked and changed in it.
                file.close();
            }
            catch (FileNotFoundException e)
            {
                Logger.Log(e.Message);
            }
            catch (IOException e)
            {
                Logger.Log(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        public static void main(String[] args)
        {
            new CreatePasswordFile();
        }
    }
}
