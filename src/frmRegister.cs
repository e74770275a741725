/*
 * Shows a registration dialog holding this machine's serial code. On load, the string from
 * AppComputer.GetSNInfo is Base64-encoded and broken into lines as wide as the separator. Those
 * lines are then framed between two separator lines in a multiline text box. Buttons copy the box
 * to the clipboard, open the order page, or close the dialog, and clicking the box also copies it.
 * Captions are replaced from AppLang when the form loads.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Drawing;

namespace EmailNotify
{
    public class frmRegister : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnCopy;

        private System.Windows.Forms.Button btnExit;

        private System.Windows.Forms.TextBox txtMacCode;

        private System.Windows.Forms.Button btnPurchase;

        private System.Windows.Forms.Label lblSN;

        public frmRegister()
        {
            this.InitializeComponent();
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Clipboard.SetDataObject(this.txtMacCode.Text);
            // Copies the whole framed text, separators included, then confirms with a localized
            // message.
            System.Windows.Forms.MessageBox.Show(AppLang.GetInnerLangText(4));
        }

        /// <summary>
        /// Runs on Load, so these localized captions override the English captions set in
        /// InitializeComponent.
        /// </summary>
        private void SetCtrlText()
        {
            this.Text = AppLang.GetLangText(57);
            this.btnCopy.Text = AppLang.GetLangText(69);
            this.btnExit.Text = AppLang.GetLangText(17);
            this.lblSN.Text = AppLang.GetInnerLangText(3) + ":";
            this.btnPurchase.Text = AppLang.GetInnerLangText(5);
        }

        private void btnPurchase_Click(object sender, System.EventArgs e)
        {
            AppCommon.OpenUrl(AppConfig.OrderPage);
        }

        private void frmRegister_Load(object sender, System.EventArgs e)
        {
            this.SetCtrlText();
            string separator = "=========================================";
            string snCode = AppEncrypt.Base64.Encrypt(AppComputer.GetSNInfo());
            string wrapped = "";
            // Each pass moves one separator-width chunk into wrapped. A code two and a half widths
            // long gives two full lines and leaves a half line in snCode. The strict comparison
            // keeps a code of exactly one width on a single line.
            for (int lineWidth = separator.Length; snCode.Length > lineWidth; snCode = snCode.Substring(lineWidth))
            {
                wrapped = wrapped + snCode.Substring(0, lineWidth) + System.Environment.NewLine;
            }
            wrapped += snCode;
            snCode = wrapped;
            this.txtMacCode.Text = separator + System.Environment.NewLine;
            this.txtMacCode.Text += snCode + System.Environment.NewLine;
            this.txtMacCode.Text += separator;
        }

        /// <summary>
        /// Copies the same framed text as btnCopy but shows no confirmation.
        /// </summary>
        private void txtMacCode_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Clipboard.SetDataObject(this.txtMacCode.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnExit is set as CancelButton, so pressing Escape closes the dialog as Exit does.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegister));
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.txtMacCode = new System.Windows.Forms.TextBox();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.lblSN = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.btnCopy.Location = new System.Drawing.Point(10, 190);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(117, 25);
            this.btnCopy.TabIndex = 0;
            this.btnCopy.Text = "Copy to clipboard";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(241, 190);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(56, 25);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.txtMacCode.Location = new System.Drawing.Point(10, 43);
            this.txtMacCode.Multiline = true;
            this.txtMacCode.Name = "txtMacCode";
            this.txtMacCode.Size = new System.Drawing.Size(288, 127);
            this.txtMacCode.TabIndex = 2;
            this.txtMacCode.Click += new System.EventHandler(this.txtMacCode_Click);
            this.btnPurchase.Location = new System.Drawing.Point(137, 190);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(94, 25);
            this.btnPurchase.TabIndex = 3;
            this.btnPurchase.Text = "Order online";
            this.btnPurchase.UseVisualStyleBackColor = true;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            this.lblSN.AutoSize = true;
            this.lblSN.Location = new System.Drawing.Point(12, 14);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(89, 12);
            this.lblSN.TabIndex = 4;
            this.lblSN.Text = "Serial Number:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.btnExit;
            base.ClientSize = new System.Drawing.Size(310, 229);
            base.Controls.Add(this.lblSN);
            base.Controls.Add(this.btnPurchase);
            base.Controls.Add(this.txtMacCode);
            base.Controls.Add(this.btnExit);
            base.Controls.Add(this.btnCopy);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "frmRegister";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Register";
            base.Load += new System.EventHandler(this.frmRegister_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
