// Stand-in for the data logger, which can't be had here. It holds what the logger holds (identity,
// clock, registers, batch configuration and the record memory) and answers the Modbus requests
// that LMView's modbus class sends; the memory fills as its clock runs.
using System;
using System.Text;

namespace LoggerSim
{
    /// <summary>
    /// One logger. Register map (16-bit registers, bytes kept in the order written, values
    /// little-endian): 16 error counters, 32 factory calibration, 40 scale/offset, 48 batch
    /// configuration (56 bytes), 176 restore factory settings, 184 stop batch, 200 current
    /// readings, 208 clock. The record memory is read as files of 10000 registers, the first
    /// record at file 0 register 256. Every request goes through Handle, which first brings the
    /// logging up to the clock.
    /// </summary>
    public class LoggerDevice
    {
        public const byte Address = 0x60;

        const int REGISTERS = 256;
        const int ERROR_FLAGS = 16, FACTORY_CALIBRATION = 32, SCALE_AND_OFFSET = 40, BATCH_CONFIGURATION = 48;
        const int RESTORE_FACTORY_SETTINGS = 176, STOP_BATCH = 184, CURRENT_DATA = 200, RTC = 208;
        const int CONFIG_SIZE = 56;
        const int MEMORY_REGISTERS = 34560 * 4;
        const int FIRST_RECORD_REGISTER = 256, REGISTERS_PER_FILE = 10000;
        const string RTC_FORMAT = "ddMMyyHHmmss";

        // Counters at register 16, in register order.
        const int TEMPERATURE_FAILURE = 0, RH_FAILURE = 1, COMMUNICATION_FAILURE = 2, BATTERY_FAILURE = 3;

        readonly object sync = new object();
        readonly byte[] registers = new byte[REGISTERS * 2];
        readonly byte[] memory = new byte[MEMORY_REGISTERS * 2];
        readonly double speed;

        // Identity, as the SET_MEI frame writes it.
        string productCode = "210030", version = "V 5.02", serialNumber = "00000001";
        short batteryLow = 240, batteryMedium = 260, batteryHigh = 300;
        short temperatureLow = -3000, temperatureHigh = 6000, humidityLow = 0, humidityHigh = 10000;

        // Clock: device time clockAt at host time hostAt, running speed times as fast.
        DateTime clockAt, hostAt;
        DateTime batteryFrom;

        // Batch being logged.
        bool logging;
        DateTime start, stop, nextRecord;
        int interval, remaining, memoryEnd;
        double alarmHigh, alarmLow;
        int alarmHighDelay, alarmLowDelay;
        bool fahrenheit;
        DateTime? outOfRangeSince;
        bool alarmOn;
        bool batteryWasLow;

        public LoggerDevice(double speed)
        {
            this.speed = speed;
            setClock(DateTime.Now);
            batteryFrom = clockAt;
            restoreFactorySettings();
        }

        public string ProductCode { get { lock (sync) return productCode; } set { lock (sync) productCode = value; } }
        public string SerialNumber { get { lock (sync) return serialNumber; } }

        /// <summary>The logger's clock.</summary>
        public DateTime Now
        {
            get { lock (sync) return now(); }
        }

        /// <summary>Temperature in C that the sensor reads at the given time of the logger's clock.</summary>
        public double TemperatureAt(DateTime t)
        {
            lock (sync) return temperatureAt(t);
        }

        /// <summary>Humidity in %RH that the sensor reads at the given time of the logger's clock.</summary>
        public double HumidityAt(DateTime t)
        {
            lock (sync) return humidityAt(t);
        }

        /// <summary>A frame that failed its LRC check counts as a communication failure.</summary>
        public void CountCommunicationFailure()
        {
            lock (sync) count(COMMUNICATION_FAILURE);
        }

