/*
 * Collects a name in a text box limited to 8 characters. Callers can preset it and read it back
 * through PstName. OK closes with DialogResult.OK only when the box is not empty; otherwise it
 * shows tip M0007 and stays open.
 */
using System;
using System.Windows.Forms;

using DevOpt;


namespace AppClient
{
    public partial class Frm012 : BaseForm,ILangForm
    {
        public Frm012()
        {
            InitializeComponent();
            lbl_Mess.Text = "";
            txt_Pname.Select();
            txt_Pname.Focus();
        }

        /// <summary>
        /// Reads and writes the text box directly, so after the dialog closes it returns whatever
        /// the user left there.
        /// </summary>
        public string PstName
        {
            set
            {
                txt_Pname.Text = value;
            }
            get { return txt_Pname.Text; }
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txt_Pname.Text))
            {
                AppCommon.ShowTips("M0007");
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        public void SetLanguage()
        {
            this.Text = AppCommon.GetText("C0112");
            btn_Exit.Text = AppCommon.GetText("C0096");
            btn_Ok.Text = AppCommon.GetText("C0097");
            myLable1.Text = AppCommon.GetText("C0113");
        }

        /// <summary>
        /// Replaces the designer's built-in texts with localized ones before the form is shown.
        /// </summary>
        private void Frm012_Load(object sender, EventArgs e)
        {
            this.SetLanguage();
        }
    }
}
