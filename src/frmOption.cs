/*
 * Edits two settings. AutoCheck is stored through AppConfig as "1" or "0". Start at login is a
 * value under the current user's Run key, named after Application.ProductName. Load reads both
 * current states into the check boxes. OK writes both and closes, while Cancel closes without
 * writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmailNotify
{
    /// <summary>
    /// 选项: 启动后自动检测, 登录时自动运行
    /// </summary>
    public class frmOption : Form
    {
        //当前用户登录时自动运行的注册表项
        private const string RunPath = @"Software\Microsoft\Windows\CurrentVersion\Run";

        private IContainer components = null;
        private CheckBox chkAutoCheck;
        private CheckBox chkAutoRun;
        private Button btnOK;
        private Button btnCancel;

        public frmOption()
        {
            InitializeComponent();
        }

        private void frmOption_Load(object sender, EventArgs e)
        {
            this.Text = AppLang.GetLangText(55);
            chkAutoCheck.Text = AppLang.GetLangText(80);
            chkAutoRun.Text = AppLang.GetLangText(68);
            btnOK.Text = AppLang.GetLangText(16);
            btnCancel.Text = AppLang.GetLangText(17);

            // Any value other than "1", including an empty or missing one, loads as unchecked.
            chkAutoCheck.Checked = AppConfig.GetConfig("AutoCheck") == "1";
            // Any non-empty value under the product name counts as enabled, whatever command line
            // it holds.
            chkAutoRun.Checked = AppReg.GetValue(Microsoft.Win32.Registry.CurrentUser, RunPath, Application.ProductName) != "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            AppConfig.SetConfig("AutoCheck", chkAutoCheck.Checked ? "1" : "0");
            if (chkAutoRun.Checked)
            {
                // The path is quoted so that spaces in it survive, and the trailing auto argument
                // is passed when Windows starts the program at login.
                AppReg.SetValue(Microsoft.Win32.Registry.CurrentUser, RunPath, Application.ProductName, "\"" + Application.ExecutablePath + "\" auto");
            }
            else
            {
                // Unchecking removes the value rather than storing an empty string, and Load reads
                // that absence as off.
                AppReg.DeleteValue(Microsoft.Win32.Registry.CurrentUser, RunPath, Application.ProductName);
            }
            Close();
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
            this.chkAutoCheck = new System.Windows.Forms.CheckBox();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkAutoCheck
            // 
            this.chkAutoCheck.Location = new System.Drawing.Point(20, 18);
            this.chkAutoCheck.Name = "chkAutoCheck";
            this.chkAutoCheck.Size = new System.Drawing.Size(400, 24);
            this.chkAutoCheck.TabIndex = 0;
            this.chkAutoCheck.UseVisualStyleBackColor = true;
            // 
            // chkAutoRun
            // 
            this.chkAutoRun.Location = new System.Drawing.Point(20, 50);
            this.chkAutoRun.Name = "chkAutoRun";
            this.chkAutoRun.Size = new System.Drawing.Size(400, 24);
            this.chkAutoRun.TabIndex = 1;
            this.chkAutoRun.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(100, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(250, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmOption
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 130);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkAutoRun);
            this.Controls.Add(this.chkAutoCheck);
            this.MaximizeBox = false;
            this.Name = "frmOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmOption_Load);
            this.ResumeLayout(false);
        }
    }
}