        /// <summary>
        /// Answers one request (address, function, data, no LRC); returns the reply in the same
        /// form, or null when the request is for another address.
        /// </summary>
        public byte[] Handle(byte[] request)
        {
            if (request.Length < 2 || request[0] != Address)
                return null;
            lock (sync)
            {
                update();
                byte function = request[1];
                byte[] data = new byte[request.Length - 2];
                Buffer.BlockCopy(request, 2, data, 0, data.Length);
                try
                {
                    byte[] reply = answer(function, data);
                    byte[] frame = new byte[reply.Length + 2];
                    frame[0] = Address;
                    frame[1] = function;
                    Buffer.BlockCopy(reply, 0, frame, 2, reply.Length);
                    return frame;
                }
                catch (ModbusException ex)
                {
                    return new byte[] { Address, (byte)(function | 0x80), ex.Code };
                }
            }
        }

        byte[] answer(byte function, byte[] data)
        {
            switch (function)
            {
                case 0x03: // read holding registers
                    {
                        int addr = word(data, 0), count = word(data, 2);
                        if (data.Length != 4 || count < 1 || count > 125) throw new ModbusException(3);
                        if (addr + count > REGISTERS) throw new ModbusException(2);
                        byte[] reply = new byte[1 + count * 2];
                        reply[0] = (byte)(count * 2);
                        refreshRegisters();
                        Buffer.BlockCopy(registers, addr * 2, reply, 1, count * 2);
                        return reply;
                    }
                case 0x06: // write single register
                    {
                        if (data.Length != 4) throw new ModbusException(3);
                        int addr = word(data, 0);
                        if (addr >= REGISTERS) throw new ModbusException(2);
                        write(addr, new byte[] { data[2], data[3] });
                        return data;
                    }
                case 0x10: // write multiple registers
                    {
                        int addr = word(data, 0), count = word(data, 2);
                        if (data.Length < 5 || data[4] != count * 2 || data.Length != 5 + count * 2) throw new ModbusException(3);
                        if (addr + count > REGISTERS) throw new ModbusException(2);
                        byte[] values = new byte[count * 2];
                        Buffer.BlockCopy(data, 5, values, 0, values.Length);
                        write(addr, values);
                        return new byte[] { data[0], data[1], data[2], data[3] };
                    }
                case 0x14: // read file record: memory
                    {
                        if (data.Length != 8 || data[0] != 7 || data[1] != 6) throw new ModbusException(3);
                        int file = word(data, 2), record = word(data, 4), count = word(data, 6);
                        if (record + count > REGISTERS_PER_FILE || count < 1 || count > 120) throw new ModbusException(2);
                        byte[] reply = new byte[3 + count * 2];
                        reply[0] = (byte)(2 + count * 2);
                        reply[1] = (byte)(1 + count * 2);
                        reply[2] = 6;
                        long first = (long)file * REGISTERS_PER_FILE + record - FIRST_RECORD_REGISTER;
                        for (int i = 0; i < count * 2; i++)
                        {
                            long at = first * 2 + i;
                            reply[3 + i] = at >= 0 && at < memory.Length ? memory[at] : (byte)0xFF;
                        }
                        return reply;
                    }
                case 0x2B: // encapsulated interface: read device identification
                    if (data.Length != 3 || data[0] != 0x0E) throw new ModbusException(3);
                    return identity(data[1], data[2]);
                case 0x44: // SET_MEI: laid out as a multiple write, its reply echoes address and count
                    setIdentity(data);
                    return new byte[] { data[0], data[1], data[2], data[3] };
                case 0x4C: // ramp test: the batch's readings become a ramp of even steps
                    if (data.Length != 0) throw new ModbusException(3);
                    rampValue = RAMP_START;
                    return new byte[0];
                case 0x08: // diagnostics
                    if (data.Length != 4) throw new ModbusException(3);
                    if (word(data, 0) == 0x0001) // restart: clears the counters
                        Array.Clear(registers, ERROR_FLAGS * 2, 8);
                    else if (word(data, 0) != 0x0000) // 0 returns the query
                        throw new ModbusException(1);
                    return data;
                default:
                    throw new ModbusException(1);
            }
        }

        // ---- registers -------------------------------------------------------------------

