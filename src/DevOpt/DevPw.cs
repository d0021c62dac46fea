/*
 * Keeps a password as zero-filled bytes and decodes it back to text.
 */
using System;
using System.Text;

namespace DevOpt
{
    /// <summary>
    /// 设备密码
    /// </summary>
    public class DevPw
    {
        /// <summary>
        /// 密码字节，最多8个，不足补0
        /// </summary>
        public byte[] PwChars = new byte[8];

        /// <summary>
        /// 取密码文本：第一个0字节之前的字节，按Encoding.Default解码
        /// </summary>
        public string GetPw()
        {
            int n = Array.IndexOf(PwChars, (byte)0);
            // If no byte is zero, all of them are decoded; 'a','b',0,... gives n = 2 and "ab".
            return Encoding.Default.GetString(PwChars, 0, n < 0 ? PwChars.Length : n);
        }
    }
}
