namespace AppClient
{
    partial class Frm012
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.myLable1 = new WinCtls.MyLable();
            this.txt_Pname = new WinCtls.MyBaseTextBox();
            this.btn_Ok = new WinCtls.MyBaseButton();
            this.btn_Exit = new WinCtls.MyBaseButton();
            this.lbl_Mess = new WinCtls.MyLable();
            this.SuspendLayout();
            // 
            // myLable1
            // 
            this.myLable1.AutoSize = true;
            this.myLable1.ForeColor = System.Drawing.Color.DarkGray;
            this.myLable1.Location = new System.Drawing.Point(23, 30);
            this.myLable1.Name = "myLable1";
            this.myLable1.Size = new System.Drawing.Size(65, 12);
            this.myLable1.TabIndex = 0;
            this.myLable1.Text = "存档名称：";
            this.myLable1.TextStyle = WinCtls.TextStyle.Normal;
            // 
            // txt_Pname
            // 
            this.txt_Pname.BackColor = System.Drawing.Color.FromArgb(0, 16, 31);
            this.txt_Pname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Pname.ForeColor = System.Drawing.Color.DarkGray;
            this.txt_Pname.InputTypeSet = WinCtls.MyBaseTextBox.Inputtype.Normal;
            this.txt_Pname.Location = new System.Drawing.Point(88, 26);
            this.txt_Pname.MaxLength = 8;
            this.txt_Pname.Name = "txt_Pname";
            this.txt_Pname.Size = new System.Drawing.Size(174, 21);
            this.txt_Pname.TabIndex = 1;
            this.txt_Pname.WaterColor = System.Drawing.Color.DarkGray;
            this.txt_Pname.WaterText = "";
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackColor = System.Drawing.Color.FromArgb(0, 16, 31);
            this.btn_Ok.BaseColor = System.Drawing.Color.FromArgb(0, 16, 31);
            this.btn_Ok.ForeColor = System.Drawing.Color.DarkGray;
            this.btn_Ok.InnerBorderColor = System.Drawing.Color.FromArgb(83, 87, 93);
            this.btn_Ok.Location = new System.Drawing.Point(58, 81);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Par = null;
            this.btn_Ok.Radius = 2;
            this.btn_Ok.ShowNice = true;
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 2;
            this.btn_Ok.TagEx = null;
            this.btn_Ok.Text = "确定";
            this.btn_Ok.TriColor = System.Drawing.Color.White;
            this.btn_Ok.TriRight = 4F;
            this.btn_Ok.UseVisualStyleBackColor = false;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.BackColor = System.Drawing.Color.FromArgb(0, 16, 31);
            this.btn_Exit.BaseColor = System.Drawing.Color.FromArgb(0, 16, 31);
            this.btn_Exit.ForeColor = System.Drawing.Color.DarkGray;
            this.btn_Exit.InnerBorderColor = System.Drawing.Color.FromArgb(83, 87, 93);
            this.btn_Exit.Location = new System.Drawing.Point(151, 81);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Par = null;
            this.btn_Exit.Radius = 2;
            this.btn_Exit.ShowNice = true;
            this.btn_Exit.Size = new System.Drawing.Size(75, 23);
            this.btn_Exit.TabIndex = 3;
            this.btn_Exit.TagEx = null;
            this.btn_Exit.Text = "退出";
            this.btn_Exit.TriColor = System.Drawing.Color.White;
            this.btn_Exit.TriRight = 4F;
            this.btn_Exit.UseVisualStyleBackColor = false;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // lbl_Mess
            // 
            this.lbl_Mess.AutoSize = true;
            this.lbl_Mess.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Mess.ForeColor = System.Drawing.Color.Red;
            this.lbl_Mess.Location = new System.Drawing.Point(86, 51);
            this.lbl_Mess.Name = "lbl_Mess";
            this.lbl_Mess.Size = new System.Drawing.Size(125, 12);
            this.lbl_Mess.TabIndex = 4;
            this.lbl_Mess.Text = "名称长度为1至8个字符";
            this.lbl_Mess.TextStyle = WinCtls.TextStyle.Normal;
            this.lbl_Mess.Visible = false;
            // 
            // Frm012
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0, 16, 31);
            this.ClientSize = new System.Drawing.Size(284, 117);
            this.Controls.Add(this.lbl_Mess);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.txt_Pname);
            this.Controls.Add(this.myLable1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Frm012";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请输入存档名称";
            this.Load += new System.EventHandler(this.Frm012_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private WinCtls.MyLable myLable1;
        private WinCtls.MyBaseTextBox txt_Pname;
        private WinCtls.MyBaseButton btn_Ok;
        private WinCtls.MyBaseButton btn_Exit;
        private WinCtls.MyLable lbl_Mess;
    }
}