        void write(int addr, byte[] values)
        {
            int end = addr + values.Length / 2;
            if (addr <= RTC && end > RTC)
            {
                byte[] stamp = new byte[8];
                Buffer.BlockCopy(registers, RTC * 2, stamp, 0, 8);
                Buffer.BlockCopy(values, (RTC - addr) * 2, stamp, 0, Math.Min(8, values.Length - (RTC - addr) * 2));
                setTime(parseStamp(stamp, 0));
            }
            if (addr <= STOP_BATCH && end > STOP_BATCH)
                stopBatch();
            if (addr <= RESTORE_FACTORY_SETTINGS && end > RESTORE_FACTORY_SETTINGS)
            {
                restoreFactorySettings();
                return;
            }
            byte[] before = (byte[])registers.Clone();
            Buffer.BlockCopy(values, 0, registers, addr * 2, values.Length);
            if (addr <= BATCH_CONFIGURATION && end > BATCH_CONFIGURATION)
            {
                try
                {
                    startBatch();
                }
                catch (ModbusException)
                {
                    before.CopyTo(registers, 0);
                    throw;
                }
            }
        }

        /// <summary>Writes the live values into the registers a read returns.</summary>
        void refreshRegisters()
        {
            DateTime t = now();
            double temperature = temperatureAt(t);
            putShort(CURRENT_DATA, hundredths(temperature));
            putShort(CURRENT_DATA + 1, hasHumidity() ? hundredths(humidityAt(t)) : (short)0);
            putShort(CURRENT_DATA + 2, hundredths(batteryAt(t)));
            putShort(CURRENT_DATA + 3, hundredths(temperature * 1.8 + 32));
            Buffer.BlockCopy(stamp(t), 0, registers, RTC * 2, 8);
            Buffer.BlockCopy(BitConverter.GetBytes(remaining), 0, registers, BATCH_CONFIGURATION * 2 + 38, 4);
        }

        void restoreFactorySettings()
        {
            Array.Clear(registers, 0, registers.Length);
            putShort(SCALE_AND_OFFSET + 1, 1000); // temperature scale x1000
            putShort(SCALE_AND_OFFSET + 3, 1000); // RH scale x1000
            DateTime t = now();
            byte[] config = new byte[CONFIG_SIZE];
            Encoding.ASCII.GetBytes("Batch     Operator  ").CopyTo(config, 0);
            stamp(t).CopyTo(config, 20);
            stamp(t).CopyTo(config, 28);
            BitConverter.GetBytes((short)60).CopyTo(config, 36);
            BitConverter.GetBytes((short)4000).CopyTo(config, 42);
            config[54] = 85;
            config[55] = 255;
            Buffer.BlockCopy(config, 0, registers, BATCH_CONFIGURATION * 2, CONFIG_SIZE);
            for (int i = 0; i < memory.Length; i++)
                memory[i] = 0xFF;
            memoryEnd = 0;
            logging = false;
            remaining = 0;
        }

        // ---- batch -----------------------------------------------------------------------

        /// <summary>
        /// A new configuration clears the memory; logging starts at its start time.
        /// </summary>
        void startBatch()
        {
            int c = BATCH_CONFIGURATION * 2;
            DateTime newStart = parseStamp(registers, c + 20), newStop = parseStamp(registers, c + 28);
            start = newStart;
            stop = newStop;
            interval = BitConverter.ToInt16(registers, c + 36);
            remaining = BitConverter.ToInt32(registers, c + 38);
            alarmHigh = BitConverter.ToInt16(registers, c + 42) / 100.0;
            alarmLow = BitConverter.ToInt16(registers, c + 44) / 100.0;
            alarmHighDelay = registers[c + 46] * 60 + registers[c + 47];
            alarmLowDelay = registers[c + 48] * 60 + registers[c + 49];
            fahrenheit = registers[c + 50] != 0;
            rampValue = null;
            for (int i = 0; i < memory.Length; i++)
                memory[i] = 0xFF;
            memoryEnd = 0;
            // A start already past begins at the next interval from now.
            nextRecord = start;
            DateTime t = now();
            if (interval > 0 && nextRecord < t)
            {
                long skipped = (long)Math.Ceiling((t - start).TotalSeconds / interval);
                nextRecord = start.AddSeconds(skipped * (double)interval);
                remaining -= (int)Math.Min(skipped, remaining);
            }
            outOfRangeSince = null;
            alarmOn = false;
            logging = interval > 0 && remaining > 0;
        }

