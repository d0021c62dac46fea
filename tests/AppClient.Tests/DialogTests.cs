/*
 * Drives the password, password-change and preset-name dialogs through their text boxes and
 * buttons. The tests check the DialogResult, the lbl_Mess texts, the shared CSysMess state and the
 * UDP frame sent. CSysMess is static, so each test first resets it to an empty password and no
 * admin right, keeping earlier tests from leaking state. The language test compares each dialog's
 * title and captions with the code=text file.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DevOpt;
using Xunit;

namespace AppClient.Tests
{
    public class DialogTests
    {
        public DialogTests()
        {
            SetDevicePassword("");
            CSysMess.PresetAdmin = false;
        }

        private static void SetDevicePassword(string pw)
        {
            // Clearing first leaves zero fill behind a shorter password, the layout GetPw reads;
            // "ab" becomes 'a','b' and six zeros. A password longer than eight bytes makes CopyTo
            // throw.
            Array.Clear(CSysMess.Dm.DevPw.PwChars, 0, CSysMess.Dm.DevPw.PwChars.Length);
            Encoding.Default.GetBytes(pw).CopyTo(CSysMess.Dm.DevPw.PwChars, 0);
        }

        private static void Type(Form f, string box, string text)
        {
            Ui.Get<TextBox>(f, box).Text = text;
        }

        private static void Click(Form f, string button)
        {
            Ui.Get<Button>(f, button).PerformClick();
        }

        private static DialogResult EnterPassword(string typed)
        {
            Frm007 f = new Frm007();
            return Ui.Show(f, () =>
            {
                Type(f, "txt_pw", typed);
                Click(f, "btn_Ok");
                // If the dialog is still visible after OK, Exit is clicked so it closes either
                // way. Callers expect Cancel for a rejected password and OK for the accepted one.
                if (f.Visible) Click(f, "btn_Exit");
            });
        }

        [Fact]
        public void EnterPassword_OnlyTheDevicePasswordReturnsOk()
        {
            SetDevicePassword("ab12");
            string message = null;
            Frm007 f = new Frm007();
            DialogResult result = Ui.Show(f, () =>
            {
                // Differs from the stored ab12 only in letter case, so the test requires a
                // case-sensitive comparison and the C0077 text before the exact entry succeeds.
                Type(f, "txt_pw", "AB12");
                Click(f, "btn_Ok");
                message = Ui.Get<Label>(f, "lbl_Mess").Text;
                Type(f, "txt_pw", "ab12");
                Click(f, "btn_Ok");
            });

            Assert.Equal(AppCommon.GetText("C0077"), message);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void EnterPassword_ExitReturnsCancel()
        {
            Frm007 f = new Frm007();
            Assert.Equal(DialogResult.Cancel, Ui.Show(f, () => Click(f, "btn_Exit")));
        }

        [Fact]
        public void ChangePassword_StoresZeroFilledSendsFrameAndUnlocksFrm007()
        {
            SetDevicePassword("12345678");
            var device = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["DevHost"]), Convert.ToInt32(ConfigurationManager.AppSettings["DevPort"]));
            // The device endpoint is bound before the dialog opens, so the frame sent on OK is
            // queued for the Receive below.
            using (UdpClient listener = new UdpClient(device))
            {
                // A 5000 ms timeout makes Receive throw a SocketException instead of hanging if no
                // frame arrives.
                listener.Client.ReceiveTimeout = 5000;
                Frm007a f = new Frm007a();
                DialogResult result = Ui.Show(f, () =>
                {
                    Type(f, "txt_Pw_Old", "12345678");
                    Type(f, "txt_Pw", "ab");
                    Type(f, "txt_Again", "ab");
                    Click(f, "btn_Ok");
                });
                IPEndPoint from = null;
                byte[] frame = listener.Receive(ref from);

                // The new password "ab" must be stored as two bytes and six zeros. The frame must
                // carry those same eight bytes after ProId and PwSetCode, 10 bytes in all.
                byte[] stored = { (byte)'a', (byte)'b', 0, 0, 0, 0, 0, 0 };
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(stored, CSysMess.Dm.DevPw.PwChars);
                Assert.True(CSysMess.PresetAdmin);
                Assert.Equal(new byte[] { CSysMess.Dm.DevInfo.ProId, AmFunBuild.PwSetCode }.Concat(stored), frame);
            }
            // After the change, the old password must be rejected and the new one accepted, which
            // proves the dialogs share CSysMess state.
            Assert.Equal(DialogResult.Cancel, EnterPassword("12345678"));
            Assert.Equal(DialogResult.OK, EnterPassword("ab"));
        }

        [Fact]
        public void ChangePassword_WrongOldOrDifferingNewKeepsTheDialogOpen()
        {
            SetDevicePassword("old");
            string wrongOld = null, differing = null;
            Frm007a f = new Frm007a();
            DialogResult result = Ui.Show(f, () =>
            {
                // A wrong old password with matching new entries must give the C0078 text and keep
                // the dialog open.
                Type(f, "txt_Pw_Old", "x");
                Type(f, "txt_Pw", "new");
                Type(f, "txt_Again", "new");
                Click(f, "btn_Ok");
                wrongOld = Ui.Get<Label>(f, "lbl_Mess").Text;
                Type(f, "txt_Pw_Old", "old");
                // The old password is now right but the two new entries differ, so the C0079 text
                // is expected.
                Type(f, "txt_Again", "newer");
                Click(f, "btn_Ok");
                differing = Ui.Get<Label>(f, "lbl_Mess").Text;
                Click(f, "btn_Exit");
            });

            Assert.Equal(AppCommon.GetText("C0078"), wrongOld);
            Assert.Equal(AppCommon.GetText("C0079"), differing);
            Assert.Equal(DialogResult.Cancel, result);
            // Neither failed attempt may change the stored password or set PresetAdmin.
            Assert.Equal("old", CSysMess.Dm.DevPw.GetPw());
            Assert.False(CSysMess.PresetAdmin);
        }

        [Fact]
        public void PresetName_PrefillsAndReadsBackTheName()
        {
            string shown = null;
            Frm012 f = new Frm012();
            // Set before the dialog is shown; the test requires it to appear in txt_Pname, and the
            // edited text must be read back after OK.
            f.PstName = "Live1";
            DialogResult result = Ui.Show(f, () =>
            {
                shown = Ui.Get<TextBox>(f, "txt_Pname").Text;
                Type(f, "txt_Pname", "Live2");
                Click(f, "btn_Ok");
            });

            Assert.Equal("Live1", shown);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Live2", f.PstName);
        }

        [Fact]
        public void PresetName_EmptyShowsTheTipAndStaysOpen()
        {
            Form tip = null;
            Frm012 f = new Frm012();
            DialogResult result = Ui.Show(f, () =>
            {
                // The timer ticks on the UI thread even while a modal window blocks the Click
                // below. It closes the first open form other than f and records it in tip.
                Timer closer = new Timer { Interval = 200 };
                closer.Tick += (s, e) =>
                {
                    tip = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o != f);
                    if (tip != null)
                    {
                        closer.Stop();
                        tip.Close();
                    }
                };
                closer.Start();
                Type(f, "txt_Pname", "");
                Click(f, "btn_Ok");
                closer.Stop();
                Assert.True(f.Visible);
                Click(f, "btn_Exit");
            });

            Assert.NotNull(tip);
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void Language_EachDialogShowsTheFileTexts()
        {
            // Takes the text between each line's first and second '='. A line without '=' or a
            // repeated code makes this throw.
            var file = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.txt"))
                .ToDictionary(l => l.Split('=')[0], l => l.Split('=')[1]);
            // Each entry holds a form type name, the language code of its title, then control=code
            // pairs whose captions are checked.
            var expected = new[]
            {
                "Frm007 C0098 btn_Exit=C0096 btn_Ok=C0097 myLable1=C0099",
                "Frm007a C0102 btn_Exit=C0100 btn_Ok=C0101 myLable1=C0103 myLable2=C0104 myLable3=C0105",
                "Frm012 C0112 btn_Exit=C0096 btn_Ok=C0097 myLable1=C0113",
            };
            foreach (string line in expected)
            {
                string[] parts = line.Split(' ');
                // Creates the form by name from the assembly holding Frm007, so each listed name
                // must be a type in namespace AppClient.
                Form f = (Form)Activator.CreateInstance(typeof(Frm007).Assembly.GetType("AppClient." + parts[0]));
                Ui.Show(f, () =>
                {
                    Assert.Equal(file[parts[1]], f.Text);
                    foreach (string pair in parts.Skip(2))
                    {
                        Assert.Equal(file[pair.Split('=')[1]], Ui.Get<Control>(f, pair.Split('=')[0]).Text);
                    }
                    Click(f, "btn_Exit");
                });
            }
        }
    }
}
