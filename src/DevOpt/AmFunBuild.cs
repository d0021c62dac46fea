/*
 * Builds a password-set frame of the product id, the function code and the raw password bytes, and
 * hands it to the UDP link when asked.
 */
namespace DevOpt
{
    /// <summary>
    /// 设备命令帧的组装
    /// </summary>
    public static class AmFunBuild
    {
        /// <summary>
        /// 设置密码的功能码
        /// </summary>
        public const byte PwSetCode = 0x07;

        /// <summary>
        /// 组装设置密码的命令帧：产品编号、功能码、密码字节；send为true时发往设备
        /// </summary>
        public static void PwSet(byte proId, DevPw pw, bool send, ref byte[] cmd)
        {
            // With the 8-byte PwChars a DevPw starts with, the frame is 10 bytes long, zero fill
            // included.
            cmd = new byte[2 + pw.PwChars.Length];
            cmd[0] = proId;
            cmd[1] = PwSetCode;
            pw.PwChars.CopyTo(cmd, 2);
            if (send) DevLink.Send(cmd);
        }
    }
}
