using System;

namespace com.dalrodor.util
{
    public class ByteUtility
    {
        /// <summary>
        /// Hex digits of the bytes, two per byte, separated by spaces, e.g. {0x4E, 0x01} gives "4E 01".
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", " ");
        }
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// The Description attribute of the enum member, or its name when it has none.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            return LMView.CommonFunctions.GetEnumDescription(value);
        }
    }
}
