/*
 * Sends each frame as one UDP datagram to the host and port read from the application settings,
 * and opens a fresh client for every call.
 */
using System;
using System.Configuration;
using System.Net.Sockets;

namespace DevOpt
{
    /// <summary>
    /// 与设备的连接：UDP发往程序设置中的DevHost和DevPort
    /// </summary>
    public static class DevLink
    {
        /// <summary>
        /// 把命令帧发往设备
        /// </summary>
        public static void Send(byte[] frame)
        {
            using (UdpClient udp = new UdpClient())
            {
                udp.Send(frame, frame.Length, ConfigurationManager.AppSettings["DevHost"], Convert.ToInt32(ConfigurationManager.AppSettings["DevPort"]));
            }
        }
    }
}
