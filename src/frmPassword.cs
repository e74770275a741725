/*
 * Password dialog with three modes chosen through the public type field before the form loads: 0
 * changes the password, 1 sets a new one, and any other value checks the entered password.
 * SetCtrlText runs on Load, shows only the rows a mode uses and shifts controls to close the gaps,
 * while the TextChanged handlers keep OK disabled until the required boxes hold text. On OK the
 * input is compared with, or stored as, the "value" config entry under Program.lpname, passed
 * twice through AppEncrypt.Base64. A password change also rewrites matching "mem" attributes in
 * the account XML file, and cancelling in any mode other than 0 exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmailNotify
{
    public class frmPassword : Form
    {
        private IContainer components = null;
        private Label lblPwd;
        private Label lblNewPwd;
        private Label lblRetypePwd;
        private TextBox txtPwd;
        private TextBox txtNewPwd;
        private TextBox txtRetypePwd;
        private CheckBox chkEmpty;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Chooses the dialog mode and must be set before the form is shown, because SetCtrlText
        /// reads it on Load and btnOK_Click branches on it.
        /// </summary>
        public int type;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPassword));
            this.lblPwd = new System.Windows.Forms.Label();
            this.lblNewPwd = new System.Windows.Forms.Label();
            this.lblRetypePwd = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.txtRetypePwd = new System.Windows.Forms.TextBox();
            this.chkEmpty = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(7, 18);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(103, 21);
            this.lblPwd.TabIndex = 1;
            this.lblPwd.Text = "Password:";
            this.lblPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNewPwd
            // 
            this.lblNewPwd.Location = new System.Drawing.Point(7, 49);
            this.lblNewPwd.Name = "lblNewPwd";
            this.lblNewPwd.Size = new System.Drawing.Size(103, 21);
            this.lblNewPwd.TabIndex = 2;
            this.lblNewPwd.Text = "New Password:";
            this.lblNewPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRetypePwd
            // 
            this.lblRetypePwd.Location = new System.Drawing.Point(7, 80);
            this.lblRetypePwd.Name = "lblRetypePwd";
            this.lblRetypePwd.Size = new System.Drawing.Size(103, 21);
            this.lblRetypePwd.TabIndex = 3;
            this.lblRetypePwd.Text = "Retype Password:";
            this.lblRetypePwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(121, 18);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(188, 21);
            this.txtPwd.TabIndex = 1;
            this.txtPwd.TextChanged += new System.EventHandler(this.txtPwd_TextChanged);
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new System.Drawing.Point(121, 49);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(188, 21);
            this.txtNewPwd.TabIndex = 2;
            this.txtNewPwd.TextChanged += new System.EventHandler(this.txtNewPwd_TextChanged);
            // 
            // txtRetypePwd
            // 
            this.txtRetypePwd.Location = new System.Drawing.Point(121, 80);
            this.txtRetypePwd.Name = "txtRetypePwd";
            this.txtRetypePwd.PasswordChar = '*';
            this.txtRetypePwd.Size = new System.Drawing.Size(188, 21);
            this.txtRetypePwd.TabIndex = 3;
            // 
            // chkEmpty
            // 
            this.chkEmpty.AutoSize = true;
            this.chkEmpty.Location = new System.Drawing.Point(121, 117);
            this.chkEmpty.Name = "chkEmpty";
            this.chkEmpty.Size = new System.Drawing.Size(156, 16);
            this.chkEmpty.TabIndex = 4;
            this.chkEmpty.Text = "Empty(Not Recommended)";
            this.chkEmpty.UseVisualStyleBackColor = true;
            this.chkEmpty.Visible = false;
            this.chkEmpty.CheckedChanged += new System.EventHandler(this.chkEmpty_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(45, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 25);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPassword
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(329, 174);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkEmpty);
            this.Controls.Add(this.txtRetypePwd);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblRetypePwd);
            this.Controls.Add(this.lblNewPwd);
            this.Controls.Add(this.lblPwd);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmPassword";
            this.Load += new System.EventHandler(this.frmPassword_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public frmPassword()
        {
            InitializeComponent();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (type == 0)
            {
                // The stored value goes through Decrypt twice, matching the double Encrypt used
                // when it is saved; a mismatch shows a localized message and keeps the dialog
                // open.
                if (txtPwd.Text.Trim() != AppEncrypt.Base64.Decrypt(AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname, "value"))))
                {
                    MessageBox.Show(AppLang.GetLangText(97));
                    txtPwd.Focus();
                    return;
                }
                // Both boxes are trimmed before comparing, so surrounding spaces never count as
                // part of the new password.
                if (txtNewPwd.Text.Trim() != txtRetypePwd.Text.Trim())
                {
                    MessageBox.Show(AppLang.GetLangText(98));
                    txtRetypePwd.Focus();
                    return;
                }
                //修改mem属性
                string memName = "mem";
                string memValue = "";
                string mem = "";
                string fileName = frmMain.cfgAccountPath;
                Random ra = new Random();
                System.Xml.XmlDocument XmlDoc = new System.Xml.XmlDocument();
                XmlDoc.Load(fileName);
                System.Xml.XmlElement rootElem = XmlDoc.DocumentElement;
                {
                    System.Xml.XmlNode xnode;
                    System.Xml.XmlAttribute xattr;
                    string pwd;
                    // Every child of the account file's root is visited, and each node whose "mem"
                    // list contains the old password is updated.
                    for (int i = 0; i < rootElem.ChildNodes.Count; i++)
                    {
                        pwd = "";
                        mem = "";
                        xnode = rootElem.ChildNodes[i];
                        if (xnode != null)
                        {
                            xattr = xnode.Attributes[Program.pwdkeyname];
                            if (xattr != null)
                            {
                                pwd = AppEncrypt.Base64.Decrypt(xattr.Value);
                            }
                            xattr = xnode.Attributes["mem"];
                            if (xattr != null)
                            {
                                // The list is wrapped in "#" so that only whole segments match:
                                // with mem "abc#x", searching for "#ab#" in "#abc#x#" fails, while
                                // "#abc#" matches.
                                mem = "#" + AppEncrypt.Base64.Decrypt(xattr.Value) + "#";
                            }
                            if (mem.IndexOf("#" + txtPwd.Text.Trim() + "#") >= 0)
                            {
                                // The new value is the new password, the account's own password
                                // from the Program.pwdkeyname attribute, and a random number,
                                // separated by "#" and passed through Encrypt once.
                                memValue = txtRetypePwd.Text.Trim() + "#" + pwd + "#" + ra.Next();
                                memValue = AppEncrypt.Base64.Encrypt(memValue);
                                xattr = xnode.Attributes[memName];
                                if (xattr != null)
                                {
                                    xnode.Attributes[memName].Value = memValue;
                                }
                                else
                                {
                                    System.Xml.XmlAttribute newAttr = XmlDoc.CreateAttribute(memName);
                                    newAttr.Value = memValue;
                                    xnode.Attributes.Append(newAttr);
                                }
                            }
                        }
                    }
                }
                //保存
                XmlDoc.Save(fileName);
                // The new password is stored only after the account file is saved, so a failed XML
                // load or save leaves the old stored password in place.
                AppConfig.SetConfig(Program.lpname, "value", AppEncrypt.Base64.Encrypt(AppEncrypt.Base64.Encrypt(txtRetypePwd.Text.Trim())));


            }
            else if (type == 1)
            {
                // The checkbox path stores the "ept" flag as "1" and clears the stored password.
                if (chkEmpty.Checked)
                {
                    AppConfig.SetConfig(Program.lpname, "ept", "1");
                    AppConfig.SetConfig(Program.lpname, "value", "");
                }
                else
                {
                    // Mode 1 shows only the first box and the retype box, so those two are
                    // compared with each other.
                    if (txtPwd.Text.Trim() != txtRetypePwd.Text.Trim())
                    {
                        MessageBox.Show(AppLang.GetLangText(98));
                        txtRetypePwd.Focus();
                        return;
                    }
                    AppConfig.SetConfig(Program.lpname, "value", AppEncrypt.Base64.Encrypt(AppEncrypt.Base64.Encrypt(txtRetypePwd.Text.Trim())));
                }
            }
            else
            {
                if (txtPwd.Text.Trim() != AppEncrypt.Base64.Decrypt(AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname, "value"))))
                {
                    MessageBox.Show(AppLang.GetLangText(97));
                    txtPwd.Focus();
                    return;
                }
                if (chkEmpty.Checked)
                {
                    // After a successful check, a ticked checkbox stores "rme" as "1" passed
                    // through Encrypt.
                    AppConfig.SetConfig(Program.lpname, "rme", AppEncrypt.Base64.Encrypt("1"));
                }
            }
            Close();
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            // In modes 1 and other, cancelling ends the whole application rather than just closing
            // this dialog.
            if (type != 0)
            {
                Application.Exit();
            }
            this.DialogResult = DialogResult.OK;
        }
        private void frmPassword_Load(object sender, EventArgs e)
        {
            SetCtrlText();
        }
        /// <summary>
        /// 设置文本
        /// </summary>
        private void SetCtrlText()
        {
            // All optional rows start hidden so each mode below only has to show what it needs.
            chkEmpty.Visible = false;
            lblNewPwd.Visible = false;
            txtNewPwd.Visible = false;
            lblRetypePwd.Visible = false;
            txtRetypePwd.Visible = false;

            lblPwd.Text = AppLang.GetLangText(90) + ":";
            lblRetypePwd.Text = AppLang.GetLangText(94) + ":";
            lblNewPwd.Text = AppLang.GetLangText(95) + ":";
            btnOK.Text = AppLang.GetLangText(16);
            chkEmpty.Text = AppLang.GetLangText(96);
            if (type == 0)
            {
                this.Text = AppLang.GetLangText(93);
                lblNewPwd.Visible = true;
                txtNewPwd.Visible = true;
                lblRetypePwd.Visible = true;
                txtRetypePwd.Visible = true;
                btnCancel.Text = AppLang.GetLangText(17);
            }
            else
            {
                btnCancel.Text = AppLang.GetLangText(38);
                if (type == 1)
                {
                    this.Text = AppLang.GetLangText(91);
                    lblRetypePwd.Visible = true;
                    txtRetypePwd.Visible = true;
                    // Moves the retype row up 20 pixels, from 80 to 60, into the space left by the
                    // hidden new-password row.
                    lblRetypePwd.Top -= 20;
                    txtRetypePwd.Top -= 20;
                    chkEmpty.Top -= 20;
                }
                else
                {
                    chkEmpty.Visible = true;
                    this.Text = AppLang.GetLangText(92);
                    chkEmpty.Text = AppLang.GetLangText(99);
                    // Puts the checkbox just under the password box; with the designer sizes that
                    // is 18 + 21 + 10 = 49.
                    chkEmpty.Top = txtPwd.Top + txtPwd.Height + 10;
                    // Raises the buttons from 135 to 85 and shrinks the form by the same 50
                    // pixels, since only one text row and the checkbox remain.
                    btnOK.Top -= 50;
                    btnCancel.Top -= 50;
                    this.Height -= 50;
                }
            }
        }
        private void chkEmpty_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void txtPwd_TextChanged(object sender, EventArgs e)
        {
            // OK needs a password plus either a new password or a hidden new-password box, so
            // modes 1 and other need only the first box; the retype box is checked on click, not
            // here.
            if ((!string.IsNullOrEmpty(txtPwd.Text)) && ((!string.IsNullOrEmpty(txtNewPwd.Text)) || (!txtNewPwd.Visible)))
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }
        private void txtNewPwd_TextChanged(object sender, EventArgs e)
        {
            // This handler only fires in mode 0, where the new-password box is visible, so both
            // boxes must be non-empty.
            if ((!string.IsNullOrEmpty(txtPwd.Text)) && (!string.IsNullOrEmpty(txtNewPwd.Text)))
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }
    }
}
