/*
 * Shows one mail account's stored password, but only after the user types the program's login
 * password. Load fills every caption from AppLang and puts the address in the top label. OK
 * compares the typed text with the login value and, on a match, fills a read-only box from the
 * account store. The store is keyed by the Base64 form of the address. Enter presses OK through
 * AcceptButton, and Escape presses Cancel through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmailNotify
{
    /// <summary>
    /// 显示账号密码: 输入正确的登录密码后显示
    /// </summary>
    public class frmGetPwd : Form
    {
        private IContainer components = null;
        private Label lblAddress;
        private Label lblPwd;
        private Label lblAccountPwd;
        private TextBox txtPwd;
        private TextBox txtAccountPwd;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// The account to reveal, given at construction; its Base64 form is the lookup key in the
        /// XML store.
        /// </summary>
        private string address;

        public frmGetPwd(string address)
        {
            InitializeComponent();
            this.address = address;
        }

        private void frmGetPwd_Load(object sender, EventArgs e)
        {
            this.Text = AppLang.GetLangText(30);
            lblAddress.Text = AppLang.GetLangText(2) + ": " + address;
            lblPwd.Text = AppLang.GetLangText(18) + ":";
            lblAccountPwd.Text = AppLang.GetLangText(3) + ":";
            btnOK.Text = AppLang.GetLangText(16);
            btnCancel.Text = AppLang.GetLangText(19);
        }

        /// <summary>
        /// Only the typed text is trimmed, so " pw " matches a stored "pw". The stored login value
        /// is Base64-decoded twice before the comparison.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //与登录密码相同时显示该账号的密码
            if (txtPwd.Text.Trim() != AppEncrypt.Base64.Decrypt(AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname, "value"))))
            {
                // On a mismatch the dialog stays open and the account box keeps whatever it held;
                // a wrong first try leaves it empty.
                MessageBox.Show(AppLang.GetLangText(97));
                txtPwd.Focus();
                return;
            }
            // Looks up the record under Encrypt(address), takes its Program.pwdkeyname entry and
            // Base64-decodes it once.
            txtAccountPwd.Text = AppEncrypt.Base64.Decrypt(AppXML.DocRead(AppEncrypt.Base64.Encrypt(address), Program.pwdkeyname));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblPwd = new System.Windows.Forms.Label();
            this.lblAccountPwd = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtAccountPwd = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(12, 12);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(300, 21);
            this.lblAddress.TabIndex = 0;
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(12, 42);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(100, 21);
            this.lblPwd.TabIndex = 1;
            this.lblPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(121, 42);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(188, 21);
            this.txtPwd.TabIndex = 2;
            // 
            // lblAccountPwd
            // 
            this.lblAccountPwd.Location = new System.Drawing.Point(12, 73);
            this.lblAccountPwd.Name = "lblAccountPwd";
            this.lblAccountPwd.Size = new System.Drawing.Size(100, 21);
            this.lblAccountPwd.TabIndex = 3;
            this.lblAccountPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAccountPwd
            // 
            this.txtAccountPwd.Location = new System.Drawing.Point(121, 73);
            this.txtAccountPwd.Name = "txtAccountPwd";
            this.txtAccountPwd.ReadOnly = true;
            this.txtAccountPwd.Size = new System.Drawing.Size(188, 21);
            this.txtAccountPwd.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(45, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 25);
            this.btnOK.TabIndex = 5;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmGetPwd
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(329, 150);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtAccountPwd);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblAccountPwd);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.lblAddress);
            this.MaximizeBox = false;
            this.Name = "frmGetPwd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmGetPwd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
