using System;
using System.Text;

namespace LMView
{
    /// <summary>
    /// Hex text to bytes and back, as the device's BCD clock stamps and the Modbus ASCII frames
    /// need them: "0023" becomes { 0x00, 0x23 } and back again.
    /// </summary>
    public class HexEncoding
    {
        /// <summary>
        /// Turns hex text into bytes, two digits a byte. Characters that are not hex digits are
        /// skipped, and an odd last digit is dropped; discarded gives the count of both.
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            discarded = 0;
            StringBuilder digits = new StringBuilder(hexString.Length);
            foreach (char c in hexString)
            {
                if (Uri.IsHexDigit(c))
                    digits.Append(c);
                else
                    discarded++;
            }
            if (digits.Length % 2 != 0)
            {
                discarded++;
                digits.Length = digits.Length - 1;
            }

            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Two upper-case hex digits a byte, with no separators.
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }
    }
}
