/*
 * Runs the application's entry point with two screen names and plays the user from a timer that
 * ticks on the UI thread while the entry point's message loop runs. On each tick it fills and
 * confirms the Frm012 dialog, then reads every channel's index, value type and Peq flag on the
 * EqControl form, clicks the second channel's bypass and closes that form. Console output is
 * redirected to a buffer for the whole run and restored afterwards, then compared line by line.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinCtls;
using Xunit;

namespace AppClient.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensEachNamedScreenInTurnAndPrintsWhatHappens()
        {
            string channels = null;
            Exception error = null;
            Timer user = new Timer { Interval = 200 };
            user.Tick += (s, e) =>
            {
                try
                {
                    // The list is copied first because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f is Frm012)
                        {
                            Ui.Get<TextBox>(f, "txt_Pname").Text = "Live1";
                            Ui.Get<Button>(f, "btn_Ok").PerformClick();
                        }
                        else if (f.Text == "EqControl")
                        {
                            var eqs = f.Controls[0].Controls.OfType<EqControl>().ToList();
                            channels = string.Join(",", eqs.Select(eq => eq.IndexText + eq.ValueType + eq.Peq));
                            Ui.Get<MyBaseButton>(eqs[1], "btn_Bp").PerformClick();
                            f.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                    user.Stop();
                    // Closing every form lets the entry point return, so a failing script ends the
                    // test instead of leaving it waiting.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                }
            };
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                user.Start();
                // The entry point takes one string array, and its order names the screens to open
                // in turn.
                typeof(Frm012).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "Frm012", "EqControl" } });
            }
            finally
            {
                user.Stop();
                Console.SetOut(console);
            }

            Assert.Null(error);
            // Each entry joins index text, value type and Peq flag, so the fourth channel is Gain
            // with Peq off.
            Assert.Equal("1GainTrue,2FcTrue,3QTrue,4GainFalse", channels);
            Assert.Equal(new[] { "Frm012 OK Live1", "BypassButtonClick 2 Gain=0 Fc=22000 Q=0.27 Bypass=1" },
                output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