        void stopBatch()
        {
            DateTime t = now();
            if (logging && t >= start)
                tag('P', t, temperatureAt(t));
            logging = false;
            remaining = 0;
            stamp(t).CopyTo(registers, BATCH_CONFIGURATION * 2 + 28);
        }

        /// <summary>
        /// Stores every record that falls due up to the clock: one normal record an interval,
        /// alarm set/reset tags as the readings cross the alarm limits for longer than the delays;
        /// the battery counter counts each drop below the low level.
        /// </summary>
        void update()
        {
            DateTime t = now();
            bool low = batteryAt(t) < batteryLow / 100.0;
            if (low && !batteryWasLow)
                count(BATTERY_FAILURE);
            batteryWasLow = low;

            while (logging && nextRecord <= t)
            {
                if (nextRecord > stop || remaining <= 0 || memoryEnd + recordSize() > memory.Length)
                {
                    logging = false;
                    break;
                }
                double value = rampValue ?? temperatureAt(nextRecord);
                if (rampValue.HasValue)
                    rampValue += RAMP_STEP;
                store((byte)'N', nextRecord, reading(value));
                remaining--;
                checkAlarm(nextRecord, value);
                nextRecord = nextRecord.AddSeconds(interval);
            }
        }

        // In the ramp test the sensor is replaced by a ramp: RAMP_START, then RAMP_STEP more a record.
        const double RAMP_START = 20.0, RAMP_STEP = 0.5;
        double? rampValue;

        void checkAlarm(DateTime t, double value)
        {
            if (alarmHigh <= alarmLow)
                return;
            bool high = value > alarmHigh, low = value < alarmLow;
            if (!high && !low)
            {
                outOfRangeSince = null;
                if (alarmOn)
                    tag('R', t, value);
                alarmOn = false;
                return;
            }
            if (outOfRangeSince == null)
                outOfRangeSince = t;
            int delay = high ? alarmHighDelay : alarmLowDelay;
            if (!alarmOn && (t - outOfRangeSince.Value).TotalMinutes >= delay)
            {
                tag('A', t, value);
                alarmOn = true;
            }
        }

        /// <summary>
        /// A clock set while a batch runs is tagged: 'T' with the old time (hh mm), and 'D' when
        /// the date changes too; logging goes on at the next interval after the new time.
        /// </summary>
        void setTime(DateTime t)
        {
            DateTime old = now();
            bool running = logging && old >= start;
            setClock(t);
            if (!running || Math.Abs((t - old).TotalSeconds) < 1)
                return;
            if (t.Date != old.Date)
                tag('D', t, temperatureAt(t));
            byte[] oldTime = bcd(old.ToString("HHmm"));
            if (memoryEnd + recordSize() <= memory.Length)
            {
                store((byte)'T', t, oldTime);
            }
            if (t > start)
            {
                long steps = (long)Math.Ceiling((t - start).TotalSeconds / interval);
                nextRecord = start.AddSeconds(steps * (double)interval);
            }
        }

        void tag(char tagByte, DateTime t, double value)
        {
            if (memoryEnd + recordSize() <= memory.Length)
                store((byte)tagByte, t, reading(value));
        }

        /// <summary>
        /// Record: tag, DD MM YY hh mm in BCD, a 2-byte payload, and for a logger with humidity the
        /// RH x100 after it.
        /// </summary>
        void store(byte tagByte, DateTime t, byte[] payload)
        {
            memory[memoryEnd++] = tagByte;
            byte[] time = bcd(t.ToString("ddMMyyHHmm"));
            time.CopyTo(memory, memoryEnd);
            memoryEnd += time.Length;
            payload.CopyTo(memory, memoryEnd);
            memoryEnd += 2;
            if (hasHumidity())
            {
                BitConverter.GetBytes(hundredths(humidityAt(t))).CopyTo(memory, memoryEnd);
                memoryEnd += 2;
            }
        }

