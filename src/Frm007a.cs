/*
 * Changes the stored password in two checks. The old entry must equal CSysMess.Dm.DevPw.GetPw(),
 * and the new entry must equal its confirmation. On success the new text is written into
 * DevPw.PwChars as bytes, passed to AmFunBuild.PwSet, and the form closes with OK. Any mismatch
 * shows a localized message and leaves the form open.
 */
using System;
using System.Text;
using System.Windows.Forms;

using DevOpt;


namespace AppClient
{
    public partial class Frm007a : BaseForm,ILangForm
    {
        public Frm007a()
        {
            InitializeComponent();
            lbl_Mess.Text = "";
            txt_Pw_Old.Select();
            txt_Pw_Old.Focus();
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            string PW = CSysMess.Dm.DevPw.GetPw();
            if (txt_Pw_Old.Text == PW)
            {
                // Only reached once the old password matches, so a wrong old password always
                // reports C0078 first.
                if (txt_Pw.Text != txt_Again.Text)
                {
                    lbl_Mess.Text = AppCommon.GetText("C0079");
                    lbl_Mess.Visible = true;
                }
                else
                {
                    // Encoding.Default can give more than one byte per character. The loop copies
                    // at most PwChars.Length bytes and zero-fills the rest, so "abc" in an
                    // 8-element array gives three bytes then five zeros.
                    byte[] pwBytes = Encoding.Default.GetBytes(txt_Pw.Text);
                    for (int i = 0; i < CSysMess.Dm.DevPw.PwChars.Length; i++)
                    {
                        if (i < pwBytes.Length) CSysMess.Dm.DevPw.PwChars[i] = pwBytes[i];
                        else CSysMess.Dm.DevPw.PwChars[i] = 0;
                    }
                    CSysMess.PresetAdmin = true;
                    byte[] cmd = null;
                    // PwChars must be filled before this call, because DevPw is passed with the
                    // new bytes already in it.
                    AmFunBuild.PwSet(CSysMess.Dm.DevInfo.ProId, CSysMess.Dm.DevPw, true, ref cmd);

                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                lbl_Mess.Text = AppCommon.GetText("C0078");
                lbl_Mess.Visible = true;
            }
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        public void SetLanguage()
        {
            this.Text = AppCommon.GetText("C0102");
            btn_Exit.Text = AppCommon.GetText("C0100");
            btn_Ok.Text = AppCommon.GetText("C0101");
            myLable1.Text = AppCommon.GetText("C0103");
            myLable2.Text = AppCommon.GetText("C0104");
            myLable3.Text = AppCommon.GetText("C0105");
        }

        private void Frm007a_Load(object sender, EventArgs e)
        {
            SetLanguage();
        }
    }
}
