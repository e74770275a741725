/*
 * A dialog that creates or edits one mail account shown in the caller's ListView. On load it fills
 * localized labels and defaults. In edit mode it then reads the account's XML settings, stored
 * under a key built from the address, and the server settings that AppCfgPop keeps per address. OK
 * validates the fields, fills missing server fields, writes both stores and then adds or updates
 * the list row. Test attempts a Pop3MailClient login with the current fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmailNotify
{
    /// <summary>
    /// 账号属性: 新建或编辑邮件账号
    /// </summary>
    public class frmAccount : Form
    {
        private IContainer components = null;
        private GroupBox grpAccount;
        private Label lblAddress;
        private TextBox txtAddress;
        private Label lblPassword;
        private TextBox txtPassword;
        private CheckBox chkShowPwd;
        private Label lblServer;
        private TextBox txtServer;
        private Label lblPort;
        private TextBox txtPort;
        private CheckBox chkSSL;
        private Label lblEntry;
        private TextBox txtEntry;
        private GroupBox grpInterval;
        private Label lblIntervalPre;
        private NumericUpDown numInterval;
        private Label lblIntervalPost;
        private CheckBox chkDisabled;
        private GroupBox grpSound;
        private CheckBox chkPlaySound;
        private TextBox txtSoundFile;
        private Button btnBrowse;
        private Button btnPlay;
        private Label lblTestState;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;

        //邮件账号列表
        private ListView lvEmail;
        //编辑的账号在列表中的位置, -1 为新建账号
        private int index = -1;

        /// <summary>
        /// 新建账号
        /// </summary>
        public frmAccount(ListView lvEmail)
        {
            InitializeComponent();
            // The ListView is the caller's own instance, so rows added or edited here appear there
            // directly.
            this.lvEmail = lvEmail;
        }

        /// <summary>
        /// 编辑列表中第 index 个账号
        /// </summary>
        public frmAccount(ListView lvEmail, int index)
            : this(lvEmail)
        {
            this.index = index;
        }

        private void frmAccount_Load(object sender, EventArgs e)
        {
            SetCtrlText();
            // Defaults are set first, so a missing stored interval leaves the default in the box.
            SetDefaultValue();
            if (index < 0)
            {
                return;
            }
            //读取账号设置
            string address = lvEmail.Items[index].Text;
            // The XML element key is the address passed through AppEncrypt.Base64.Encrypt, the
            // same key btnOK_Click writes under.
            string key = AppEncrypt.Base64.Encrypt(address);
            txtAddress.Text = address;
            // The address keys both stores, so it cannot be changed while editing.
            txtAddress.ReadOnly = true;
            txtPassword.Text = AppEncrypt.Base64.Decrypt(AppXML.DocRead(key, Program.pwdkeyname));
            txtServer.Text = AppCfgPop.GetConfig(address, "host");
            txtPort.Text = AppCfgPop.GetConfig(address, "port");
            chkSSL.Checked = AppCfgPop.GetConfig(address, "ssl") == "1";
            txtEntry.Text = AppCfgPop.GetConfig(address, "entry");
            if (AppXML.DocRead(key, "interval") != "")
            {
                numInterval.Value = Convert.ToInt32(AppXML.DocRead(key, "interval"));
            }
            chkDisabled.Checked = AppXML.DocRead(key, "disabled") == "1";
            // Sound is on unless "0" was stored, so an account without the attribute defaults to
            // on.
            chkPlaySound.Checked = AppXML.DocRead(key, "playsound") != "0";
            txtSoundFile.Text = AppXML.DocRead(key, "soundfile");
        }

        /// <summary>
        /// 设置文本
        /// </summary>
        private void SetCtrlText()
        {
            this.Text = AppLang.GetLangText(1);
            grpAccount.Text = AppLang.GetLangText(21);
            lblAddress.Text = AppLang.GetLangText(2) + ":";
            lblPassword.Text = AppLang.GetLangText(3) + ":";
            chkShowPwd.Text = AppLang.GetLangText(4);
            lblServer.Text = AppLang.GetLangText(5) + ":";
            lblPort.Text = AppLang.GetLangText(6) + ":";
            chkSSL.Text = AppLang.GetLangText(7);
            lblEntry.Text = AppLang.GetLangText(29) + ":";
            grpInterval.Text = AppLang.GetLangText(22);
            //"每隔 {0} 分钟检测新邮件": {0} 的位置放置数字框
            string[] interval = AppLang.GetLangText(23).Split(new string[] { "{0}" }, StringSplitOptions.None);
            lblIntervalPre.Text = interval[0].Trim();
            lblIntervalPost.Text = interval[1].Trim();
            chkDisabled.Text = AppLang.GetLangText(24);
            grpSound.Text = AppLang.GetLangText(28);
            chkPlaySound.Text = AppLang.GetLangText(8);
            btnBrowse.Text = AppLang.GetLangText(25);
            btnPlay.Text = AppLang.GetLangText(26);
            btnTest.Text = AppLang.GetLangText(9);
            btnOK.Text = AppLang.GetLangText(16);
            btnCancel.Text = AppLang.GetLangText(17);
        }

        /// <summary>
        /// 新账号的默认值
        /// </summary>
        private void SetDefaultValue()
        {
            txtAddress.Text = "";
            txtPassword.Text = "";
            txtServer.Text = "";
            txtPort.Text = "110";
            chkSSL.Checked = false;
            txtEntry.Text = "";
            // AppCommon.Interval must lie in the box's range of 1 to 1440, or NumericUpDown throws
            // when Value is assigned.
            numInterval.Value = AppCommon.Interval;
            chkDisabled.Checked = false;
            chkPlaySound.Checked = true;
            txtSoundFile.Text = AppCommon.SoundFile;
            lblTestState.Text = "";
        }

        /// <summary>
        /// 新账号: 按域名填写POP3服务器, popsvr.cfg 中没有该域名时填写默认值并提示
        /// </summary>
        private void FillServer()
        {
            string address = txtAddress.Text.Trim();
            // Runs only for new accounts, only while the server box is empty and only when the
            // address passes AppAssert.CheckString, so values the user typed are kept.
            if (index > -1 || txtServer.Text.Trim() != "" || !AppAssert.CheckString(address, 1))
            {
                return;
            }
            txtServer.Text = AppCfgPop.GetConfig(address, "host");
            if (txtServer.Text != "")
            {
                txtPort.Text = AppCfgPop.GetConfig(address, "port");
                chkSSL.Checked = AppCfgPop.GetConfig(address, "ssl") == "1";
                txtEntry.Text = AppCfgPop.GetConfig(address, "entry");
                return;
            }
            string domain = address.Substring(address.IndexOf("@") + 1);
            txtServer.Text = "pop." + domain;
            txtPort.Text = "110";
            chkSSL.Checked = false;
            txtEntry.Text = "http://mail." + domain;
            MessageBox.Show(AppLang.GetLangText(87));
        }

        /// <summary>
        /// 为空时提示 "请输入 {0}"
        /// </summary>
        private bool IsEmpty(TextBox txt, int captionIndex)
        {
            if (txt.Text.Trim() != "")
            {
                return false;
            }
            // Text 10 is a format string whose {0} is filled with the caption text of the empty
            // field.
            MessageBox.Show(string.Format(AppLang.GetLangText(10), AppLang.GetLangText(captionIndex)));
            txt.Focus();
            return true;
        }

        /// <summary>
        /// 检查邮件地址: 不能为空, 格式正确, 新账号不能已存在
        /// </summary>
        private bool CheckAddress()
        {
            string address = txtAddress.Text.Trim();
            if (IsEmpty(txtAddress, 2))
            {
                return false;
            }
            if (!AppAssert.CheckString(address, 1))
            {
                MessageBox.Show(AppLang.GetLangText(27));
                txtAddress.Focus();
                return false;
            }
            if (index < 0)
            {
                // Duplicates are checked only for new accounts, by exact match against the first
                // column.
                foreach (ListViewItem item in lvEmail.Items)
                {
                    if (item.Text == address)
                    {
                        MessageBox.Show(AppLang.GetLangText(11));
                        txtAddress.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckAddress())
            {
                return;
            }
            // FillServer runs before the empty checks, so an auto-filled server and port pass
            // them.
            FillServer();
            if (IsEmpty(txtPassword, 3) || IsEmpty(txtServer, 5) || IsEmpty(txtPort, 6))
            {
                return;
            }

            string address = txtAddress.Text.Trim();
            string password = txtPassword.Text.Trim();
            string key = AppEncrypt.Base64.Encrypt(address);
            // The stored login password is decoded twice, then joined with the mail password and a
            // random number into mem, as "login#mail#random", passed through Encrypt.
            string loginPwd = AppEncrypt.Base64.Decrypt(AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname, "value")));
            //保存账号设置, mem 与修改登录密码时的格式相同
            AppXML.DocWrite(key, Program.pwdkeyname, AppEncrypt.Base64.Encrypt(password));
            AppXML.DocWrite(key, "mem", AppEncrypt.Base64.Encrypt(loginPwd + "#" + password + "#" + new Random().Next()));
            AppXML.DocWrite(key, "interval", numInterval.Value.ToString());
            AppXML.DocWrite(key, "disabled", chkDisabled.Checked ? "1" : "0");
            AppXML.DocWrite(key, "playsound", chkPlaySound.Checked ? "1" : "0");
            AppXML.DocWrite(key, "soundfile", txtSoundFile.Text.Trim());
            //按域名保存POP3服务器设置
            AppCfgPop.SetConfig(address, "host", txtServer.Text.Trim());
            AppCfgPop.SetConfig(address, "port", txtPort.Text.Trim());
            AppCfgPop.SetConfig(address, "ssl", chkSSL.Checked ? "1" : "0");
            AppCfgPop.SetConfig(address, "entry", txtEntry.Text.Trim());

            //更新列表
            ListViewItem lvItem = index < 0 ? new ListViewItem(new string[] { address, "", "", "", "", "", "" }) : lvEmail.Items[index];
            lvItem.SubItems[2].Text = chkDisabled.Checked ? "-" : numInterval.Value.ToString();
            // Column 3 gets the same text as column 2: the interval, or "-" when the account is
            // disabled.
            lvItem.SubItems[3].Text = lvItem.SubItems[2].Text;
            lvItem.SubItems[4].Text = chkPlaySound.Checked ? AppFile.GetFileName(txtSoundFile.Text.Trim()) : "-";
            lvItem.SubItems[6].Text = chkDisabled.Checked ? AppLang.GetLangText(81) : "";
            // An edit closes at once because its row is already in the list. A new account is
            // appended, and the user is asked whether to add another.
            if (index > -1)
            {
                Close();
                return;
            }
            lvEmail.Items.Add(lvItem);
            if (MessageBox.Show(AppLang.GetLangText(13), AppLang.GetInnerLangText(1), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Yes clears the fields for another new account while the form stays open.
                SetDefaultValue();
                txtAddress.Focus();
            }
            else
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtAddress_Leave(object sender, EventArgs e)
        {
            FillServer();
        }

        private void chkShowPwd_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' turns off masking, so the password shows as typed.
            txtPassword.PasswordChar = chkShowPwd.Checked ? '\0' : '*';
        }

        /// <summary>
        /// 测试: 按检测时的用户名规则连接POP3服务器
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (!CheckAddress())
            {
                return;
            }
            FillServer();
            string address = txtAddress.Text.Trim();
            string user = address.Substring(0, address.LastIndexOf("@"));
            if (address.EndsWith("mail-alias.example") || address.IndexOf("vendor-a.example") > 0)
            {
                user = address;
            }
            lblTestState.Text = AppLang.GetLangText(82);
            // DoEvents lets the status label repaint before the connect blocks the UI thread.
            Application.DoEvents();
            // An unconnected client is assigned first so finally has an object to call even if the
            // port conversion throws. Its Disconnect returns at once because it never connected.
            Pop3MailClient popClient = new Pop3MailClient("", 110, false, "", "");
            try
            {
                popClient = new Pop3MailClient(txtServer.Text.Trim(), Convert.ToInt32(txtPort.Text.Trim()), chkSSL.Checked, user, txtPassword.Text.Trim());
                popClient.Connect();
                lblTestState.Text = AppLang.GetLangText(83);
            }
            catch (Exception ex)
            {
                lblTestState.Text = AppLang.GetLangText(84) + " (" + ex.Message + ")";
            }
            finally
            {
                // Runs after success or failure. If Connect failed after the socket opened, it
                // still tries QUIT and closes the socket.
                popClient.Disconnect();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "*.wav|*.wav";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtSoundFile.Text = dlg.FileName;
            }
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            AppPlay.PlayWav(txtSoundFile.Text.Trim());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three group boxes for account, interval and sound settings, plus the test status
        /// label and the buttons, and wires the Load, address Leave and button events. OK and
        /// Cancel answer Enter and Esc. The interval box allows 1 to 1440 and starts at 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpAccount = new System.Windows.Forms.GroupBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkShowPwd = new System.Windows.Forms.CheckBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.chkSSL = new System.Windows.Forms.CheckBox();
            this.lblEntry = new System.Windows.Forms.Label();
            this.txtEntry = new System.Windows.Forms.TextBox();
            this.grpInterval = new System.Windows.Forms.GroupBox();
            this.lblIntervalPre = new System.Windows.Forms.Label();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.lblIntervalPost = new System.Windows.Forms.Label();
            this.chkDisabled = new System.Windows.Forms.CheckBox();
            this.grpSound = new System.Windows.Forms.GroupBox();
            this.chkPlaySound = new System.Windows.Forms.CheckBox();
            this.txtSoundFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.lblTestState = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            this.grpAccount.SuspendLayout();
            this.grpInterval.SuspendLayout();
            this.grpSound.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAccount
            // 
            this.grpAccount.Controls.Add(this.lblAddress);
            this.grpAccount.Controls.Add(this.txtAddress);
            this.grpAccount.Controls.Add(this.lblPassword);
            this.grpAccount.Controls.Add(this.txtPassword);
            this.grpAccount.Controls.Add(this.chkShowPwd);
            this.grpAccount.Controls.Add(this.lblServer);
            this.grpAccount.Controls.Add(this.txtServer);
            this.grpAccount.Controls.Add(this.lblPort);
            this.grpAccount.Controls.Add(this.txtPort);
            this.grpAccount.Controls.Add(this.chkSSL);
            this.grpAccount.Controls.Add(this.lblEntry);
            this.grpAccount.Controls.Add(this.txtEntry);
            this.grpAccount.Location = new System.Drawing.Point(12, 8);
            this.grpAccount.Name = "grpAccount";
            this.grpAccount.Size = new System.Drawing.Size(440, 218);
            this.grpAccount.TabIndex = 0;
            this.grpAccount.TabStop = false;
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(6, 22);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(110, 21);
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(122, 22);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(300, 21);
            this.txtAddress.TabIndex = 1;
            this.txtAddress.Leave += new System.EventHandler(this.txtAddress_Leave);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(6, 50);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(110, 21);
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(122, 50);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(300, 21);
            this.txtPassword.TabIndex = 2;
            // 
            // chkShowPwd
            // 
            this.chkShowPwd.Location = new System.Drawing.Point(122, 76);
            this.chkShowPwd.Name = "chkShowPwd";
            this.chkShowPwd.Size = new System.Drawing.Size(300, 20);
            this.chkShowPwd.TabIndex = 3;
            this.chkShowPwd.UseVisualStyleBackColor = true;
            this.chkShowPwd.CheckedChanged += new System.EventHandler(this.chkShowPwd_CheckedChanged);
            // 
            // lblServer
            // 
            this.lblServer.Location = new System.Drawing.Point(6, 102);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(110, 21);
            this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(122, 102);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(300, 21);
            this.txtServer.TabIndex = 4;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(6, 130);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(110, 21);
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(122, 130);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(80, 21);
            this.txtPort.TabIndex = 5;
            // 
            // chkSSL
            // 
            this.chkSSL.Location = new System.Drawing.Point(122, 156);
            this.chkSSL.Name = "chkSSL";
            this.chkSSL.Size = new System.Drawing.Size(300, 20);
            this.chkSSL.TabIndex = 6;
            this.chkSSL.UseVisualStyleBackColor = true;
            // 
            // lblEntry
            // 
            this.lblEntry.Location = new System.Drawing.Point(6, 182);
            this.lblEntry.Name = "lblEntry";
            this.lblEntry.Size = new System.Drawing.Size(110, 21);
            this.lblEntry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEntry
            // 
            this.txtEntry.Location = new System.Drawing.Point(122, 182);
            this.txtEntry.Name = "txtEntry";
            this.txtEntry.Size = new System.Drawing.Size(300, 21);
            this.txtEntry.TabIndex = 7;
            // 
            // grpInterval
            // 
            this.grpInterval.Controls.Add(this.lblIntervalPre);
            this.grpInterval.Controls.Add(this.numInterval);
            this.grpInterval.Controls.Add(this.lblIntervalPost);
            this.grpInterval.Controls.Add(this.chkDisabled);
            this.grpInterval.Location = new System.Drawing.Point(12, 232);
            this.grpInterval.Name = "grpInterval";
            this.grpInterval.Size = new System.Drawing.Size(440, 78);
            this.grpInterval.TabIndex = 8;
            this.grpInterval.TabStop = false;
            // 
            // lblIntervalPre
            // 
            this.lblIntervalPre.Location = new System.Drawing.Point(6, 22);
            this.lblIntervalPre.Name = "lblIntervalPre";
            this.lblIntervalPre.Size = new System.Drawing.Size(160, 21);
            this.lblIntervalPre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numInterval
            // 
            this.numInterval.Location = new System.Drawing.Point(172, 22);
            this.numInterval.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.numInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(60, 21);
            this.numInterval.TabIndex = 9;
            this.numInterval.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // lblIntervalPost
            // 
            this.lblIntervalPost.Location = new System.Drawing.Point(238, 22);
            this.lblIntervalPost.Name = "lblIntervalPost";
            this.lblIntervalPost.Size = new System.Drawing.Size(190, 21);
            this.lblIntervalPost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDisabled
            // 
            this.chkDisabled.Location = new System.Drawing.Point(122, 50);
            this.chkDisabled.Name = "chkDisabled";
            this.chkDisabled.Size = new System.Drawing.Size(300, 20);
            this.chkDisabled.TabIndex = 10;
            this.chkDisabled.UseVisualStyleBackColor = true;
            // 
            // grpSound
            // 
            this.grpSound.Controls.Add(this.chkPlaySound);
            this.grpSound.Controls.Add(this.txtSoundFile);
            this.grpSound.Controls.Add(this.btnBrowse);
            this.grpSound.Controls.Add(this.btnPlay);
            this.grpSound.Location = new System.Drawing.Point(12, 316);
            this.grpSound.Name = "grpSound";
            this.grpSound.Size = new System.Drawing.Size(440, 82);
            this.grpSound.TabIndex = 11;
            this.grpSound.TabStop = false;
            // 
            // chkPlaySound
            // 
            this.chkPlaySound.Location = new System.Drawing.Point(12, 22);
            this.chkPlaySound.Name = "chkPlaySound";
            this.chkPlaySound.Size = new System.Drawing.Size(410, 20);
            this.chkPlaySound.TabIndex = 12;
            this.chkPlaySound.UseVisualStyleBackColor = true;
            // 
            // txtSoundFile
            // 
            this.txtSoundFile.Location = new System.Drawing.Point(12, 50);
            this.txtSoundFile.Name = "txtSoundFile";
            this.txtSoundFile.Size = new System.Drawing.Size(250, 21);
            this.txtSoundFile.TabIndex = 13;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(268, 48);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 25);
            this.btnBrowse.TabIndex = 14;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(349, 48);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(75, 25);
            this.btnPlay.TabIndex = 15;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // lblTestState
            // 
            this.lblTestState.Location = new System.Drawing.Point(12, 404);
            this.lblTestState.Name = "lblTestState";
            this.lblTestState.Size = new System.Drawing.Size(440, 21);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(12, 430);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(93, 25);
            this.btnTest.TabIndex = 16;
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 430);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(93, 25);
            this.btnOK.TabIndex = 17;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(359, 430);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 25);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmAccount
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 466);
            this.Controls.Add(this.grpAccount);
            this.Controls.Add(this.grpInterval);
            this.Controls.Add(this.grpSound);
            this.Controls.Add(this.lblTestState);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmAccount_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            this.grpAccount.ResumeLayout(false);
            this.grpAccount.PerformLayout();
            this.grpInterval.ResumeLayout(false);
            this.grpSound.ResumeLayout(false);
            this.grpSound.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
