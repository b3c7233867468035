// Stand-in for the USB HID library usbGenericHidCommunications, which can't be had here. The
// logger is reached over TCP (see LOGGER_HOST and LOGGER_PORT in the program's config), so "the
// device with this VID and PID is attached" becomes "a TCP connection to the logger succeeds".
using System;
using System.Configuration;
using System.Net.Sockets;

namespace usbGenericHidCommunications
{
    public class usbGenericHidCommunication
    {
        private readonly int vid;
        private readonly int pid;

        public usbGenericHidCommunication(int vid, int pid)
        {
            this.vid = vid;
            this.pid = pid;
        }

        /// <summary>True once findTargetDevice has reached the logger.</summary>
        public bool isDeviceAttached { get; private set; }

        /// <summary>Looks for the logger: opens and closes a TCP connection to it, waiting at most 2 s.</summary>
        public bool findTargetDevice()
        {
            isDeviceAttached = false;
            string host = ConfigurationManager.AppSettings["LOGGER_HOST"];
            int port;
            if (string.IsNullOrEmpty(host) || !int.TryParse(ConfigurationManager.AppSettings["LOGGER_PORT"], out port))
                return false;
            using (TcpClient client = new TcpClient())
            {
                try
                {
                    IAsyncResult ar = client.BeginConnect(host, port, null, null);
                    if (ar.AsyncWaitHandle.WaitOne(2000))
                    {
                        client.EndConnect(ar);
                        isDeviceAttached = true;
                    }
                }
                catch (SocketException)
                {
                }
            }
            return isDeviceAttached;
        }
    }
}
