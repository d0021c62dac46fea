/*
 * Maps codes to display texts from a code=text file beside the program, which is read on first use
 * and then kept, and shows such a text in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace AppClient
{
    /// <summary>
    /// 语言文本和提示
    /// </summary>
    public static class AppCommon
    {
        /// <summary>
        /// 语言文件，与程序同目录，每行一条“代码=文本”
        /// </summary>
        private const string LangFile = "Language.txt";

        private static Dictionary<string, string> _texts;

        /// <summary>
        /// 取代码对应的文本，首次调用时读入语言文件
        /// </summary>
        public static string GetText(string code)
        {
            if (_texts == null)
            {
                Dictionary<string, string> texts = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LangFile)))
                {
                    int i = line.IndexOf('=');
                    // Splits at the first '=', so a text may itself contain '='. Lines with no '='
                    // or a leading '=' are skipped, and a repeated code keeps its last text.
                    if (i > 0) texts[line.Substring(0, i)] = line.Substring(i + 1);
                }
                // Set only after every line is read, so a failed read leaves _texts null and the
                // next call tries again.
                _texts = texts;
            }
            return _texts[code];
        }

        /// <summary>
        /// 以消息框显示代码对应的提示
        /// </summary>
        public static void ShowTips(string code)
        {
            MessageBox.Show(GetText(code));
        }
    }
}
