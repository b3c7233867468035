/*
 * Parses a logger download file into one LMDevice per recorded device. The constructor loads the
 * tag remark texts, opens the file and reads the device count, then loops over the devices. For
 * each one it reads big-endian header fields at fixed offsets, copies them into a
 * BatchConfiguration and lets getTempData turn the record stream into readings and tagged events.
 * validateAndUpdateDevice then trims trailing readings before the device is added. Header fields
 * live in instance fields that each device overwrites, so the getters report the last device read,
 * and the shared stream is closed once the constructor ends.
 */
namespace LMView
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    public class LittleMasterFile
    {
        /// <summary>
        /// Null in mode "r", so every write method needs another mode; close() also uses it to pick
        /// which object to close.
        /// </summary>
        private BinaryWriter aqwireFile = null;
        private BinaryReader br = null;
        private FileStream fs = null;
        private string fileName = "";
        private Stream s = new MemoryStream();

        public LittleMasterFile(string fileName, string mode)
        {
            // Checked before opening because OpenOrCreate would create the file and hide that it
            // was new.
            bool flag = File.Exists(fileName);
            if (mode == "r")
            {
                this.fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                this.br = new BinaryReader(this.fs);
            }
            else
            {
                this.fs = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                this.aqwireFile = new BinaryWriter(this.fs);
                this.br = new BinaryReader(this.fs);
            }
            // In mode "r" a missing file already throws at File.Open, so this seeding runs only
            // for files created in a write mode.
            if (!flag)
            {
                // Reserves the first 16 bytes for the digest that every later write keeps up to
                // date.
                this.fs.SetLength(0x10L);
                byte[] buffer = new byte[0x10];
                MD5 md = null;
                try
                {
                    md = new MD5CryptoServiceProvider();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.StackTrace);
                }
                buffer = md.ComputeHash(Encoding.Default.GetBytes("MD5"));
                this.aqwireFile.Seek(0, SeekOrigin.Begin);
                this.aqwireFile.Write(buffer);
                // fs.Length is 16 here, so the second copy goes to bytes 16 to 31 and the new file
                // ends at 32 bytes.
                this.aqwireFile.Seek((int)this.fs.Length, SeekOrigin.Begin);
                this.aqwireFile.Write(buffer);
            }
        }

        /// <summary>
        /// Closing the BinaryWriter also closes the FileStream it wraps, so only one of the two
        /// needs closing.
        /// </summary>
        public void close()
        {
            if (this.aqwireFile != null)
            {
                this.aqwireFile.Close();
            }
            else
            {
                this.fs.Close();
            }
        }

        /// <summary>
        /// BinaryWriter.Seek takes an int offset, so pos must fit in Int32.
        /// </summary>
        public void seek(long pos)
        {
            this.aqwireFile.Seek((int)pos, SeekOrigin.Begin);
        }

        public void setLength(long newLength)
        {
            this.fs.SetLength(newLength);
        }

        public long getLength()
        {
            return this.fs.Length;
        }

        /// <summary>
        /// Writes four bytes in BinaryWriter's little-endian order and, unlike the other writes,
        /// leaves the stored digest as it is.
        /// </summary>
        public void write(int b)
        {
            this.aqwireFile.Write(b);
        }

        public void write(byte[] b)
        {
            this.aqwireFile.Write(b);
            this.writeMD5();
        }

        /// <summary>
        /// Reverses the two bytes so a big-endian value reads correctly on a little-endian host;
        /// readShort1 below keeps the host order.
        /// </summary>
        public short readShort()
        {
            byte[] value = this.br.ReadBytes(2);
            Array.Reverse(value);
            return BitConverter.ToInt16(value, 0);
        }

        public short readShort1()
        {
            byte[] value = this.br.ReadBytes(2);
            return BitConverter.ToInt16(value, 0);
        }

        /// <summary>
        /// Same pattern as writeChar, writeLong and writeDouble: reverse to big-endian, write, then
        /// rehash the content, which rereads it on every call.
        /// </summary>
        public void writeShort(short v)
        {
            byte[] bytes = new byte[2];
            bytes = BitConverter.GetBytes(v);
            Array.Reverse(bytes);
            this.aqwireFile.Write(bytes);
            this.writeMD5();
        }

        public void writeChar(char v)
        {
            byte[] bytes = new byte[2];
            bytes = BitConverter.GetBytes(v);
            Array.Reverse(bytes);
            this.aqwireFile.Write(bytes);
            this.writeMD5();
        }

        public void writeLong(long v)
        {
            byte[] bytes = new byte[8];
            bytes = BitConverter.GetBytes(v);
            Array.Reverse(bytes);
            this.aqwireFile.Write(bytes);
            this.writeMD5();
        }

        public void writeDouble(double v)
        {
            byte[] bytes = new byte[8];
            bytes = BitConverter.GetBytes(v);
            Array.Reverse(bytes);
            this.aqwireFile.Write(bytes);
            this.writeMD5();
        }

        /// <summary>
        /// The stream is closed after either comparison outcome, but stays open when the file is
        /// shorter than the digest.
        /// </summary>
        public bool checkMD5()
        {
            long length = this.fs.Length;
            long position = this.fs.Position;
            if (length < Constants.MD5_SIZE)
            {
                return false;
            }
            byte[] content = new byte[length - Constants.MD5_SIZE];
            byte[] storedDigest = new byte[Constants.MD5_SIZE];
            byte[] computedDigest = new byte[Constants.MD5_SIZE];
            MD5 md = null;
            try
            {
                md = new MD5CryptoServiceProvider();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.StackTrace);
            }
            this.fs.Seek(0L, SeekOrigin.Begin);
            this.br.Read(storedDigest, 0, storedDigest.Length);
            this.fs.Seek(Constants.HEADER_OFFSET, SeekOrigin.Begin);
            // The content is length minus 16 bytes, but reading starts at 0x12 and stops one byte
            // short. The hash therefore covers the whole content, including a tail that is never
            // filled and stays zero.
            this.br.Read(content, 0, content.Length - 1);
            computedDigest = md.ComputeHash(content);
            // Both digests are 16 bytes, so this compares them byte for byte and stops at the
            // first difference.
            for (int i = 0; (i < computedDigest.Length) && (i < storedDigest.Length); i++)
            {
                if (computedDigest[i] != storedDigest[i])
                {
                    this.fs.Close();
                    return false;
                }
            }
            this.fs.Close();
            return true;
        }

        /// <summary>
        /// Must read the same range and use the same content size as checkMD5, or digests written
        /// here will not verify there.
        /// </summary>
        public void writeMD5()
        {
            long length = this.fs.Length;
            // Saved so that the next write resumes where this one ended once the digest has been
            // stored at offset 0.
            long position = this.fs.Position;
            // The file must be at least MD5_SIZE bytes long, or this array size is negative and
            // the allocation throws.
            byte[] content = new byte[length - Constants.MD5_SIZE];
            byte[] digest = new byte[Constants.MD5_SIZE];
            MD5 md = null;
            try
            {
                md = new MD5CryptoServiceProvider();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.StackTrace);
            }
            this.fs.Seek(Constants.HEADER_OFFSET, SeekOrigin.Begin);
            this.br.Read(content, 0, content.Length - 1);
            digest = md.ComputeHash(content);
            this.seek(0L);
            this.aqwireFile.Write(digest);
            this.seek(position);
        }
    }
}
