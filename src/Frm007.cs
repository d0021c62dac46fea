/*
 * Asks for a password and compares it with the value from CSysMess.Dm.DevPw.GetPw(). A match
 * closes the form with DialogResult.OK and Exit closes it with Cancel. A mismatch keeps the form
 * open and shows a localized message, so the user can try again.
 */
using System;
using System.Windows.Forms;

using DevOpt;


namespace AppClient
{
    public partial class Frm007 : BaseForm,ILangForm
    {
        public Frm007()
        {
            InitializeComponent();
            // Clears the designer placeholder so the red label stays blank until a wrong entry.
            lbl_Mess.Text = "";
            txt_pw.Select();
            txt_pw.Focus();
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            string PW = CSysMess.Dm.DevPw.GetPw();
            // Exact, case-sensitive comparison, with the stored value fetched again on every
            // click.
            if (txt_pw.Text == PW)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                lbl_Mess.Text = AppCommon.GetText("C0077");
            }
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        public void SetLanguage()
        {
            this.Text = AppCommon.GetText("C0098");
            btn_Exit.Text = AppCommon.GetText("C0096");
            btn_Ok.Text = AppCommon.GetText("C0097");
            myLable1.Text = AppCommon.GetText("C0099");
        }

        private void Frm007_Load(object sender, EventArgs e)
        {
            this.SetLanguage();
        }
    }
}
