/*
 * An about dialog that fills its labels from application settings and language-table text when it
 * loads, and shows one of two logos depending on the current language ID. InitializeComponent
 * creates the controls and wires the Load, button and link handlers. The Load handler then calls
 * SetCtrlText, which replaces the placeholder texts set at design time. The register button is
 * hidden on load, and the exit button also serves as the form's cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EmailNotify
{
public class frmAbout : Form
{
    private IContainer components;

    private PictureBox picLogoCN;

    private PictureBox picLogoEN;

    private Label lblQQ;

    private Label lblMSN;

    private Label lblSoftInfo;

    private Button btnRegister;

    private Button btnExit;

    private Label lblEmail;

    private Label lblVer;

    private Label lblDate;

    private LinkLabel lnkWebsite;

    public frmAbout()
    {
        this.InitializeComponent();
    }

    private void btnRegister_Click(object sender, EventArgs e)
    {
        frmRegister frm = new frmRegister();
        // The registration form is shown modally, so this dialog waits until it closes.
        frm.ShowDialog();
    }

    private void btnExit_Click(object sender, EventArgs e)
    {
        base.Close();
    }

    private void frmAbout_Load(object sender, EventArgs e)
    {
        this.SetCtrlText();
    }

    private void SetCtrlText()
    {
        this.btnRegister.Visible = false;
        // Language ID 0 keeps the EN logo and hides both the CN logo and the QQ label; any other
        // ID hides only the EN logo.
        if (AppLang.GetLangID() == 0)
        {
            this.picLogoCN.Visible = false;
            this.lblQQ.Visible = false;
        }
        else
        {
            this.picLogoEN.Visible = false;
        }
        this.lblQQ.Text = "QQ:" + AppConfig.QQ;
        this.lblMSN.Text = "MSN:" + AppConfig.MSN;
        this.lblEmail.Text = "Email:" + AppConfig.Email;
        this.lnkWebsite.Text = AppLang.GetLangText(70) + ":" + AppConfig.Website;
        this.lblVer.Text = AppLang.GetLangText(71) + ":" + AppConfig.ProductVersion;
        // Convert.ToDateTime throws if ReleaseDate can't be parsed, which would surface during
        // Load.
        this.lblDate.Text = AppLang.GetLangText(72) + ":" + Convert.ToDateTime(AppConfig.ReleaseDate).ToShortDateString();
        this.lblSoftInfo.Text = AppLang.GetInnerLangText(2);
        this.Text = AppLang.GetLangText(58);
        this.btnRegister.Text = AppLang.GetLangText(57);
        this.btnExit.Text = AppLang.GetLangText(17);
    }

    private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        AppCommon.OpenUrl(AppConfig.IntroPage);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAbout));
        this.picLogoCN = new PictureBox();
        this.picLogoEN = new PictureBox();
        this.lblQQ = new Label();
        this.lblMSN = new Label();
        this.lblSoftInfo = new Label();
        this.btnRegister = new Button();
        this.btnExit = new Button();
        this.lblEmail = new Label();
        this.lblVer = new Label();
        this.lblDate = new Label();
        this.lnkWebsite = new LinkLabel();
        ((ISupportInitialize) this.picLogoCN).BeginInit();
        ((ISupportInitialize) this.picLogoEN).BeginInit();
        base.SuspendLayout();
        this.picLogoCN.Image = EmailNotify.Properties.Resources.easewecn;
        this.picLogoCN.Location = new Point(8, 6);
        this.picLogoCN.Name = "picLogoCN";
        this.picLogoCN.Size = new Size(280, 80);
        this.picLogoCN.SizeMode = PictureBoxSizeMode.AutoSize;
        this.picLogoCN.TabIndex = 0;
        this.picLogoCN.TabStop = false;
        this.picLogoEN.Image = EmailNotify.Properties.Resources.easeween;
        this.picLogoEN.Location = new Point(9, 7);
        this.picLogoEN.Name = "picLogoEN";
        this.picLogoEN.Size = new Size(280, 80);
        this.picLogoEN.SizeMode = PictureBoxSizeMode.AutoSize;
        this.picLogoEN.TabIndex = 1;
        this.picLogoEN.TabStop = false;
        this.lblQQ.AutoSize = true;
        this.lblQQ.Location = new Point(12, 98);
        this.lblQQ.Name = "lblQQ";
        this.lblQQ.Size = new Size(23, 12);
        this.lblQQ.TabIndex = 2;
        this.lblQQ.Text = "QQ:";
        this.lblMSN.AutoSize = true;
        this.lblMSN.Location = new Point(12, 116);
        this.lblMSN.Name = "lblMSN";
        this.lblMSN.Size = new Size(29, 12);
        this.lblMSN.TabIndex = 3;
        this.lblMSN.Text = "MSN:";
        this.lblSoftInfo.AutoSize = true;
        this.lblSoftInfo.Location = new Point(12, 203);
        this.lblSoftInfo.Name = "lblSoftInfo";
        this.lblSoftInfo.Size = new Size(53, 12);
        this.lblSoftInfo.TabIndex = 4;
        this.lblSoftInfo.Text = "SoftInfo";
        this.btnRegister.Location = new Point(0x15, 245);
        this.btnRegister.Name = "btnRegister";
        this.btnRegister.Size = new Size(80, 0x19);
        this.btnRegister.TabIndex = 5;
        this.btnRegister.Text = "Register";
        this.btnRegister.UseVisualStyleBackColor = true;
        this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
        this.btnExit.DialogResult = DialogResult.Cancel;
        this.btnExit.Location = new Point(0xc3, 246);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new Size(80, 0x19);
        this.btnExit.TabIndex = 6;
        this.btnExit.Text = "Exit";
        this.btnExit.UseVisualStyleBackColor = true;
        this.btnExit.Click += new EventHandler(this.btnExit_Click);
        this.lblEmail.AutoSize = true;
        this.lblEmail.Location = new Point(12, 0x86);
        this.lblEmail.Name = "lblEmail";
        this.lblEmail.Size = new Size(41, 12);
        this.lblEmail.TabIndex = 7;
        this.lblEmail.Text = "Email:";
        this.lblVer.AutoSize = true;
        this.lblVer.Location = new Point(12, 172);
        this.lblVer.Name = "lblVer";
        this.lblVer.Size = new Size(53, 12);
        this.lblVer.TabIndex = 9;
        this.lblVer.Text = "Version:";
        this.lblDate.AutoSize = true;
        this.lblDate.Location = new Point(0x8b, 172);
        this.lblDate.Name = "lblDate";
        this.lblDate.Size = new Size(0x53, 12);
        this.lblDate.TabIndex = 10;
        this.lblDate.Text = "Release Date:";
        this.lnkWebsite.AutoSize = true;
        this.lnkWebsite.Location = new Point(12, 0x98);
        this.lnkWebsite.Name = "lnkWebsite";
        this.lnkWebsite.Size = new Size(0x35, 12);
        this.lnkWebsite.TabIndex = 11;
        this.lnkWebsite.TabStop = true;
        this.lnkWebsite.Text = @"Website:";
        this.lnkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
        base.AutoScaleDimensions = new SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnExit;
        base.ClientSize = new Size(0x12b, 278);
        base.Controls.Add(this.lnkWebsite);
        base.Controls.Add(this.lblDate);
        base.Controls.Add(this.lblVer);
        base.Controls.Add(this.lblEmail);
        base.Controls.Add(this.btnExit);
        base.Controls.Add(this.btnRegister);
        base.Controls.Add(this.lblSoftInfo);
        base.Controls.Add(this.lblMSN);
        base.Controls.Add(this.lblQQ);
        base.Controls.Add(this.picLogoEN);
        base.Controls.Add(this.picLogoCN);
        base.Icon = (Icon) resources.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.Name = "frmAbout";
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "frmAbout";
        base.Load += new EventHandler(this.frmAbout_Load);
        ((ISupportInitialize) this.picLogoCN).EndInit();
        ((ISupportInitialize) this.picLogoEN).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
}