        int recordSize()
        {
            return hasHumidity() ? 10 : 8;
        }

        /// <summary>Temperature x100 in the batch's unit.</summary>
        byte[] reading(double celsius)
        {
            return BitConverter.GetBytes(hundredths(fahrenheit ? celsius * 1.8 + 32 : celsius));
        }

        // ---- sensors ---------------------------------------------------------------------

        /// <summary>
        /// The sensor: a daily and an hourly swing around 22 C plus a little noise that is fixed
        /// for each second, scaled and offset by registers 40.
        /// </summary>
        double temperatureAt(DateTime t)
        {
            double s = (t - new DateTime(2000, 1, 1)).TotalSeconds;
            double raw = 22 + 2.5 * Math.Sin(2 * Math.PI * s / 86400) + 1.5 * Math.Sin(2 * Math.PI * s / 3600) + noise(t, 1) * 0.1;
            double offset = getShort(SCALE_AND_OFFSET) / 100.0, scale = getShort(SCALE_AND_OFFSET + 1) / 1000.0;
            return raw * scale + offset;
        }

        double humidityAt(DateTime t)
        {
            double s = (t - new DateTime(2000, 1, 1)).TotalSeconds;
            double raw = 55 + 10 * Math.Sin(2 * Math.PI * s / 5400) + noise(t, 2) * 0.5;
            // Once a raw count is written to register 33 (as in a humidity chamber), the sensor
            // reads that count as LMView's Calibration turns it into capacitance.
            ushort count = (ushort)getShort(FACTORY_CALIBRATION + 1);
            if (count != 0)
                raw = 7.142857143e+08 / (count * 100.0) - 0.16 * (2500 - getShort(FACTORY_CALIBRATION));
            double offset = getShort(SCALE_AND_OFFSET + 2) / 100.0, scale = getShort(SCALE_AND_OFFSET + 3) / 1000.0;
            return Math.Max(0, Math.Min(100, raw * scale + offset));
        }

        /// <summary>Starts a little under the high level and loses 0.01 V every 20 days.</summary>
        double batteryAt(DateTime t)
        {
            double days = Math.Max(0, (t - batteryFrom).TotalDays);
            return Math.Max(0, batteryHigh / 100.0 - 0.02 - days * 0.0005);
        }

        static double noise(DateTime t, int channel)
        {
            long second = t.Ticks / TimeSpan.TicksPerSecond;
            unchecked
            {
                ulong h = (ulong)second * 0x9E3779B97F4A7C15UL + (ulong)channel;
                h ^= h >> 29;
                h *= 0xBF58476D1CE4E5B9UL;
                h ^= h >> 32;
                return (h % 2001) / 1000.0 - 1.0;
            }
        }

        bool hasHumidity()
        {
            return productCode.Length > 2 && productCode[2] == '1';
        }

        // ---- identity --------------------------------------------------------------------

