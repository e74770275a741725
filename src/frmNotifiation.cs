/*
 * Builds a small top-most tool window that sits at the bottom-right of the primary screen's
 * working area and shows a message. It is hidden from the taskbar and its title comes from
 * AppLang. The caller may call AutoClose to close it after a delay, and may set objMain so that
 * clicking the message shows that window again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmailNotify
{
    /// <summary>
    /// 新邮件通知窗口, 显示在屏幕右下角
    /// </summary>
    public class frmNotifiation : Form
    {
        private IContainer components = null;
        private Label lblMsg;
        /// <summary>
        /// Owned by components, so disposing the form also disposes the timer.
        /// </summary>
        private Timer timerClose;

        //主窗口, 点击通知时显示
        public Form objMain;

        public frmNotifiation(string msg)
        {
            InitializeComponent();
            this.Text = AppLang.GetInnerLangText(1);
            lblMsg.Text = msg;
        }

        /// <summary>
        /// n 秒后自动关闭, 0 则不关闭
        /// </summary>
        public void AutoClose(int seconds)
        {
            // Zero or a negative number leaves the timer off, so the window stays until it is
            // closed; 5 gives an Interval of 5000 ms.
            if (seconds > 0)
            {
                timerClose.Interval = seconds * 1000;
                timerClose.Start();
            }
        }

        private void frmNotifiation_Load(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Runs after the size is known; for example, a working area ending at x=1920 and a
            // form 310 wide gives x=1610.
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
        }

        private void lblMsg_Click(object sender, EventArgs e)
        {
            //与点击系统托盘图标相同: 显示主窗口
            if (objMain != null)
            {
                // objMain stays null unless the caller sets it, and then a click does nothing.
                // Setting Visible before WindowState restores a window that was hidden or
                // minimized.
                objMain.Visible = true;
                objMain.WindowState = FormWindowState.Normal;
                objMain.BringToFront();
            }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from ticking again while Close runs.
            timerClose.Stop();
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
            this.components = new System.ComponentModel.Container();
            this.lblMsg = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Padding = new System.Windows.Forms.Padding(8);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Click += new System.EventHandler(this.lblMsg_Click);
            // 
            // timerClose
            // 
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // frmNotifiation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmNotifiation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmNotifiation_Load);
            this.ResumeLayout(false);
        }
    }
}
