/*
 * Opens each screen named on the command line in turn. Modal dialogs print their DialogResult to
 * the console, and the EQ screen runs a four-channel window that logs every event with that
 * channel's values. With no arguments only the EQ window opens. An unknown name goes to standard
 * error, and the loop moves on to the next name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppClient
{
    /// <summary>
    /// 程序入口：按参数依次打开Frm007、Frm007a、Frm012或EqControl，无参数时打开EqControl
    /// </summary>
    static class Program
    {
        /// <summary>
        /// WinForms needs a single-threaded apartment for its dialogs, clipboard and drag-and-drop.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Each name is handled only after the previous screen has closed, because ShowDialog
            // and Application.Run both block until their window closes.
            foreach (string name in args.Length == 0 ? new[] { "EqControl" } : args)
            {
                switch (name)
                {
                    case "Frm007": Console.WriteLine(name + " " + new Frm007().ShowDialog()); break;
                    case "Frm007a": Console.WriteLine(name + " " + new Frm007a().ShowDialog()); break;
                    case "Frm012":
                        {
                            Frm012 f = new Frm012();
                            // Operands are evaluated left to right, so PstName is read only after
                            // ShowDialog has returned and shows the value left by the dialog.
                            Console.WriteLine(name + " " + f.ShowDialog() + " " + f.PstName);
                            break;
                        }
                    case "EqControl": Application.Run(EqWindow()); break;
                    default: Console.Error.WriteLine("Unknown screen: " + name); break;
                }
            }
        }

        /// <summary>
        /// 四个通道的窗口：1至3的ValueType为Gain、Fc、Q，4为图示均衡（Peq为false）
        /// </summary>
        private static Form EqWindow()
        {
            Form window = new Form();
            window.Text = "EqControl";
            window.BackColor = Color.FromArgb(0, 16, 31);
            // Four columns of 35 pixels give a client area of 140 by 174.
            window.ClientSize = new Size(4 * 35, 174);
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.ColumnCount = 4;
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            window.Controls.Add(panel);
            ValueType[] types = { ValueType.Gain, ValueType.Fc, ValueType.Q, ValueType.Gain };
            for (int i = 0; i < 4; i++)
            {
                EqControl eq = new EqControl();
                eq.IndexText = (i + 1).ToString();
                eq.ValueType = types[i];
                // Only the first three channels get Peq true; the fourth, also typed Gain, is the
                // graphic-EQ channel.
                eq.Peq = i < 3;
                eq.Dock = DockStyle.Fill;
                eq.Margin = Padding.Empty;
                // eq is declared inside the loop body, so each handler captures its own channel
                // rather than the last one created.
                eq.ValueChanged += (s, e) => Print("ValueChanged", eq, "");
                eq.BypassButtonClick += (s, e) => Print("BypassButtonClick", eq, "");
                eq.PredLrKeyed += (s, e) => Print("PredLrKeyed", eq, " " + e.ValueType + " " + e.Step);
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
                panel.Controls.Add(eq, i, 0);
            }
            return window;
        }

        /// <summary>
        /// 打印事件名、通道的IndexText和它的Gain、Fc、Q、Bypass
        /// </summary>
        private static void Print(string evt, EqControl eq, string extra)
        {
            Console.WriteLine(evt + " " + eq.IndexText + " Gain=" + eq.Gain + " Fc=" + eq.Fc + " Q=" + eq.Q + " Bypass=" + eq.Bypass + extra);
        }
    }
}
