// Stand-in for the DSP device, which is not rebuilt: it listens on UDP where AppClient's
// settings (src/App.config, DevHost and DevPort) point and prints each frame it receives in hex.
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;

namespace DeviceStub
{
    static class Program
    {
        static void Main()
        {
            IPEndPoint local = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["DevHost"]), Convert.ToInt32(ConfigurationManager.AppSettings["DevPort"]));
            using (UdpClient udp = new UdpClient(local))
            {
                Console.WriteLine("Device stand-in listening on " + local);
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] frame = udp.Receive(ref from);
                    Console.WriteLine(BitConverter.ToString(frame).Replace('-', ' '));
                }
            }
        }
    }
}
