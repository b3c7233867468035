using System;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace LMView
{
    /// <summary>
    /// Identity of the logger as GetMEIInfo reads it. Battery and temperature limits are in
    /// hundredths, e.g. 300 is 3.00 V and -3000 is -30.00 C.
    /// </summary>
    public struct structDeviceId
    {
        public string ProductCode;
        public string Version;
        public string SerialNumber;
        public int MaxChannel;
        public int MemorySize;
        public int BatteryVoltageHigh;
        public int BatteryVoltageMedium;
        public int BatteryVoltageLow;
        public int TemperatureHigh;
        public int TemperatureLow;
    }

    /// <summary>
    /// Modbus ASCII link to the logger: every request is ':' + hex(address, function, data) + LRC
    /// + CRLF, and a reply whose LRC does not add up is refused with an IOException. The frames
    /// travel over a TCP connection to LOGGER_HOST:LOGGER_PORT of LMView.exe.config (Mono's
    /// SerialPort can't open the pseudo-terminal a serial link would need here). The connection is
    /// opened on the first request and again after closeCommPort; when nothing answers there the
    /// request throws, so callers see "no logger".
    /// </summary>
    public class modbus
    {
        private const byte READ_HOLDING_REGISTERS = 0x03;
        private const byte WRITE_SINGLE_REGISTER = 0x06;
        private const byte DIAGNOSTICS = 0x08;
        private const byte WRITE_MULTIPLE_REGISTERS = 0x10;
        private const byte READ_FILE_RECORD = 0x14;
        private const byte ENCAPSULATED_INTERFACE = 0x2B;
        private const byte READ_DEVICE_IDENTIFICATION = 0x0E;
        private const byte RAMP_TEST = 0x4C;

        // Object ids of the identity reply (0x80 on are the logger's own).
        private const byte ID_PRODUCT_CODE = 0x01;
        private const byte ID_VERSION = 0x02;
        private const byte ID_SERIAL_NUMBER = 0x80;
        private const byte ID_MAX_CHANNEL = 0x81;
        private const byte ID_MEMORY_SIZE = 0x82;
        private const byte ID_BATTERY_HIGH = 0x83;
        private const byte ID_BATTERY_MEDIUM = 0x84;
        private const byte ID_BATTERY_LOW = 0x85;
        private const byte ID_TEMPERATURE_HIGH = 0x86;
        private const byte ID_TEMPERATURE_LOW = 0x87;

        /// <summary>
        /// Where the logger answers; read from LMView.exe.config.
        /// </summary>
        public static string LoggerHost = ConfigurationManager.AppSettings["LOGGER_HOST"] ?? "localhost";
        public static int LoggerPort = Convert.ToInt32(ConfigurationManager.AppSettings["LOGGER_PORT"] ?? "5020");

        private const int READ_TIMEOUT = 3000;

        public structDeviceId deviceId;

        private byte deviceAddress = Convert.ToByte(Constants.MODBUS_DEVICE_ADDRESS, 16);
        private TcpClient client;
        private NetworkStream stream;
        private byte[] inBuffer = new byte[4096];
        private int inCount;
        private readonly object sync = new object();

        /// <summary>
        /// Reads the identity (Read Device Identification, extended objects) into
        /// deviceId.
        /// </summary>
        public void GetMEIInfo(string address)
        {
            deviceAddress = Convert.ToByte(address, 16);
            byte[] reply = request(ENCAPSULATED_INTERFACE, new byte[] { READ_DEVICE_IDENTIFICATION, 0x03, 0x00 });
            // MEI type, id code, conformity, more follows, next object, number of objects.
            if (reply.Length < 6 || reply[0] != READ_DEVICE_IDENTIFICATION)
                throw new IOException("Invalid identity reply");
            structDeviceId id = new structDeviceId();
            int pos = 6;
            for (int i = 0; i < reply[5]; i++)
            {
                byte objectId = reply[pos];
                int length = reply[pos + 1];
                byte[] value = new byte[length];
                Buffer.BlockCopy(reply, pos + 2, value, 0, length);
                pos += 2 + length;
                switch (objectId)
                {
                    case ID_PRODUCT_CODE: id.ProductCode = Encoding.ASCII.GetString(value); break;
                    case ID_VERSION: id.Version = Encoding.ASCII.GetString(value); break;
                    case ID_SERIAL_NUMBER: id.SerialNumber = Encoding.ASCII.GetString(value); break;
                    case ID_MAX_CHANNEL: id.MaxChannel = toInt(value); break;
                    case ID_MEMORY_SIZE: id.MemorySize = toInt(value); break;
                    case ID_BATTERY_HIGH: id.BatteryVoltageHigh = toInt(value); break;
                    case ID_BATTERY_MEDIUM: id.BatteryVoltageMedium = toInt(value); break;
                    case ID_BATTERY_LOW: id.BatteryVoltageLow = toInt(value); break;
                    case ID_TEMPERATURE_HIGH: id.TemperatureHigh = toInt(value); break;
                    case ID_TEMPERATURE_LOW: id.TemperatureLow = toInt(value); break;
                }
            }
            deviceId = id;
        }

        /// <summary>
        /// Returns the count x 2 data bytes as the device holds them (no header).
        /// </summary>
        public byte[] readMultipleRegisters(ushort addr, ushort count)
        {
            byte[] reply = request(READ_HOLDING_REGISTERS, new byte[] { hi(addr), lo(addr), hi(count), lo(count) });
            if (reply.Length < 1 || reply[0] != count * 2 || reply.Length != count * 2 + 1)
                throw new IOException("Invalid register reply");
            byte[] data = new byte[count * 2];
            Buffer.BlockCopy(reply, 1, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Writes the bytes as they are, padded with a zero to whole registers; returns the reply
        /// (address and count written) as hex text.
        /// </summary>
        public string WriteMultipleRegisters(ushort addr, byte[] data)
        {
            int count = (data.Length + 1) / 2;
            byte[] pdu = new byte[5 + count * 2];
            pdu[0] = hi(addr);
            pdu[1] = lo(addr);
            pdu[2] = hi((ushort)count);
            pdu[3] = lo((ushort)count);
            pdu[4] = (byte)(count * 2);
            Buffer.BlockCopy(data, 0, pdu, 5, data.Length);
            byte[] reply = request(WRITE_MULTIPLE_REGISTERS, pdu);
            return HexEncoding.ToString(reply);
        }

        public void WriteSingleRegister(ushort addr, byte[] two)
        {
            request(WRITE_SINGLE_REGISTER, new byte[] { hi(addr), lo(addr), two[0], two[1] });
        }

        /// <summary>
        /// Reads count registers of the device memory from one file; returns the reply after the
        /// function code: data length, record length, reference type, then the data bytes.
        /// </summary>
        public byte[] readFileRecord(ushort file, ushort record, ushort count)
        {
            byte[] reply = request(READ_FILE_RECORD, new byte[] { 7, 6, hi(file), lo(file), hi(record), lo(record), hi(count), lo(count) });
            if (reply.Length != 3 + count * 2)
                throw new IOException("Invalid file record reply");
            return reply;
        }

        public void closeCommPort()
        {
            lock (sync)
            {
                close();
            }
        }

        /// <summary>
        /// Starts the device's ramp test and returns its reply frame as received, e.g. ":604C54".
        /// </summary>
        public string RampTest()
        {
            lock (sync)
            {
                return transact(new byte[] { deviceAddress, RAMP_TEST });
            }
        }

        /// <summary>
        /// Error counters in the order temperature, RH, battery, communication (LRC); the device
        /// keeps them in registers 16 in the order temperature, RH, communication, battery.
        /// </summary>
        public int[] getErrorData()
        {
            byte[] data = readMultipleRegisters(Constants.ERROR_FLAGS_REGISTER_ADDRESS, Constants.ERROR_FLAGS_REGISTER_COUNT);
            return new int[] { BitConverter.ToInt16(data, 0), BitConverter.ToInt16(data, 2), BitConverter.ToInt16(data, 6), BitConverter.ToInt16(data, 4) };
        }

        /// <summary>
        /// Restarts the device (diagnostics, restart communications); true when it echoes the
        /// request.
        /// </summary>
        public bool resetDevice()
        {
            byte[] pdu = { 0x00, 0x01, 0x00, 0x00 };
            byte[] reply = request(DIAGNOSTICS, pdu);
            return HexEncoding.ToString(reply) == HexEncoding.ToString(pdu);
        }

        /// <summary>
        /// Writes a new identity with the SET_MEI frame: product code (6), version (6) and serial
        /// (8), then the battery and temperature limits last read by GetMEIInfo and the RH range.
        /// </summary>
        public void SetMEI(string productCode, string version, string serialNo)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(new byte[] { 0x00, 0x00, 0x00, 0x0C, 0x18 });
            bw.Write(Encoding.ASCII.GetBytes(productCode.PadRight(6).Substring(0, 6)));
            bw.Write(Encoding.ASCII.GetBytes(version.PadRight(6).Substring(0, 6)));
            bw.Write(Encoding.ASCII.GetBytes(serialNo.PadRight(8).Substring(0, 8)));
            bw.Write((short)deviceId.BatteryVoltageLow);
            bw.Write((short)deviceId.BatteryVoltageMedium);
            bw.Write((short)deviceId.BatteryVoltageHigh);
            bw.Write((short)deviceId.TemperatureLow);
            bw.Write((short)deviceId.TemperatureHigh);
            bw.Write((short)0);
            bw.Write((short)10000);
            request((byte)Constants.SET_MEI, ms.ToArray());
        }

        /// <summary>
        /// Sends a frame given as address, function and data bytes. Returns the reply's data as
        /// hex text, empty when the device only echoes the function; an exception reply returns
        /// its code, e.g. "02".
        /// </summary>
        public string UserDefinedFunction(byte[] frame)
        {
            string line;
            lock (sync)
            {
                line = transact(frame);
            }
            byte[] reply = decode(line);
            return HexEncoding.ToString(reply).Substring(4);
        }

        /// <summary>
        /// Sends one request and returns the reply's data after the function code; an exception
        /// reply (function | 0x80) throws.
        /// </summary>
        private byte[] request(byte function, byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 2];
            frame[0] = deviceAddress;
            frame[1] = function;
            Buffer.BlockCopy(pdu, 0, frame, 2, pdu.Length);
            string line;
            lock (sync)
            {
                line = transact(frame);
            }
            byte[] reply = decode(line);
            if (reply[1] == (function | 0x80))
                throw new IOException("Device exception " + (reply.Length > 2 ? reply[2].ToString("X2") : ""));
            if (reply[1] != function)
                throw new IOException("Reply to another function: " + reply[1].ToString("X2"));
            byte[] data = new byte[reply.Length - 2];
            Buffer.BlockCopy(reply, 2, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// ':' + hex(bytes) + hex(LRC) + CRLF, the LRC being the two's complement of the byte sum.
        /// </summary>
        private static string encode(byte[] frame)
        {
            return ":" + HexEncoding.ToString(frame) + lrc(frame, frame.Length).ToString("X2") + "\r\n";
        }

        private static byte lrc(byte[] bytes, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += bytes[i];
            return (byte)(-sum & 0xFF);
        }

        /// <summary>
        /// Checks a reply line (without CRLF) and returns address, function and data, without the
        /// LRC.
        /// </summary>
        private byte[] decode(string line)
        {
            int discarded;
            if (!line.StartsWith(":") || line.Length % 2 != 1 || line.Length < 7)
                throw new IOException("Invalid frame: " + line);
            byte[] bytes = HexEncoding.GetBytes(line.Substring(1), out discarded);
            if (discarded != 0)
                throw new IOException("Invalid frame: " + line);
            if (lrc(bytes, bytes.Length - 1) != bytes[bytes.Length - 1])
                throw new IOException("LRC error in reply: " + line);
            if (bytes[0] != deviceAddress)
                throw new IOException("Reply from another address: " + line);
            byte[] reply = new byte[bytes.Length - 1];
            Buffer.BlockCopy(bytes, 0, reply, 0, reply.Length);
            return reply;
        }

        /// <summary>
        /// Writes one frame and reads one reply line. A failed or timed-out exchange closes the
        /// connection, so the next request starts on a fresh one.
        /// </summary>
        private string transact(byte[] frame)
        {
            try
            {
                if (client == null)
                    open();
                byte[] text = Encoding.ASCII.GetBytes(encode(frame));
                stream.Write(text, 0, text.Length);
                return readLine();
            }
            catch (Exception ex)
            {
                close();
                if (ex is IOException)
                    throw;
                throw new IOException("No logger at " + LoggerHost + ":" + LoggerPort + ": " + ex.Message, ex);
            }
        }

        private void open()
        {
            client = new TcpClient();
            client.NoDelay = true;
            client.Connect(LoggerHost, LoggerPort);
            client.ReceiveTimeout = READ_TIMEOUT;
            stream = client.GetStream();
            inCount = 0;
        }

        private void close()
        {
            if (client != null)
                client.Close();
            client = null;
            stream = null;
            inCount = 0;
        }

        private string readLine()
        {
            while (true)
            {
                int end = Array.IndexOf(inBuffer, (byte)'\n', 0, inCount);
                if (end >= 0)
                {
                    string line = Encoding.ASCII.GetString(inBuffer, 0, end).TrimEnd('\r');
                    Buffer.BlockCopy(inBuffer, end + 1, inBuffer, 0, inCount - end - 1);
                    inCount -= end + 1;
                    return line;
                }
                if (inCount == inBuffer.Length)
                    throw new IOException("Reply too long");
                int n = stream.Read(inBuffer, inCount, inBuffer.Length - inCount);
                if (n <= 0)
                    throw new IOException("Connection closed by the logger");
                inCount += n;
            }
        }

        private static byte hi(ushort value)
        {
            return (byte)(value >> 8);
        }

        private static byte lo(ushort value)
        {
            return (byte)(value & 0xFF);
        }

        private static int toInt(byte[] value)
        {
            if (value.Length == 4)
                return BitConverter.ToInt32(value, 0);
            if (value.Length == 2)
                return BitConverter.ToInt16(value, 0);
            return value.Length == 1 ? value[0] : 0;
        }
    }
}
