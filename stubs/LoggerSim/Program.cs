// Stand-in for the data logger, which can't be had here: a console program that listens on
// localhost at the port LMView.exe.config names and speaks Modbus ASCII as device 60.
//
//   mono LoggerSim.exe [PORT | CONFIG-FILE] [--speed N] [--product CODE] [--verbose]
//
// PORT, or LOGGER_PORT from CONFIG-FILE (default: LMView.exe.config in the current folder, else
// LMView/App.config); --speed runs the logger's clock N times as fast; --product starts it
// with another product code (e.g. 211030, temperature and humidity).
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace LoggerSim
{
    /// <summary>
    /// Serves one LoggerDevice over TCP: each line ':' + hex + LRC + CRLF is a request; a frame
    /// with a wrong LRC is counted and not answered, as a serial device would.
    /// </summary>
    public class Server
    {
        readonly LoggerDevice device;
        readonly TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();
        public bool Verbose;

        public Server(LoggerDevice device, int port)
        {
            this.device = device;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public LoggerDevice Device { get { return device; } }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>Connections open now.</summary>
        public int Clients { get { lock (clients) return clients.Count; } }

        public void Start()
        {
            listener.Start();
            Thread accept = new Thread(acceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient c in clients)
                    c.Close();
                clients.Clear();
            }
        }

        void acceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    client.NoDelay = true;
                    lock (clients)
                        clients.Add(client);
                    Thread t = new Thread(() => serve(client));
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        void serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    byte[] request = decode(line.Trim());
                    if (request == null)
                    {
                        device.CountCommunicationFailure();
                        log("refused " + line);
                        continue;
                    }
                    byte[] reply = device.Handle(request);
                    if (reply == null)
                        continue;
                    string text = Encode(reply);
                    log("<- " + line.Trim() + "   -> " + text.Trim());
                    byte[] bytes = Encoding.ASCII.GetBytes(text);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Close();
                lock (clients)
                    clients.Remove(client);
            }
        }

        void log(string text)
        {
            if (Verbose)
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }

        /// <summary>':' + hex(frame) + LRC + CRLF.</summary>
        public static string Encode(byte[] frame)
        {
            StringBuilder text = new StringBuilder(":");
            int sum = 0;
            foreach (byte b in frame)
            {
                text.Append(b.ToString("X2"));
                sum += b;
            }
            text.Append(((byte)(-sum & 0xFF)).ToString("X2"));
            return text.Append("\r\n").ToString();
        }

        /// <summary>The frame's bytes without the LRC, or null when the frame or its LRC is bad.</summary>
        static byte[] decode(string line)
        {
            if (line.Length < 7 || line[0] != ':' || line.Length % 2 != 1)
                return null;
            byte[] bytes = new byte[(line.Length - 1) / 2];
            int sum = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                int value;
                if (!int.TryParse(line.Substring(1 + i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
                    return null;
                bytes[i] = (byte)value;
                sum += value;
            }
            if ((sum & 0xFF) != 0)
                return null;
            byte[] frame = new byte[bytes.Length - 1];
            Buffer.BlockCopy(bytes, 0, frame, 0, frame.Length);
            return frame;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = -1;
            double speed = 1;
            string product = null;
            bool verbose = false;
            string config = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--speed" && i + 1 < args.Length)
                    speed = double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture);
                else if (args[i] == "--product" && i + 1 < args.Length)
                    product = args[++i];
                else if (args[i] == "--verbose")
                    verbose = true;
                else if (args[i].All(char.IsDigit))
                    port = int.Parse(args[i]);
                else
                    config = args[i];
            }
            if (port < 0)
            {
                if (config == null)
                    config = File.Exists("LMView.exe.config") ? "LMView.exe.config" : Path.Combine("LMView", "App.config");
                port = portFromConfig(config);
                if (port < 0)
                {
                    Console.Error.WriteLine("LoggerSim: no LOGGER_PORT in " + config);
                    Console.Error.WriteLine("usage: LoggerSim.exe [PORT | CONFIG-FILE] [--speed N] [--product CODE] [--verbose]");
                    return 2;
                }
            }

            LoggerDevice device = new LoggerDevice(speed);
            if (product != null)
                device.ProductCode = product;
            Server server = new Server(device, port);
            server.Verbose = verbose;
            server.Start();
            Console.WriteLine("LoggerSim: stand-in logger 60 (product " + device.ProductCode + ", serial " + device.SerialNumber +
                ") on 127.0.0.1:" + server.Port + ", clock x" + speed + ". Ctrl+C stops it.");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static int portFromConfig(string file)
        {
            if (!File.Exists(file))
                return -1;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement add = (XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='LOGGER_PORT']");
            int port;
            return add != null && int.TryParse(add.GetAttribute("value"), out port) ? port : -1;
        }
    }
}