        /// <summary>
        /// Objects: 01 product code, 02 version, 80 serial number, 81 channels, 82 memory size
        /// (readings), 83-85 battery high/medium/low, 86-87 temperature high/low (x100).
        /// id code 4 asks for the one object given, the others for all of them from it on.
        /// </summary>
        byte[] identity(byte idCode, byte objectId)
        {
            object[] objects =
            {
                (byte)0x01, Encoding.ASCII.GetBytes(productCode),
                (byte)0x02, Encoding.ASCII.GetBytes(version),
                (byte)0x80, Encoding.ASCII.GetBytes(serialNumber),
                (byte)0x81, BitConverter.GetBytes((short)(hasHumidity() ? 2 : 1)),
                (byte)0x82, BitConverter.GetBytes(MEMORY_REGISTERS / 4),
                (byte)0x83, BitConverter.GetBytes(batteryHigh),
                (byte)0x84, BitConverter.GetBytes(batteryMedium),
                (byte)0x85, BitConverter.GetBytes(batteryLow),
                (byte)0x86, BitConverter.GetBytes(temperatureHigh),
                (byte)0x87, BitConverter.GetBytes(temperatureLow),
            };
            var reply = new System.IO.MemoryStream();
            reply.Write(new byte[] { 0x0E, idCode, 0x83, 0x00, 0x00, 0x00 }, 0, 6);
            int n = 0;
            for (int i = 0; i < objects.Length; i += 2)
            {
                byte id = (byte)objects[i];
                byte[] value = (byte[])objects[i + 1];
                if (idCode == 4 ? id != objectId : id < objectId)
                    continue;
                reply.WriteByte(id);
                reply.WriteByte((byte)value.Length);
                reply.Write(value, 0, value.Length);
                n++;
            }
            if (n == 0)
                throw new ModbusException(2);
            byte[] bytes = reply.ToArray();
            bytes[5] = (byte)n;
            return bytes;
        }

        /// <summary>
        /// SET_MEI data: 00 00 00 0C 18, product code (6), version (6), serial (8), then int16
        /// battery low/medium/high, temperature low/high and RH low/high (x100).
        /// </summary>
        void setIdentity(byte[] data)
        {
            if (data.Length != 5 + 20 + 14)
                throw new ModbusException(3);
            productCode = Encoding.ASCII.GetString(data, 5, 6);
            version = Encoding.ASCII.GetString(data, 11, 6);
            serialNumber = Encoding.ASCII.GetString(data, 17, 8);
            batteryLow = BitConverter.ToInt16(data, 25);
            batteryMedium = BitConverter.ToInt16(data, 27);
            batteryHigh = BitConverter.ToInt16(data, 29);
            temperatureLow = BitConverter.ToInt16(data, 31);
            temperatureHigh = BitConverter.ToInt16(data, 33);
            humidityLow = BitConverter.ToInt16(data, 35);
            humidityHigh = BitConverter.ToInt16(data, 37);
        }

        // ---- helpers ---------------------------------------------------------------------

        DateTime now()
        {
            return clockAt.AddTicks((long)((DateTime.Now - hostAt).Ticks * speed));
        }

        void setClock(DateTime t)
        {
            clockAt = t;
            hostAt = DateTime.Now;
        }

        void count(int counter)
        {
            int at = ERROR_FLAGS + counter;
            putShort(at, (short)(getShort(at) + 1));
        }

        /// <summary>Clock stamp: 00 DD MM YY hh mm ss 0w (BCD, w = day of week).</summary>
        static byte[] stamp(DateTime t)
        {
            return bcd("00" + t.ToString(RTC_FORMAT) + ((int)t.DayOfWeek).ToString("00"));
        }

        static DateTime parseStamp(byte[] bytes, int at)
        {
            StringBuilder hex = new StringBuilder();
            for (int i = 1; i < 7; i++)
                hex.Append(bytes[at + i].ToString("X2"));
            DateTime t;
            if (!DateTime.TryParseExact(hex.ToString(), RTC_FORMAT, null, System.Globalization.DateTimeStyles.None, out t))
                throw new ModbusException(3);
            return t;
        }

        static byte[] bcd(string digits)
        {
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
            return bytes;
        }

        static short hundredths(double value)
        {
            return (short)Math.Round(value * 100);
        }

        static int word(byte[] data, int at)
        {
            return data.Length >= at + 2 ? (data[at] << 8) | data[at + 1] : -1;
        }

        short getShort(int register)
        {
            return BitConverter.ToInt16(registers, register * 2);
        }

        void putShort(int register, short value)
        {
            BitConverter.GetBytes(value).CopyTo(registers, register * 2);
        }
    }

    /// <summary>A Modbus exception reply with its code (1 function, 2 address, 3 value).</summary>
    public class ModbusException : Exception
    {
        public readonly byte Code;

        public ModbusException(byte code) : base("Modbus exception " + code)
        {
            Code = code;
        }
    }
}
