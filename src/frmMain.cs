/*
 * Main window of a tray-resident POP3 mail notifier. On load it may ask for a password, loads the
 * accounts from the XML account file into lvEmail, and starts its timers. Each one-second
 * timerChecker tick starts a worker thread running CheckEmail when none is alive. CheckEmail walks
 * the rows, counts down each row's next-check column, and at the end of the countdown logs in over
 * POP3. It then compares message ids with those saved earlier and builds a notice, which is shown
 * as a popup and prepended to the log box; the box saves itself to a file on every change.
 * IsRuning, IsChecking and firstcheck are shared by the timers, the worker and the Start/Stop
 * handlers, and RunChecker toggles between running and stopped. When a marker folder exists
 * (m_local), extra timers poll download URLs, web feedback counters and local trading endpoints
 * inside fixed weekday time windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using EmailNotify.Properties;
using System.Media;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

namespace EmailNotify
{
    /// <summary>
    /// MainWindow
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Menu flags for RemoveMenu. MF_BYCOMMAND makes the position argument a command id rather
        /// than an index, so SC_CLOSE can be passed directly.
        /// </summary>
        public const int MF_BYCOMMAND = 0x00000000;
        public const int MF_DISABLED = 0x00000002;
        public const int MF_GRAYED = 0x00000001;

        /// <summary>
        /// Command id of the Close entry in the window's system menu. The constructor removes it,
        /// so the system menu has no Close entry.
        /// </summary>
        public const int SC_CLOSE = 0xF060;

        private DateTime DTLastCheckFX = DateTime.Now.AddDays(-10);
        /// <summary>
        /// Seeded ten days in the past so the first CheckServerFilesExist call passes its 8-hour
        /// throttle at once.
        /// </summary>
        private DateTime DTLastCheckServerFiles = DateTime.Now.AddDays(-10);
        /// <summary>
        /// Missing URLs from the last server-file pass, one per line. Empty means the last pass
        /// found every file and selects the 8-hour throttle. Non-empty selects the 60-minute retry
        /// throttle.
        /// </summary>
        private string gServerFilesNotFound = "";
        
        /// <summary>
        /// Public and static, and handed to AppXML in the constructor, so AppXML reads and writes
        /// the same file that InitEmailListViewItem loads into the list.
        /// </summary>
        public static string cfgAccountPath = AppFile.GetCurExeRootPath() + "\\account.cfg";
        private string cfgAppPath = AppFile.GetCurExeRootPath() + "\\notifier.cfg";
        /// <summary>
        /// Holds the log box text. The box is filled from this file on load, and txtLog_TextChanged
        /// rewrites the whole file on each change. Load deletes the file once it passes 5 MB.
        /// </summary>
        private string NoticeFilePath = AppFile.GetCurExeRootPath() + "\\email.log";
        private string LogFilePath = AppFile.GetCurExeRootPath() + "\\notifier.log";
        /// <summary>
        /// Written by CheckWebsiteIsOnline and CheckWebsiteNotify, with the newest entry first.
        /// Load deletes the file once it is larger than 1024000 bytes.
        /// </summary>
        private string WebsiteNotifyLogPath = AppFile.GetCurExeRootPath() + "\\webcheck.log";
        private string FXFtpLogPath = AppFile.GetCurExeRootPath() + "\\fxftp.log";
        private string FXFileLogPath = AppFile.GetCurExeRootPath() + "\\fxfile.log";
        /// <summary>
        /// Given in minutes here and multiplied by 60 in frmMain_Load, giving 300. m_LWTick rises
        /// by one per CheckEmail run and resets after reaching 300, so the feedback query runs once
        /// every 301 runs.
        /// </summary>
        private int m_GetLWCountInterval = 5; //5min
        /// <summary>
        /// Becomes 60 after load. m_ICTick starts at 0, so the first chat query comes on the 61st
        /// CheckEmail run and then once every 61 runs.
        /// </summary>
        private int m_GetIChatInterval = 1;// 1 min

        /// <summary>
        /// When true, timerChecker_Tick starts no worker. It is public, so other code can set it.
        /// </summary>
        public bool Stoped;

        //是否在运行状态
        private bool IsRuning;

        //是否正在检测
        private bool IsChecking;

        //启动时间
        private string StartRunTime;

        //是否联网成功
        private bool connSuccess = false;

        ///是否由于最新邮件数为0而未弹出提示
        private bool promptNoNewEmail;

        /// <summary>
        /// Latches so that CheckEmail starts timerRestart at most once after a run in which no
        /// mailbox connected.
        /// </summary>
        private bool timerRestartStarted;

        /// <summary>
        /// True at startup and again on each RunChecker start. While true, CheckEmail checks every
        /// enabled row without waiting for its countdown. The end of the run clears it, and a run
        /// that has no notice gets a status line instead, so the first pass always gives a popup.
        /// </summary>
        private bool firstcheck = true;
        /// <summary>
        /// One-shot flag. The "max mail count" message box appears at most once per process,
        /// however many accounts exceed 600 messages.
        /// </summary>
        private bool alertMaxMailCount = true;

        private string m_localPCHardSN = "";

        /// <summary>
        /// Seeded in load from the day, hour, minute and second written one after another. For
        /// example, day 5, 14:03:09 gives "51439", which parses to 51439. ShowAD sends it as the
        /// sdi query value and then increments it.
        /// </summary>
        private int mShowADIndex = 0;
        /// <summary>
        /// Counts banner navigations. ShowAD returns once this exceeds 10, so at most eleven
        /// navigations happen.
        /// </summary>
        private int mShowADCount = 0;
        /// <summary>
        /// Constructor
        /// </summary>
        public frmMain()
        {
            // Set before InitializeComponent and before the Load handler, so every AppXML read and
            // write, including those in CheckEmail and DeleteAccount, targets the account file.
            AppXML.XMLFilePath = cfgAccountPath;
            InitializeComponent();
            // Reading Handle forces the window handle to exist. A bRevert of 0 returns the current
            // system menu so it can be changed.
            IntPtr h = GetSystemMenu(Handle, 0);
            // Removes the Close command by id from the system menu. Closing is still handled by
            // frmMain_FormClosing for the other close paths.
            RemoveMenu(h, SC_CLOSE, MF_BYCOMMAND | MF_DISABLED | MF_GRAYED);
        }

        /// <summary>
        /// Win32 imports from user32. The system-menu pair is used by the constructor; the window
        /// lookup, placement and visibility calls are used by SetMT4AlertWinOnTop.
        /// </summary>
        [DllImport("User32.dll ")]

        public static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);//Get Form Colse Button

        [DllImport("User32.dll ")]

        public static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);//Form Colse Button

        /// <summary>
        /// A null class name makes FindWindow match top-level windows by title only. It returns
        /// IntPtr.Zero when nothing matches.
        /// </summary>
        [DllImport("User32.dll ")]

        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("User32.dll ")]

        private static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

        /// <summary>
        /// Lets SetMT4AlertWinOnTop skip windows that exist but are hidden.
        /// </summary>
        [DllImport("User32.dll ")]

        private static extern bool IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void frmMain_Load(object sender, EventArgs e)
        {
            AppComputer.GetSNInfo();
            //如果密码为空，请输入密码
            if (Program.command.IndexOf("|auto|") < 0)
            {
                // This gate runs only when the command line lacks the "|auto|" marker. Type 1 is
                // used when no value is stored and "ept" is not "1". Type 2 is used when a value
                // exists but the decoded "rme" flag is not "1". Any result other than OK exits.
                frmPassword pwd = new frmPassword();
                // An empty stored value together with an "ept" flag of "1" skips the dialog
                // entirely.
                if (AppConfig.GetConfig(Program.lpname, "value") == "")
                {
                    if (AppConfig.GetConfig(Program.lpname, "ept") != "1")
                    {
                        pwd.type = 1;
                        DialogResult rst = pwd.ShowDialog();
                        if (rst != DialogResult.OK)
                        {
                            // Application.Exit only asks the message loop to end, so the return is
                            // needed to stop the rest of the setup from running.
                            Application.Exit();
                            return;
                        }
                    }
                }
                else
                    if (AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname, "rme")) != "1")
                    {
                        // Reached when a value is stored but the Base64-decoded "rme" flag is not
                        // "1". In that case the dialog must be confirmed again on each launch.
                        pwd.type = 2;
                        DialogResult rst = pwd.ShowDialog();
                        if (rst != DialogResult.OK)
                        {
                            Application.Exit();
                            return;
                        }
                    }
            }

            // Trimmed by deleting the file, not truncating it. The next write starts it again from
            // empty.
            if (AppFile.GetFileSize(WebsiteNotifyLogPath) > 1024000)
            {
                AppFile.DeleteFile(WebsiteNotifyLogPath);
            }

            AppConfig.SetInitValue();
                
            // Set only when automatic mode is requested and at least one account exists. It then
            // delays the start through timerAutoCheck instead of running at once.
            bool fAutoCheck = false;
            //加载账号列表
            this.InitEmailListViewItem();
            //如果参数中含有 “auto|”
            //自动开始、转为小窗口
            if (AppConfig.GetConfig("AutoCheck") == "1"
                || Program.command.IndexOf("|auto|") > -1)
            {
                // Without accounts, auto mode neither hides the window nor schedules a start.
                // timerHide has a 1 ms interval, so the window hides on its first tick.
                if (this.lvEmail.Items.Count > 0)
                {
                    timerHide.Enabled = true;
                    fAutoCheck = true;
                }
            }
            //重启
            timerRestart.Interval = 300000;
            // Runs with a 300000 ms (five-minute) interval from load onward. Each tick restarts
            // checking until some mailbox has connected, and then the timer turns itself off.
            timerRestart.Enabled = true;
            //设置控件文本
            this.SetCtrlText();

            //使toolstrip1位置如一
            toolStrip1.Top = 100;

            // Turns the minute counts into counts of CheckEmail runs. This happens once per load,
            // because the fields are instance fields.
            m_GetLWCountInterval *= 60; //convert to second
            m_GetIChatInterval *= 60;

            //添加查看、删除、检测、发送电子邮件的快捷菜单
            this.lvEmail.ContextMenuStrip = contextMenuStrip1;


            // Padded to 20 characters so the status label keeps a minimum width.
            this.tslProcess.Text = AppLang.GetInnerLangText(0).PadRight(20);
            this.tslState.Text = "";

            //系统托盘菜单
            System.Windows.Forms.MenuItem menuItem1 = new System.Windows.Forms.MenuItem(AppLang.GetLangText(38));
            // The tray menu has a single item, which exits the application through
            // menuItem1_Click.
            menuItem1.Click += new System.EventHandler(this.menuItem1_Click);

            this.notifyIcon1.Text = AppLang.GetInnerLangText(1);
            // The tray uses the classic ContextMenu with the one exit item. Clicking the icon
            // restores the window through notifyIcon_Click.
            this.notifyIcon1.ContextMenu = new System.Windows.Forms.ContextMenu(new[] { menuItem1 });
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon_Click);

            // Lays out the banner, splitter, list and log before the splitter distance is set
            // below.
            OnResize();


            //编辑菜单
            menuDel.Enabled = false;
            // The selection-dependent commands start disabled. ChangeEditMenuState turns them on
            // again on mouse movement when a row is selected.
            menuProperties.Enabled = false;
            menuGetPwd.Enabled = false;
            menuEnterEmailbox.Enabled = false;
            //工具栏
            btnToolStop.Enabled = false;
            // Toolbar counterparts of the disabled menu items, kept in step by
            // ChangeEditMenuState.
            btnToolDelete.Enabled = false;
            btnToolProperties.Enabled = false;
            btnToolEntry.Enabled = false;
            // "Check now" is only meaningful while running. RunChecker turns it on when starting
            // and off when stopping.
            conMenuCheckNow.Enabled = false;

            //将分隔条初始化为界面高度的0.4
            this.splitContainer1.SplitterDistance = Convert.ToInt32(Height * 0.4);


            // Restores the previous log. Setting Text raises txtLog_TextChanged, which writes the
            // same content back to the file.
            this.txtLog.Text = AppFile.ReadFile(NoticeFilePath);

            if (fAutoCheck)
            {
                // 120000 ms is two minutes. timerAutoCheck_Tick then stops itself and starts
                // checking once.
                timerAutoCheck.Interval = 120000; //2 min
                timerAutoCheck.Enabled = true;
            }

            try
            {

                // 1024 * 1024 * 5 is 5,242,880 bytes. Either log is deleted past that size, and
                // any exception from the size checks or deletes is ignored.
                if (AppFile.GetFileSize(NoticeFilePath) > 1024 * 1024 * 5)
                    AppFile.DeleteFile(NoticeFilePath);

                if (AppFile.GetFileSize(LogFilePath) > 1024 * 1024 * 5)
                    AppFile.DeleteFile(LogFilePath);
            }
            catch
            {
            }

            // m_local becomes true if any of the three marker folders exists. It gates all the
            // extra monitoring: server files, feedback counters, the chat check, the trading
            // triggers and the editor check.
            if (AppFile.FolderExists("E:\\LANNOVIA\\LANNOVIA") || AppFile.FolderExists("C:\\LANNOVIA\\") || AppFile.FolderExists("D:\\LANNOVIA\\"))
            {
                m_local = true;
            }


            // Example trace: day 12, hour 9, minute 5, second 30 gives "129530", so the first
            // banner request carries sdi=129530.
            mShowADIndex = Convert.ToInt32(DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString());
            ShowAD();

            if (m_local)
            {
                // The editor check runs every 60000 ms (one minute), and timerMisc runs every
                // 10000 ms (ten seconds).
                timerCheckEditor.Interval = 1 * 60 * 1000;
                timerCheckEditor.Start();

                timerMisc.Interval = 1 * 10 * 1000;
                timerMisc.Start();

                // Runs the trading checks immediately so the first result does not wait for the
                // first timerMisc tick.
                CheckStockTrigger();
                CheckFuturesTrigger();

                // Runs on the UI thread, so the window waits for every HTTP existence check before
                // load finishes.
                CheckServerFilesExist();
            }
        }

        private void ShowAD()
        {
            // Stops after eleven calls, because the count goes 0 to 10 and returns only when it is
            // above 10.
            if (mShowADCount > 10)
                return;

            // Builds the banner URL from the configured page with the language id, symbol,
            // version, computer name and rotating index as query values.
            string url = AppConfig.ADPage;
            url += "?lang=" + AppLang.GetLangID();
            url += "&sn=" + AppComputer.GetSymbol();
            url += "&ver=" + AppConfig.ProductVersion;
            url += "&pn=" + AppSystem.GetComputerName();
            url += "&sdi=" + mShowADIndex.ToString();

            webBrowser1.Navigate(url);

            // The index moves on each call so successive requests carry different sdi values.
            mShowADIndex ++;
            mShowADCount ++;
        }

   
        private void SetMT4AlertWinOnTop()
        {
            // Only active when a marker folder was found at load.
            if (!m_local)
                return;

            // Looks for a top-level window by its English title, then by a localized title if the
            // first is not found.
            IntPtr h = FindWindow(null, "Alert");
            if (h == IntPtr.Zero)
                h = FindWindow(null, "警报");
            // A visible match is repositioned with zero position and size, so the flags passed
            // decide how the window is placed.
            if (h != IntPtr.Zero)
                if(IsWindowVisible(h))
                    SetWindowPos(h, -1, 0, 0, 0, 0, 3);
        }

        private void CheckServerFilesExist()
        {
            // Does nothing unless a marker folder exists.
            if (!m_local)
                return;

            // Chooses the throttle. After a clean pass it waits 8 hours; after a pass with missing
            // files it retries after 60 minutes. For example, a miss found at 10:00 is checked
            // again from 11:00.
            if (gServerFilesNotFound == "")
            {
                if (AppDate.DateDiff(AppDate.DateInterval.Hour, DTLastCheckServerFiles, DateTime.Now) < 8)
                    return;
            }
            else
            {
                if (AppDate.DateDiff(AppDate.DateInterval.Minute, DTLastCheckServerFiles, DateTime.Now) < 60)
                    return;
            }
            // Clears the list and stamps the time before any request. A pass that throws still
            // counts for the throttle and leaves an empty list, which selects the 8-hour wait.
            gServerFilesNotFound = "";
            DTLastCheckServerFiles = DateTime.Now;
            try
            {
                string url = "";
                int index = 0;
                // Fixed capacity of 100 slots. Only the slots filled below are checked; the rest
                // stay null.
                string[] allfiles = new string[100];

                // URLs listed in order; index counts the filled slots.
                allfiles[index++] = "http://www.vendor-b.example/files/LordeLiaMT4TradeCopier.exe";
                allfiles[index++] = "http://www.vendor-b.example/files/LordeLiaMT5TradeCopier.exe";
                allfiles[index++] = "http://www.vendor-b.example/files/LordeLiaRemoteTradeCopier4.exe";
                allfiles[index++] = "http://www.vendor-b.example/files/LordeLiaRemoteTradeCopier5.exe";

                allfiles[index++] = "http://www.vendor-a.example/files/lordelia_mt4gendan.exe";
                allfiles[index++] = "http://www.vendor-a.example/files/lordelia_mt5gendan.exe";
                allfiles[index++] = "http://www.vendor-a.example/files/lordelia_mt4gendan_net.exe";
                allfiles[index++] = "http://www.vendor-a.example/files/lordelia_mt5gendan_net.exe";
                allfiles[index++] = "http://www.vendor-a.example/files/lordelia_mt5gendan_tw.exe";
                allfiles[index++] = "http://www.vendor-a.example/files/lordelia_mt5gendan_tw_net.exe";

                allfiles[index++] = "http://www.vendor-c.example/files/lordelia_torlania.exe";
                allfiles[index++] = "http://www.vendor-c.example/files/lordelia_torlania.zip";
                allfiles[index++] = "http://www.vendor-a.example/soft/files/FTP_ActiveX_Control_cn.exe";

                allfiles[index++] = "http://www.vendor-b.example/files/lordelia_fxalerter.exe";
                allfiles[index++] = "http://www.vendor-a.example/soft/files/Forex_Price_Alerter_cn.exe";
                allfiles[index++] = "http://www.vendor-a.example/soft/files/Forex_Price_Alerter_cn.zip";

                // Scans all 100 slots and skips the null ones, so adding a URL needs only another
                // assignment while the total stays within 100.
                for (index = 0; index < 100; index++)
                {
                    url = allfiles[index];
                    if (string.IsNullOrEmpty(url))
                        continue;

                    if (AppWeb.HttpFileExists(url) == false)
                    {
                        url = url.Replace("http://", "");
                        gServerFilesNotFound += url + Environment.NewLine;
                    }
                }

                if (string.IsNullOrEmpty(gServerFilesNotFound) == false)
                {
                    // The header is added only when something is missing, so an empty string keeps
                    // meaning "all found".
                    gServerFilesNotFound = "NotFound:" + Environment.NewLine + gServerFilesNotFound;

                    // The log entry is the timestamp, five spaces, then the message. Every
                    // following line is indented by the timestamp length plus five so it lines up
                    // under the first. For example, a 19-character timestamp gives a 24-space
                    // indent.
                    string ss = DateTime.Now.ToString() + "".PadRight(5) + gServerFilesNotFound.Replace(Environment.NewLine, Environment.NewLine + "".PadRight(DateTime.Now.ToString().Length + 5)) + Environment.NewLine;
                    // Newest entries go at the top. The Text change also rewrites the notice file.
                    txtLog.Text = ss + txtLog.Text;

                    // An auto-close value of 0 is passed to the popup's AutoClose.
                    ShowNotice(gServerFilesNotFound, 0);
                }

            }
            catch (Exception ex)
            {
                // Any failure while checking is reported in a message box with a fixed prefix.
                MessageBox.Show("ERR#SVRFILE#" + ex.Message);
            }
        }
        /// <summary>
        /// 检测定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerChecker_Tick(object sender, EventArgs e)
        {
            //如果已经停止检测
            if (Stoped)
                return;

            //如果正在进行检测
            if (IsChecking || (trdChecker != null && trdChecker.IsAlive))
                return;

            //开启多线程
            Control.CheckForIllegalCrossThreadCalls = false;
            // One new thread per run. The guard above lets at most one run at a time, and with
            // CheckForIllegalCrossThreadCalls off the worker updates the list and status controls
            // directly.
            trdChecker = new Thread(new ThreadStart(CheckEmail));
            // The thread is kept in trdChecker so the tick guard and btnToolStop_Click can find
            // it.
            trdChecker.Start();
        }
        /// <summary>
        /// 检验本程序是否过期
        /// </summary>
        /// <returns></returns>
        private bool CheckDate()
        {
            // Compares whole days from the configured release date to now. For example, a release
            // 100 days ago against a limit of 90 fails.
            bool result = true;
            DateTime curday = DateTime.Now;
            int dayDiff = AppDate.DateDiff(AppDate.DateInterval.Day, Convert.ToDateTime(AppConfig.ReleaseDate), curday);
            // On expiry it turns off timerChecker and the toolbar, shows a message and opens the
            // intro page. A disabled toolbar also lets frmMain_FormClosing allow a real close.
            if (dayDiff > AppConfig.PromptOuttimeDay)
            {
                result = false;
                timerChecker.Enabled = false;
                toolStrip1.Enabled = false;
                MessageBox.Show(AppLang.GetInnerLangText(11));
                AppCommon.OpenUrl(AppConfig.IntroPage);
            }

            return result;
        }

        /// <summary>
        /// 在此方法中完成对邮箱账户的检验
        /// </summary>
        private void CheckEmail()
        {
            // Returns before IsChecking is set, so an expired run leaves the flags unchanged.
            if (!CheckDate())
                return;

            //通知文本
            StringBuilder sbNotice = new StringBuilder();
            //声音文件
            string soundFile = "";

            // Stays true for the whole run. It is cleared only at the end of the method, after the
            // notice has been handled.
            IsChecking = true;
            try
            {
                //邮件服务器地址
                string host = "";
                string key = "";
                //帐号登录密码（解密后的）
                string password = "";

                //端口
                int port = 110;

                //是否使用 SSL通讯
                bool ssl = false;

                // uids collects this pass's ids as "id#id#". oldUids is the saved list with a
                // leading "#", so every saved id can be matched as "#id#". For example, saved
                // "a#b#" becomes "#a#b#", which contains "#b#" but not "#c#".
                string uids = "";
                string mailbox = "";
                string oldUids = "";

                // Reset per account so each account's notice line counts only its own new
                // messages.
                int newmailCount = 0;

                int mailCount = 0;

                // Created blank so the finally block always has a client to disconnect, even when
                // an account fails before its own client is built.
                Pop3MailClient popClient = new Pop3MailClient("", 110, false, "", "");

                // Rows are read in their list order on the worker thread. Rows added or removed
                // from the UI during a run can affect the loop.
                foreach (ListViewItem item in this.lvEmail.Items)
                {
                    // Clearing IsRuning in RunChecker ends the loop at the next account, without
                    // waiting for the remaining rows.
                    if (!IsRuning)
                        break;
                    // Per-account counters are cleared so a failed account does not reuse the last
                    // account's values.
                    mailCount = 0;
                    uids = "";
                    newmailCount = 0;

                    //到设置中读取对应的邮箱账户信息

                    mailbox = item.Text;

                    //fist run
                    if (firstcheck)
                        item.SubItems[3].Text = item.SubItems[2].Text;
                    //如果禁用该邮箱的自动验证（注：列表中的间隔时间列值不为“-”时，则视为开启自动验证）
                    if (item.SubItems[3].Text == "-")
                    {
                        // "-" in the countdown column marks a disabled account, as set by
                        // InitEmailListViewItem from the disabled attribute.
                        continue;
                    }
                    //倒计时
                    if (item.SubItems[3].Text != "00:00:01" && !firstcheck)
                    {
                        // Each run takes one second off the countdown, and the row is checked on
                        // the run after it shows "00:00:01". For example, "00:00:03" goes to
                        // "00:00:02", then to "00:00:01", and the next run checks it.
                        // conMenuCheckNow_Click writes "00:00:01" to force this.
                        item.SubItems[3].Text = CountdownSecond(item.SubItems[3].Text);
                        continue;
                    }
                    
                    // The countdown restarts from the row's interval before connecting, so a
                    // failed login still waits a full interval.
                    tslState.Text = "";
                    item.SubItems[3].Text = item.SubItems[2].Text;
                    // The Base64 address is the account's key in AppXML. DeleteAccount uses the
                    // same key to remove it.
                    key = AppEncrypt.Base64.Encrypt(mailbox);
                    tslProcess.Text = string.Format(AppLang.GetLangText(78), mailbox);
                    // Shows the in-progress state in the row and the status bar before the network
                    // calls block.
                    item.SubItems[6].Text = AppLang.GetLangText(79);
                    Application.DoEvents();
                    try
                    {
                        // The password stays empty unless MemHoldsLoginPassword accepts the stored
                        // "mem" value together with the stored password. Only then is the password
                        // Base64-decoded.
                        password = "";
                        if (AppConfig.MemHoldsLoginPassword(AppXML.DocRead(key, "mem"), AppXML.DocRead(key, Program.pwdkeyname)))
                        {
                            password = AppEncrypt.Base64.Decrypt(AppXML.DocRead(key, Program.pwdkeyname));
                        }
                        

                        // Host, port and SSL come from AppCfgPop, keyed by the address. An empty
                        // port falls back to 110.
                        host = AppCfgPop.GetConfig(mailbox, "host");
                        // The leading "#" lets the first saved id match the "#id#" pattern used
                        // below.
                        oldUids = "#" + AppXML.DocRead(key, "uids");


                        if (!string.IsNullOrEmpty(AppCfgPop.GetConfig(mailbox, "port")))
                            port = Convert.ToInt32(AppCfgPop.GetConfig(mailbox, "port"));
                        else
                            port = 110;

                        // Only a stored "1" turns SSL on. Any other value, including an empty one,
                        // leaves it off.
                        ssl = AppCfgPop.GetConfig(mailbox, "ssl") == "1" ? true : false;

                        // Addresses on one alias domain get a fixed domain suffix appended before
                        // login, which changes the text used in notices too.
                        if (mailbox.EndsWith("mail-alias.example"))
                        {
                            mailbox = mailbox + "@gmail.com";
                        }
                        if (mailbox.IndexOf("vendor-a.example") > 0)
                        {
                            popClient = new Pop3MailClient(host, port, ssl, mailbox, password);
                        }
                        else
                        {
                            popClient = new Pop3MailClient(host, port, ssl, mailbox.Substring(0, mailbox.LastIndexOf("@")), password);
                        }

                        // A failed connect throws and lands in this account's catch. The remaining
                        // accounts are still checked.
                        popClient.Connect();

                        // Latches true after any successful connect and is not reset here.
                        // timerRestart_Tick then stops the restart timer on its next tick.
                        connSuccess = true;

                        //获取邮件唯一标识ID
                        List<EmailUid> li_uid = new List<EmailUid>();
                        // The unique-id list is tried first. Its length is the mailbox size, and
                        // any id missing from the saved list counts as new.
                        if (popClient.GetUniqueEmailIdList(out li_uid))
                        {
                            mailCount = li_uid.Count;
                            foreach (EmailUid uid in li_uid)
                            {
                                uids += uid.Uid + "#";
                                if (!oldUids.Contains("#" + uid.Uid + "#"))
                                {
                                    newmailCount++;
                                    // Only the first account with new mail and sound enabled picks
                                    // the sound file. Later accounts do not replace it within the
                                    // same run.
                                    if (soundFile == "" && AppXML.DocRead(key, "playsound") == "1")
                                    {
                                        soundFile = AppXML.DocRead(key, "soundfile");
                                    }
                                }
                            }
                        }
                        else //获取邮件标识ID
                        {
                            // Fallback when unique ids are not supported. Messages are numbered 1
                            // to count, and each message's header is fetched to build an id.
                            List<int> li_id = new List<int>();
                            if (popClient.GetEmailIdList(out li_id))
                            {
                                mailCount = li_id.Count;
                                string header = "";
                                string newUid = "";
                                string hostname;
                                int pos;
                                for (int i = 1; i <= mailCount; i++)
                                {
                                    //获取邮件标头
                                    if (popClient.GetEmailHeader(i, out header))
                                    {
                                        //获取邮件标头信息，
                                        //将标头信息 Date+Sender作为邮件标识

                                        //目的是为了在邮箱系统不支持UID方式时调用
                                        EmailInfo einfo = popClient.GetHeaderInfo(header);
                                        // The built id is the header Date with spaces, slashes,
                                        // colons, hyphens and every "0" removed. The sender part
                                        // is appended below.
                                        newUid = einfo.Date.Replace(" ", "").Replace("/", "").Replace(":", "").Replace("-", "").Replace("0", "");
                                        //对于包含二级域名的address进行分隔处理

                                        hostname = einfo.Sender;
                                        pos = hostname.IndexOf("@");

                                        if (pos > -1)
                                        {

                                            pos = hostname.IndexOf(".", pos + 1);

                                            if (pos > -1)
                                            {
                                                einfo.Sender = hostname.Substring(0, pos);
                                            }
                                        }

                                        // Strips "@", ".", "-" and "_" from the sender, so the
                                        // example above adds "abmail" to the date part.
                                        newUid += einfo.Sender.Replace("@", "").Replace(".", "").Replace("-", "").Replace("_", "");
                                        uids += newUid + "#";
                                        if (!oldUids.Contains("#" + newUid + "#"))
                                        {
                                            newmailCount++;
                                            if (soundFile == "" && AppXML.DocRead(key, "playsound") == "1")
                                            {
                                                soundFile = AppXML.DocRead(key, "soundfile");
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // If both id listings fail, the status column gets the failure
                                // text, and the throw routes it to the catch below.
                                item.SubItems[6].Text = AppLang.GetLangText(74);
                                throw new Exception(item.SubItems[6].Text);
                            }
                        }

                        //显示通知信息
                        if (!string.IsNullOrEmpty(item.SubItems[1].Text))
                        //第一次验证时所读的新邮件数不通知
                        {
                            //开始验证时标志以 0为邮件数则不弹出 通知断口
                            this.promptNoNewEmail = true;
                            // New mail is reported only when the count column already had a value,
                            // so the first read of an account, with no saved number, raises no
                            // alert. promptNoNewEmail records that at least one account got this
                            // far.
                            if (newmailCount > 0)
                            {
                                // For more than one message, the language template has "email"
                                // replaced with "emails".
                                if (newmailCount > 1)
                                    sbNotice.Append(string.Format(AppLang.GetLangText(0).Replace("email", "emails"), mailbox, newmailCount.ToString()));
                                else
                                    sbNotice.Append(string.Format(AppLang.GetLangText(0), mailbox, newmailCount.ToString()));
                                sbNotice.Append(Environment.NewLine);
                            }
                        }
                        //将邮件数和检验时间保存到账户配置文件中
                        if (mailCount > 0)
                        {
                            // Count, time and id list are saved only when the mailbox has
                            // messages. An empty mailbox keeps the previously saved values.
                            AppXML.DocWrite(key, "time", DateTime.Now.ToString());
                            AppXML.DocWrite(key, "number", mailCount.ToString());
                            AppXML.DocWrite(key, "uids", uids);
                            item.SubItems[1].Text = mailCount.ToString();
                        }
                        // The last-check time and the success state are updated on every
                        // successful pass, including empty ones.
                        item.SubItems[5].Text = DateTime.Now.ToString();
                        item.SubItems[6].Text = AppLang.GetLangText(73);

                        // Above 600 messages the row's state is replaced with a warning. The
                        // message box is shown only the first time this happens in the process.
                        if (mailCount > 600)
                        {
                            item.SubItems[6].Text = "Up to max mail count!";
                            if (alertMaxMailCount)
                            {
                                alertMaxMailCount = false;
                                MessageBox.Show(item.SubItems[0].Text + "\n" + item.SubItems[6].Text);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //如果提示中含有"it is being used"则表示邮箱系统不允许单用户进行重复登录操作，所以忽略此错误信息

                        if (ex.Message.IndexOf("it is being used") < 0)
                        {
                            // Errors whose message contains "it is being used" are kept out of the
                            // row and the notice. Every error, including those, is passed to
                            // ErrorDeal.
                            item.SubItems[6].Text = "(" + ex.Message + ")";
                            sbNotice.Append(mailbox + " " + AppLang.GetLangText(75));
                            sbNotice.Append(Environment.NewLine);
                        }
                        AppCommon.ErrorDeal("CheckEmail", ex.Message, false);
                    }
                    finally
                    {
                        //断开邮箱服务器的链接
                        popClient.Disconnect();
                    }
                }

                // Runs after all rows, unless an exception escaped the loop to the outer catch.
                AppSystem.ENMN();
            }
            catch (Exception e1)
            {
                // Catches failures outside any single account. The counters and the notice below
                // still run afterwards.
                AppCommon.ErrorDeal("CheckEMail", e1.Message);
            }


            // The feedback query runs when the tick count reaches the interval. RunChecker sets
            // the count to the interval, so the first run after a start queries at once.
            if (m_LWTick >= m_GetLWCountInterval)
            {
                m_LWTick = 0;
                sbNotice.Append(CheckWebsiteNotify());
            }
            else
            {
                // Counts runs, not minutes. The spacing in time depends on how often timerChecker
                // starts a run.
                m_LWTick++;
            }

            // Same counting as the feedback query, but m_ICTick is never preset, so the chat query
            // waits a full interval after load.
            if (m_ICTick >= m_GetIChatInterval)
            {
                m_ICTick = 0;
                sbNotice.Append(CheckIChatNewMessage());
            }
            else
            {
                m_ICTick++;
            }

            //显示一升弹出框
            {
                // Passed to the popup's AutoClose, as elsewhere in this class.
                int autoclosetime = 0;
                string ss;
                try
                {
                    // On the first run with nothing to report, the notice becomes language text 76
                    // if any account passed the count gate, otherwise text 86. Either way the
                    // first check produces a popup.
                    if (firstcheck == true && string.IsNullOrEmpty(sbNotice.ToString()))
                    {
                        firstcheck = false;
                        if (promptNoNewEmail)
                            sbNotice.Append(AppLang.GetLangText(76));
                        else
                            sbNotice.Append(AppLang.GetLangText(86).Replace("\n", Environment.NewLine));
                        sbNotice.Append(Environment.NewLine);
                    }

                    // Only a non-empty notice is logged, shown and given a sound.
                    if (!string.IsNullOrEmpty(sbNotice.ToString()))
                    {
                        // Same layout as the server-file log entry: timestamp, five spaces, and
                        // continuation lines aligned under the message.
                        ss = DateTime.Now.ToString() + "".PadRight(5) + sbNotice.ToString().Replace(Environment.NewLine, Environment.NewLine + "".PadRight(DateTime.Now.ToString().Length + 5)) + Environment.NewLine;
                        // The log update is queued to the UI thread with BeginInvoke, and the
                        // worker does not wait for it.
                        this.BeginInvoke(new MethodInvoker(delegate { txtLog.Text = ss + txtLog.Text; }));
                        //显示窗口
                        DelegeteUpdate syncShowNotice = new DelegeteUpdate(ShowNotice);
                        // The popup is created on the UI thread, which runs the message loop the
                        // non-modal form needs. DelegeteUpdate matches ShowNotice's signature.
                        this.BeginInvoke(syncShowNotice, new object[] { sbNotice.ToString(), autoclosetime });
                        //播放声音
                        if (soundFile != "")
                            AppPlay.PlayWav(soundFile);
                    }
                    //不是第一次调用检测
                    firstcheck = false;
                    // Resets the status label after the run.
                    tslProcess.Text = AppLang.GetInnerLangText(0);
                }
                catch (Exception ec)
                {
                    // Errors while building or showing the notice go only to the console.
                    Console.WriteLine(ec.Message);
                }

                //第一次检测后，如果邮箱服务器没有连接成功则触发重试
                if (!connSuccess && !timerRestartStarted)
                {
                    // If no mailbox has connected yet, the restart timer is started once. Its
                    // ticks then restart checking until a connection succeeds.
                    timerRestart.Start();
                    timerRestartStarted = true;
                }

                //设置为检测完成状态
                IsChecking = false;
            }
        }

        //该方法用于生成消息推送窗口
        private void ShowNotice(string msg, int autoCloseSeconds)
        {
            // Non-modal popup. The caller continues immediately, which is why CheckEmail can queue
            // it from the worker.
            frmNotifiation notice = new frmNotifiation(msg);
            notice.AutoClose(autoCloseSeconds);
            // Gives the popup a reference back to this window.
            notice.objMain = this;
            notice.Show();
        }

        private void ShowNoticeBlock(string msg, int autoCloseSeconds)
        {
            // Modal variant. ShowDialog blocks the caller until the popup closes, so the trading
            // checks set their busy flags around it.
            frmNotifiation notice = new frmNotifiation(msg);
            notice.AutoClose(autoCloseSeconds);
            notice.objMain = this;
            notice.ShowDialog();
        }

        private string CheckWebsiteNotify()
        {
            // Returns an empty string unless a marker folder exists, so it adds nothing to the
            // mail notice.
            if (!m_local)
                return "";

            string ret = "";

            string url = "";
            string output = "";

            StringBuilder sb = new StringBuilder();
            // sb always starts with a timestamp line. It is shown and logged below only when it
            // contains "#" after its first character.
            sb.Append(DateTime.Now.ToString() + Environment.NewLine);

            string sret;
            try
            {

                int check = 0;

                sret = "";

                url = "http://www.vendor-a.example/soft/admin/checkinfo.aspx?gec=";
                output = AppWeb.Get(url);
                // A response starting with "error" has its first six characters dropped and the
                // rest kept for the error log. For example, "error:timeout" leaves "timeout". The
                // output is then cleared so it is not parsed as a count.
                if (output.StartsWith("error"))
                {
                    sb.Append(output.Substring(6) + Environment.NewLine);
                    output = "";
                }
                if (!string.IsNullOrEmpty(output))
                {
                    try
                    {
                        // A non-numeric reply is logged through ErrorDeal, and the count stays 0,
                        // so no line is added.
                        check = Convert.ToInt32(output);
                    }
                    catch (Exception e)
                    {
                        AppCommon.ErrorDeal("lordelia", output + "|" + e.Message);
                    }
                }
                // A positive count adds a line such as "name {3} new feedbacks;" to the text that
                // is returned into the mail notice.
                if (check > 0)
                {
                    sret += "lordelia " + "{" + check.ToString() + "} new feedbacks;";
                    sret += Environment.NewLine;
                }

                // Reset before each endpoint so a failed parse does not carry over the previous
                // count.
                check = 0;
                url = "http://www.vendor-c.example/func/notify.aspx?fb=";
                output = AppWeb.Get(url);
                if (output.StartsWith("error"))
                {
                    sb.Append(output.Substring(6) + Environment.NewLine);
                    output = "";
                }
                if (!string.IsNullOrEmpty(output))
                {
                    try
                    {
                        check = Convert.ToInt32(output);
                    }
                    catch (Exception e)
                    {
                        AppCommon.ErrorDeal("torlania", output + "|" + e.Message);
                    }
                }
                if (check > 0)
                {
                    sret += "torlania " + "{" + check.ToString() + "} new feedbacks;";
                    sret += Environment.NewLine;
                }

                check = 0;
                url = "http://www.vendor-b.example/func/notify.aspx?fb=";
                output = AppWeb.Get(url);
                if (output.StartsWith("error"))
                {
                    sb.Append(output.Substring(6) + Environment.NewLine);
                    output = "";
                }
                if (!string.IsNullOrEmpty(output))
                {
                    try
                    {
                        check = Convert.ToInt32(output);
                    }
                    catch (Exception e)
                    {
                        AppCommon.ErrorDeal("zalravel", output + "|" + e.Message);
                    }
                }
                if (check > 0)
                {
                    sret += "zalravel " + "{" + check.ToString() + "} new feedbacks;";
                    sret += Environment.NewLine;
                }

                // url holds the step label so the catch below logs which step failed.
                url = "CheckWebsiteIsOnline()";
                output = CheckWebsiteIsOnline();
                sb.Append(output);

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    // Text containing "#" is prepended to the log box, shown in a message box and
                    // written to the top of the website log file.
                    if (sb.ToString().IndexOf("#") > 0)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate { txtLog.Text = sb.ToString() + Environment.NewLine + txtLog.Text; }));
                        MessageBox.Show(sb.ToString());

                        output = AppFile.ReadFile(WebsiteNotifyLogPath);
                        output = sb.ToString() + Environment.NewLine + output;
                        // Rewrites the whole file with the new text first.
                        AppFile.WriteLine(WebsiteNotifyLogPath, output, true);
                    }
                }

                // Only the feedback lines are returned. Error text stays in sb.
                ret = sret;
            }
            catch (Exception ex)
            {
                AppCommon.ErrorDeal("CheckLWInfo", url + "#" + ex.Message);
                // Any exception makes the method return an empty string, so the notice gets
                // nothing from this pass.
                ret = "";
            }

            return ret;
        }

        private string CheckIChatNewMessage()
        {
            // Like the feedback query, active only when a marker folder exists.
            if (!m_local)
                return "";

            string ret = "";

            string url = "";
            string output = "";

            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString() + Environment.NewLine);

            string sret;
            try
            {

                sret = "";
                url = "http://ic.vendor-d.example/api/chat/check?uid=lannovia";
                output = AppWeb.Get(url);
                // "err#" replies go to sb with an "ichat::" prefix. "succnew", "succlogin" and
                // "succerror" become the short tokens returned into the notice. Other "succ"
                // replies add nothing.
                if (output.StartsWith("err#"))
                {
                    sb.Append("ichat::" + output.Substring(4) + Environment.NewLine);
                    output = "";
                }
                else
                    if (output.StartsWith("succ"))
                    {
                        //有新消息
                        if (output.StartsWith("succnew"))
                        {
                            sret += "imessage";
                            sret += Environment.NewLine;
                        }
                        else if (output.StartsWith("succlogin"))
                        {
                            sret += "ilogin";
                            sret += Environment.NewLine;
                        }
                        else if (output.StartsWith("succerror"))
                        {
                            sret += "ierror";
                            sret += Environment.NewLine;
                        }
                    }

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    // Because of the "ichat::" prefix, an "err#" reply always contains "#" after
                    // the start, so it always reaches the log box and a message box.
                    if (sb.ToString().IndexOf("#") > 0)
                    {
                        this.BeginInvoke(new MethodInvoker(delegate { txtLog.Text = sb.ToString() + Environment.NewLine + txtLog.Text; }));
                        MessageBox.Show(sb.ToString());
                    }
                }

                ret = sret;
            }
            catch (Exception ex)
            {
                // Failures are logged under the step's URL and return an empty string.
                AppCommon.ErrorDeal("CheckIChat", url + "#" + ex.Message);
                ret = "";
            }

            return ret;
        }

        /// <summary>
        /// Set in frmMain_Load from the marker folders and never changed afterwards in this class.
        /// </summary>
        private bool m_local = false;
        /// <summary>
        /// Each non-empty site is probed with CheckOnline. Reachable sites go to the website log as
        /// "site OK", and failure texts are returned. The log file is rewritten on every call, even
        /// when only the timestamp is added.
        /// </summary>
        private string CheckWebsiteIsOnline()
        {
            string[] allsite = new string[5];

            StringBuilder sbOK = new StringBuilder();
            StringBuilder sbNOK = new StringBuilder();

            string output = "";
            sbOK.Append(DateTime.Now.ToString() + Environment.NewLine);

            int item;
            for (item = 0; item < allsite.Length; item++)
            {
                if (!string.IsNullOrEmpty(allsite[item]))
                {
                    output = CheckOnline(allsite[item]);
                    if (string.IsNullOrEmpty(output))
                    {
                        sbOK.Append(allsite[item] + " OK" + Environment.NewLine);
                    }
                    else
                    {
                        sbNOK.Append(output + Environment.NewLine);
                    }
                }
            }

            output = AppFile.ReadFile(WebsiteNotifyLogPath);
            output = sbOK.ToString() + Environment.NewLine + output;

            AppFile.WriteLine(WebsiteNotifyLogPath, output, true);
            return sbNOK.ToString();
        }
        /// <summary>
        /// Returns "" for any reply that does not start with "error", which callers read as online.
        /// Otherwise it returns the text after the first six characters.
        /// </summary>
        private string CheckOnline(string url)
        {
            string output = AppWeb.Get(url);
            if (output.StartsWith("error"))
            {
                output = output.Substring(6);
            }
            else
            {
                output = "";
            }
            return output;
        }

        /// <summary>
        /// All visible labels come from AppLang by numeric id. The register item is hidden before
        /// its text is set.
        /// </summary>
        private void SetCtrlText()
        {
            //ini menu
            menuRegister.Visible = false;

            // The title is inner text 0, inner text 1 and the version, joined with " - " and "
            // -V".
            this.Text = AppLang.GetInnerLangText(0) + " - " + AppLang.GetInnerLangText(1) + " -V" + AppConfig.Version;


            //ini toolstrip
            btnToolStart.Text = AppLang.GetLangText(31);
            btnToolStop.Text = AppLang.GetLangText(32);
            btnToolNewAccount.Text = AppLang.GetLangText(33);
            btnToolDelete.Text = AppLang.GetLangText(34);
            btnToolProperties.Text = AppLang.GetLangText(35);
            btnToolEntry.Text = AppLang.GetLangText(36);
            btnToolHide.Text = AppLang.GetLangText(37);
            btnToolExit.Text = AppLang.GetLangText(38);


            btnToolStart.ToolTipText = AppLang.GetLangText(41);
            btnToolStop.ToolTipText = AppLang.GetLangText(42);
            btnToolNewAccount.ToolTipText = AppLang.GetLangText(43);
            btnToolDelete.ToolTipText = AppLang.GetLangText(44);
            btnToolProperties.ToolTipText = AppLang.GetLangText(45);
            btnToolEntry.ToolTipText = AppLang.GetLangText(46);
            btnToolHide.ToolTipText = AppLang.GetLangText(47);
            btnToolExit.ToolTipText = AppLang.GetLangText(48);

            //ini menu
            menuFile.Text = AppLang.GetLangText(51);
            menuEdit.Text = AppLang.GetLangText(52);
            menuRun.Text = AppLang.GetLangText(53);
            menuTool.Text = AppLang.GetLangText(54);
            menuHelp.Text = AppLang.GetLangText(56);
            menuPwd.Text = AppLang.GetLangText(93) + "...";

            menuHide.Text = AppLang.GetLangText(37);
            menuExit.Text = AppLang.GetLangText(38);
            menuNew.Text = AppLang.GetLangText(33) + "...";
            menuDel.Text = AppLang.GetLangText(34);
            menuProperties.Text = AppLang.GetLangText(35) + "...";
            menuGetPwd.Text = AppLang.GetLangText(30) + "...";
            menuEnterEmailbox.Text = AppLang.GetLangText(46);
            menuStart.Text = AppLang.GetLangText(31);
            menuStop.Text = AppLang.GetLangText(32);
            menuOption.Text = AppLang.GetLangText(55) + "...";
            menuRegister.Text = AppLang.GetLangText(57) + "...";
            menuAbout.Text = AppLang.GetLangText(58) + "...";
        
            //设置lvEmail的列头说明
            chAddress.Text = AppLang.GetLangText(2);
            chEmails.Text = AppLang.GetLangText(61);
            chInterval.Text = AppLang.GetLangText(62);
            chNextTime.Text = AppLang.GetLangText(63);
            chSoundFile.Text = AppLang.GetLangText(64);
            chPreTime.Text = AppLang.GetLangText(65);
            chState.Text = AppLang.GetLangText(66);

            //快捷菜单
            conMenuDelete.Text = AppLang.GetLangText(34);
            conMenuCheckNow.Text = AppLang.GetLangText(67);
            conMenuGetPwd.Text = AppLang.GetLangText(30);
            conMenuProperties.Text = AppLang.GetLangText(35);
            conMenuEnter.Text = AppLang.GetLangText(46);
        }

        /// <summary>
        /// 系统托盘菜单退出项的单击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Close first goes through frmMain_FormClosing, which may cancel it and hide the
            // window. Application.Exit then ends the application in either case.
            Close();
            Application.Exit();
        }

        /// <summary>
        /// 系统托盘图标的单击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_Click(object sender, EventArgs e)
        {
            // Shows the window again after it was hidden to the tray.
            Visible = true;
            WindowState = FormWindowState.Normal;
            BringToFront();
        }

        /// <summary>
        /// 倒计时减一秒，返回 hh:mm:ss 的形式
        /// </summary>
        /// <param name="secondtime">时间值</param>
        /// <returns></returns>
        private string CountdownSecond(string secondtime)
        {
            // Accepts either "hh:mm:ss" or a plain number. A plain number such as 90 becomes the
            // text "1:30" before it is parsed as a time of day.
            DateTime dt;
            int Min = 0;
            int Second = 0;
            if (!secondtime.Contains(":"))
            {
                int intSecond = Convert.ToInt32(secondtime);

                if (intSecond >= 60)
                {
                    Min = intSecond / 60;
                }
                Second = intSecond % 60;
                secondtime = Min.ToString() + ":" + Second.ToString();
            }
            // Parsed as a time on today's date and reduced by one second. "00:05:00" becomes
            // "00:04:59", and "00:00:00" wraps to "23:59:59".
            dt = Convert.ToDateTime(secondtime);
            dt = dt.AddSeconds(-1);
            //定义一个字符穿变量
             string returnTime ="";

            //判断小时是否是个位数
            if (dt.Hour <10)
            {
                // Each part is padded to two digits so CheckEmail's comparison with "00:00:01"
                // matches exactly.
                returnTime = "0";
            }
            //小时
            returnTime += dt.Hour.ToString() + ":";
            //判断分钟是否是个位数
            if (dt.Minute < 10)
            {
                returnTime += "0";
            }
            returnTime += dt.Minute.ToString() + ":";
            if (dt.Second < 10)
            {
                returnTime += "0";
            }
            returnTime+= dt.Second.ToString();
            //返回
            return returnTime;
        }


        //加载账号数据
        private void InitEmailListViewItem()
        {
            //如果不存在现有账户文件，则不继续处理
            if (!AppFile.FileExists(cfgAccountPath))
                return;

            // Turning off the resolver stops external resources from being fetched while the
            // account file loads.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // A malformed file throws here. frmMain_Load has no catch around this call.
            xmlDoc.Load(cfgAccountPath);
            XmlElement rootNode = xmlDoc.DocumentElement;
            //holds subItems[0] to subItems[6]
            string[] subItems;
            ListViewItem lvItem;

            if (rootNode != null)
            {
                // Each child element of the root is one account. Its name, minus the first
                // character, is the Base64 form of the address.
                for (int k = 0; k < rootNode.ChildNodes.Count; k++)
                {
                    XmlNode node = rootNode.ChildNodes[k];
                    if (node != null)
                    {
                        // Column order used throughout the class: address, mail count, interval,
                        // countdown, sound file, last check, state.
                        subItems = new string[7];
                        subItems[0] = AppEncrypt.Base64.Decrypt(node.Name.Substring(1));
                        
                        //读取节点属性并附加到对应的subItem
                        XmlAttribute xmlAttr = node.Attributes["number"];
                        if (xmlAttr != null)
                            subItems[1] = xmlAttr.Value;

                        // A missing interval attribute falls back to AppCommon.Interval.
                        xmlAttr = node.Attributes["interval"];
                        if (xmlAttr != null)
                            subItems[2] = xmlAttr.Value;
                        else
                            subItems[2] = AppCommon.Interval.ToString();
                        
                        xmlAttr = node.Attributes["soundfile"];
                        if (xmlAttr != null)
                            subItems[4] = AppFile.GetFileName(xmlAttr.Value);

                        xmlAttr = node.Attributes["time"];
                        if (xmlAttr != null)
                            subItems[5] = xmlAttr.Value;

                        subItems[6] = "";
                        xmlAttr = node.Attributes["disabled"];
                        if (xmlAttr != null && xmlAttr.Value == "1")
                        {
                            // A disabled account gets "-" as its interval, and therefore as its
                            // countdown, which CheckEmail skips. Its state shows language text 81.
                            subItems[2] = "-";
                            subItems[6] = AppLang.GetLangText(81);
                        }

                        xmlAttr = node.Attributes["playsound"];
                        if (xmlAttr != null)
                        {
                            // Sound turned off shows "-" in place of the file name.
                            if (xmlAttr.Value == "0")
                                subItems[4] = "-";
                        }

                        // The countdown starts at the interval. CheckEmail's first pass ignores it
                        // anyway, because firstcheck is set.
                        subItems[3] = subItems[2];
                        lvItem = new ListViewItem(subItems);
                        lvEmail.Items.Add(lvItem);
                    }
                }
            }
        }


        /// <summary>
        /// 用于列头的排列处理
        /// </summary>
        /// <param name="o">object</param>
        /// <param name="e">ColumnClickEventArgs</param>
        private void ColumnClick(object o, ColumnClickEventArgs e)
        {
        }

        private void conMenuDelete_Click(object sender, EventArgs e)
        {
            //删除账户
            this.DeleteAccount();
        }

        /// <summary>
        /// 当窗口大小改变后
        /// </summary>
        private void OnResize()
        {
            // The banner sits 100 pixels high under the toolbar, with the splitter below it. Fixed
            // margins of 128 and 10 pixels are taken from the form's height and width.
            webBrowser1.Top = toolStrip1.Bottom;
            webBrowser1.Left = 0;
            webBrowser1.Height = 100;
            webBrowser1.Width = splitContainer1.Width;

            splitContainer1.Top = webBrowser1.Height + webBrowser1.Top;
            splitContainer1.Left = 2;
            splitContainer1.Height = this.Height - 128;
            splitContainer1.Width = this.Width - 10;

            //调整控件的位置偏移量
            lvEmail.Top = 0;
            lvEmail.Left = 0;
            lvEmail.Height = splitContainer1.Panel1.Height;
            lvEmail.Width = splitContainer1.Width;

            txtLog.Top = 0;
            txtLog.Left = 0;
            // The log is shortened by the banner height as well as fitting panel 2.
            txtLog.Height = splitContainer1.Panel2.Height - webBrowser1.Height;
            txtLog.Width = splitContainer1.Width;
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //用户关闭时隐藏窗口
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // While the toolbar is disabled, which CheckDate does on expiry, a user close goes
                // through. Otherwise it is cancelled and the window only hides.
                if (!toolStrip1.Enabled)
                    return;

                e.Cancel = true;
                Visible = false;
            }
        }

        private void menuNew_Click(object sender, EventArgs e)
        {
            //弹出「创建新账户」窗口
            this.CreateAccount();
        }

        private void conMenuProperties_Click(object sender, EventArgs e)
        {
            //弹出「设置属性」窗口
            this.ShowAcountInfo();
        }

        private void menuProperties_Click(object sender, EventArgs e)
        {
            //弹出「设置属性」窗口
            this.ShowAcountInfo();
        }

        /// <summary>
        /// 双击邮件账户时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvEmail_DoubleClick(object sender, EventArgs e)
        {
            //弹出「设置属性」窗口
            this.ShowAcountInfo();
        }

        /// <summary>
        /// “账户属性”窗体
        /// </summary>
        private void ShowAcountInfo()
        {
            // Editing uses the first selected row, and frmAccount receives both the list and that
            // row's index.
            if (this.lvEmail.SelectedItems.Count > 0)
            {
                //创建账户属性窗口
                frmAccount acount = new frmAccount(lvEmail, lvEmail.SelectedIndices[0]);
                //显示账户属性为“编辑账户”   
                acount.ShowDialog();
            }
        }

        /// <summary>
        /// 创建新账户  “创建新账户”窗口
        /// </summary>
        private void CreateAccount()
        {
            //创建账户属性窗口
            frmAccount acount = new frmAccount(lvEmail);
            //显示账户属性为“新建账户”
            acount.ShowDialog();
        }
        /// <summary>
        /// 删除指定账户
        /// </summary>
        private void DeleteAccount()
        {
            if (this.lvEmail.SelectedItems.Count > 0)
            {
                // Deletion needs a Yes answer. The account's XML node is removed by its Base64
                // key, then its row.
                string address = lvEmail.SelectedItems[0].Text;
                if (MessageBox.Show(string.Format(AppLang.GetLangText(15), address), AppLang.GetInnerLangText(1), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //从配置中删除选定帐号的配置数据
                    if (lvEmail.SelectedIndices[0] > -1)
                    {
                        AppXML.Remove(AppEncrypt.Base64.Encrypt(address));
                        lvEmail.Items.RemoveAt(lvEmail.SelectedIndices[0]);
                    }
                }
            }
        }

        /// <summary>
        /// 查看密码
        /// </summary>
        private void GetAccountPwd()
        {
            //查看密码
            if (this.lvEmail.SelectedItems.Count > 0)
            {
                // Opens the password viewer for the first selected row's address.
                frmGetPwd getPwd = new frmGetPwd(lvEmail.SelectedItems[0].SubItems[0].Text);
                getPwd.ShowDialog();
            }
        }

        private void conMenuGetPwd_Click(object sender, EventArgs e)
        {
            this.GetAccountPwd();
        }

        private void btnToolStart_Click(object sender, EventArgs e)
        {
            //如果列表中没有一个帐户，则弹出对话框，要求输入新账户
            if (lvEmail.Items.Count < 1)
            {
                // With no accounts, Start only asks for a new account and does not begin checking.
                MessageBox.Show(AppLang.GetLangText(12));
                CreateAccount();
                return;
            }
            this.RunChecker();
        }

        private void btnToolStop_Click(object sender, EventArgs e)
        {
            // Stop ends a running worker with Abort and clears IsChecking so a later tick can
            // start a new run.
            if (trdChecker != null)
            {
                trdChecker.Abort();
                IsChecking = false;
            }
            for (int i = 0; i < lvEmail.Items.Count; i++)
            {
                // Enabled rows get the stopped state. Disabled rows keep their own label.
                if (lvEmail.Items[i].SubItems[3].Text != "-")
                    lvEmail.Items[i].SubItems[6].Text = AppLang.GetLangText(77);
            }
            // RunChecker toggles, so it stops checking only if checking is running.
            this.RunChecker();
            // Stopping also ends the automatic restart attempts.
            timerRestart.Stop();
        }

        private void btnToolExit_Click(object sender, EventArgs e)
        {
            // Same pattern as the tray exit: Close, then Application.Exit.
            Close();
            Application.Exit();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Re-lays out the list and log when the splitter moves.
            OnResize();
        }

        private void frmMain_ResizeEnd(object sender, EventArgs e)
        {
            OnResize();
        }

        private void btnToolHide_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void btnToolNewAccount_Click(object sender, EventArgs e)
        {
            this.CreateAccount();
        }

        private void lvEmail_MouseLeave(object sender, EventArgs e)
        {
            // Refreshes the enabled state of the edit commands when the pointer leaves the list.
            ChangeEditMenuState();
        }

        /// <summary>
        /// 改变编辑菜单的启用情况
        /// </summary>
        private void ChangeEditMenuState()
        {
            // With a selection, every edit command is enabled. Without one, all are disabled
            // again.
            if (lvEmail.SelectedItems.Count > 0)
            {
                menuDel.Enabled = true;
                menuProperties.Enabled = true;
                menuGetPwd.Enabled = true;
                menuEnterEmailbox.Enabled = true;
                btnToolDelete.Enabled = true;
                btnToolProperties.Enabled = true;
                btnToolEntry.Enabled = true;
                return;
            }
            menuDel.Enabled = false;
            menuProperties.Enabled = false;
            menuGetPwd.Enabled = false;
            menuEnterEmailbox.Enabled = false;
            btnToolDelete.Enabled = false;
            btnToolProperties.Enabled = false;
            btnToolEntry.Enabled = false;
        }

        private void lvEmail_MouseMove(object sender, MouseEventArgs e)
        {
            // The same refresh runs on every mouse move over the list.
            ChangeEditMenuState();
        }

        private void btnToolProperties_Click(object sender, EventArgs e)
        {
            this.ShowAcountInfo();
        }

        private void menuDel_Click(object sender, EventArgs e)
        {
            this.DeleteAccount();
        }

        private void btnToolDelete_Click(object sender, EventArgs e)
        {
            this.DeleteAccount();
        }

        private void menuGetPwd_Click(object sender, EventArgs e)
        {
            this.GetAccountPwd();
        }

        /// <summary>
        /// 运行/停止 检测器
        /// </summary>
        private void RunChecker()
        {
            //如果在运行状态，则停止运行
            if (IsRuning)
            {
                // Stop branch: clears the run state, swaps the Start/Stop buttons and stops
                // timerChecker. A worker already running ends at its next IsRuning check.
                this.IsRuning = false;
                StartRunTime = null;
                btnToolStart.Enabled = true;
                btnToolStop.Enabled = false;
                tslProcess.Text = AppLang.GetLangText(77);

                //停止验证
                timerChecker.Enabled = false;
                timerChecker.Stop();

                conMenuCheckNow.Enabled = false;
                return;
            }
            // Start branch: presetting the tick count makes the first run query the feedback
            // counters.
            m_LWTick = m_GetLWCountInterval;
            //开始运行
            this.IsRuning = true;
            // StartRunTime keeps the first start time until a stop clears it.
            if (string.IsNullOrEmpty(StartRunTime))
            {
                StartRunTime = DateTime.Now.ToString();
            }
            // The website probe here runs only if the start happens at second zero of a minute.
            if (DateTime.Now.Second == 0)
            {
                CheckWebsiteIsOnline();
            }
            timerChecker.Enabled = true;
            timerChecker.Start();

            btnToolStart.Enabled = false;
            btnToolStop.Enabled = true;
            conMenuCheckNow.Enabled = true;
            // Makes the next run check every enabled row at once, with no countdown wait.
            firstcheck = true;
        }

        /// <summary>
        /// 窗口最小化时隐藏窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            // A maximized window is left visible. A minimized one is hidden, so it lives only in
            // the tray.
            if (WindowState == FormWindowState.Maximized)
                return;
            if (WindowState == FormWindowState.Minimized)
            {
                Visible = false;
            }
        }

        //立即检测选定的邮箱
        private void conMenuCheckNow_Click(object sender, EventArgs e)
        {
            // Sets the selected row's countdown to "00:00:01" so the next CheckEmail run checks
            // it. Nothing happens while stopped, because no runs occur.
            if (this.lvEmail.SelectedItems.Count > 0)
            {
                this.lvEmail.Items[this.lvEmail.SelectedIndices[0]].SubItems[3].Text = "00:00:01";
            }
        }

        private void txtLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicking the log box writes the positions of the menu, toolbar and status bar
                // and the form size to the program log.
                string s = this.menuStrip1.Top + "#" + this.menuStrip1.Left + "\n";
                s += toolStrip1.Top + "#" + toolStrip1.Left + "\n";
                s += statusStrip1.Top + "#" + statusStrip1.Left + "\n";
                s += this.Width + "#" + this.Height + "\n";
                AppFile.WriteLine(LogFilePath, s);
            }
            catch (Exception)
            {
            }
        }

        private void txtLog_TextChanged(object sender, EventArgs e)
        {
            // Every change rewrites the whole notice file with the full box text.
            AppFile.WriteLine(NoticeFilePath, txtLog.Text, true);
        }

        private void lvEmail_Click(object sender, EventArgs e)
        {
            if (this.lvEmail.SelectedItems.Count > 0)
            {
                // Only state texts longer than 20 characters are copied to the status bar with the
                // address. Shorter ones clear it.
                if (this.lvEmail.Items[this.lvEmail.SelectedIndices[0]].SubItems[6].Text.Length > 20)
                    tslState.Text = this.lvEmail.Items[this.lvEmail.SelectedIndices[0]].Text + ":" + this.lvEmail.Items[this.lvEmail.SelectedIndices[0]].SubItems[6].Text;
                else
                    tslState.Text = "";
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            EnterEmailbox();
        }

        private void conMenuEnter_Click(object sender, EventArgs e)
        {
            EnterEmailbox();
        }

        /// <summary>
        /// 登录到该账户对应的网站（邮箱）
        /// </summary>
        private void EnterEmailbox()
        {
            // With no selection the site stays empty and is still passed to OpenUrl.
            string site="";
            if (this.lvEmail.SelectedItems.Count > 0)
            {
                site = AppCfgPop.GetConfig(lvEmail.Items[lvEmail.SelectedIndices[0]].Text, "entry");
            }
            AppCommon.OpenUrl(site);
        }

        private void menuPwd_Click(object sender, EventArgs e)
        {
            frmPassword pd=new frmPassword();
            // Type 0 opens the password dialog in the mode used from the menu, unlike the type 1
            // and 2 modes used at load.
            pd.type = 0;
            pd.ShowDialog();
        }

        private void menuHide_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
            Application.Exit();
        }

        private void menuEnterEmailbox_Click(object sender, EventArgs e)
        {
            EnterEmailbox();
        }

        private void menuStart_Click(object sender, EventArgs e)
        {
            // Both menu items call the same toggle.
            this.RunChecker();
        }

        private void menuStop_Click(object sender, EventArgs e)
        {
            this.RunChecker();
        }

        private void menuOption_Click(object sender, EventArgs e)
        {
            // The options, register and about dialogs are all modal.
            frmOption frm = new frmOption();
            frm.ShowDialog();
        }

        private void menuRegister_Click(object sender, EventArgs e)
        {
            frmRegister frm = new frmRegister();
            frm.ShowDialog();
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }

        private void timerRestart_Tick(object sender, EventArgs e)
        {
            // Logs each tick to the console.
            Console.WriteLine("timerRestart_Tick={0}", DateTime.Now.ToString());
            //如果连接失败，并未连接成功则重启
            if (connSuccess)
            {
                // Once any mailbox has connected, the timer stops for good.
                timerRestart.Enabled = false;
                timerRestart.Stop();
                return;
            }
            // Forcing IsRuning false makes RunChecker take its start branch, which resets
            // firstcheck and restarts timerChecker.
            this.IsRuning = false;
            RunChecker();
        }

        private void timerHide_Tick(object sender, EventArgs e)
        {
            // One-shot: hides the window and then disables itself.
            this.Visible = false;
            timerHide.Enabled = false;
        }

        private void timerAutoCheck_Tick(object sender, EventArgs e)
        {
            // One-shot: stops itself before starting checking, so the start happens once.
            timerAutoCheck.Enabled = false;
            timerAutoCheck.Stop();
            this.IsRuning = false;
            RunChecker();
        }

        private void timerCheckEditor_Tick(object sender, EventArgs e)
        {
            // Checks a fixed file's version every minute. An empty version is ignored only when
            // the E: marker folder is absent; any other mismatch shows a message each tick.
            string EditorExePath = "D:\\LANNOVIA\\3.Forex\\_MT4\\metaeditor_compiler_1196.exe";
            string validversion = "5.0.0.1196";
            string ver = AppFile.GetFileVersion(EditorExePath);
            if (ver == "" && AppFile.FolderExists("E:\\LANNOVIA\\LANNOVIA") == false)
            {
                return;
            }
            if (ver != validversion)
            {
                MessageBox.Show("Invalid MTEditor: " + ver);
            }
        }

        /// <summary>
        /// Run counters compared against the feedback and chat intervals in CheckEmail.
        /// </summary>
        private int m_LWTick = 0;
        private int m_ICTick = 0;
        /// <summary>
        /// Re-entry guard for timerMisc_Tick. Modal notices pump messages, so further timer ticks
        /// can arrive before a tick finishes.
        /// </summary>
        private bool Checking = false;

        /// <summary>
        /// Set around each modal trading notice, so nested ticks skip that check until the notice
        /// closes.
        /// </summary>
        private bool CheckingStock = false;
        private bool CheckingFutures = false;
        
        /// <summary>
        /// Worker running CheckEmail. Tick and Stop inspect it, and a new thread replaces it on
        /// each run.
        /// </summary>
        private System.Threading.Thread trdChecker;
        /// <summary>
        /// Every ten seconds, the trading triggers, the monitor check and the alert-window raise
        /// run in that order on the UI thread.
        /// </summary>
        private void timerMisc_Tick(object sender, EventArgs e)
        {
            if (Checking)
                return;
            Checking = true;

            CheckStockTrigger();
            CheckFuturesTrigger();
            CheckMonitor();
            SetMT4AlertWinOnTop();

            Checking = false;
        }

        private void CheckMonitor()
        {
            // Runs only when a monitor.chk file sits next to the exe. Any reply not starting with
            // "succ" is shown modally and then in a message box.
            if (!AppFile.FileExists(AppFile.GetCurExeRootPath() + "\\monitor.chk"))
                return;

            string url = "http://203.0.113.100/api/stat/count";
            string output = AppWeb.Get(url, "utf8");
            if (output.StartsWith("succ"))
                return;

            ShowNoticeBlock(output, 0);
            MessageBox.Show(url + Environment.NewLine + output);
        }

        private void CheckStockTrigger()
        {
            // Skipped without trade.chk, without a marker folder, during an open stock notice, or
            // at weekends.
            if (!AppFile.FileExists(AppFile.GetCurExeRootPath() + "\\trade.chk"))
                return;

            if (!m_local)
                return;

            if (CheckingStock)
                return;

            DateTime now = DateTime.Now;
            //周末不检测
            if (now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday)
                return;

            //交易时段：9:25-11:30, 13:00-15:01
            if (now.Hour < 9)
                return;
            if (now.Hour == 9)
            {
                if (now.Minute < 25)
                    return;
            }
            else if (now.Hour != 10)
            {
                if (now.Hour == 11)
                {
                    if (now.Minute > 30)
                        return;
                }
                else
                {
                    if (now.Hour < 13)
                        return;
                    if (now.Hour == 15 && now.Minute > 1)
                        return;
                    if (now.Hour > 15)
                        return;
                }
            }

            // Queries at most once per interval longer than 30 seconds by AppDate.DateDiff. With
            // ten-second ticks, that is about every 40 seconds.
            if (AppDate.DateDiff(AppDate.DateInterval.Second, LastCheckStockTime, now) > 30)
            {
                LastCheckStockTime = DateTime.Now;

                string url = "http://127.0.0.1/trade/api/stock/trigger";
                // A "succ" reply has its prefix dropped and "|" and ";" turned into new lines. A
                // bare "succ" leaves nothing to show, and any other reply is shown as it is.
                string output = AppWeb.Get(url, "UTF8");
                if (output.StartsWith("succ"))
                {
                    output = output.Substring(4);
                    output = output.Replace("|", Environment.NewLine);
                    output = output.Replace(";", Environment.NewLine);
                }

                if (output != "")
                {
                    string ss = DateTime.Now.ToString() + "".PadRight(5) + output.Replace(Environment.NewLine, Environment.NewLine + "".PadRight(DateTime.Now.ToString().Length + 5)) + Environment.NewLine;
                    txtLog.Text = ss + txtLog.Text;

                    // Blocks this tick until the notice closes. The flag makes nested ticks skip
                    // the stock check meanwhile.
                    CheckingStock = true;
                    ShowNoticeBlock(output, 0);
                    CheckingStock = false;
                }
            }

            // The open-codes part also needs trade.opn. It runs at most once per minute,
            // independent of the trigger throttle.
            if (!AppFile.FileExists(AppFile.GetCurExeRootPath() + "\\trade.opn"))
                return;

            if (AppDate.DateDiff(AppDate.DateInterval.Minute, LastCheckOpenTime, now) >= 1)
            {
                LastCheckOpenTime = DateTime.Now;

                string url = "http://127.0.0.1/trade/api/stock/crosscodes";
                string codes = AppWeb.Get(url, "UTF8");
                if (codes.StartsWith("succ"))
                {
                    // A bare "succ" means no codes, and the method ends.
                    if (codes == "succ")
                        return;
                    codes = codes.Substring(4);
                }
                // Codes are shown after an "Open::" prefix, with semicolons shown as commas in the
                // log and as new lines in the popup.
                codes = "Open::" + codes;

                string ss = DateTime.Now.ToString() + "".PadRight(5) + codes.Replace(";", ",").Replace(Environment.NewLine, Environment.NewLine + "".PadRight(DateTime.Now.ToString().Length + 5)) + Environment.NewLine;
                txtLog.Text = ss + txtLog.Text;

                CheckingStock = true;
                ShowNoticeBlock(codes.Replace(";", Environment.NewLine), 0);
                CheckingStock = false;
            }
        }

        private void CheckFuturesTrigger()
        {
            // Same gates as the stock check, but with the futures windows and flag.
            if (!AppFile.FileExists(AppFile.GetCurExeRootPath() + "\\trade.chk"))
                return;

            if (!m_local)
                return;

            if (CheckingFutures)
                return;

            DateTime now = DateTime.Now;
            //周末不检测
            if (now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday)
                return;

            //交易时段：9:00-11:30, 13:30-15:01, 21:00-23:59
            if (now.Hour < 9)
                return;
            if (now.Hour != 9 && now.Hour != 10)
            {
                if (now.Hour == 11)
                {
                    if (now.Minute > 30)
                        return;
                }
                else
                {
                    if (now.Hour < 13)
                        return;
                    if (now.Hour == 13)
                    {
                        if (now.Minute < 30)
                            return;
                    }
                    else
                    {
                        if (now.Hour == 15 && now.Minute > 1)
                            return;
                        if (now.Hour > 15 && now.Hour < 21)
                            return;
                        if (now.Hour > 23)
                            return;
                    }
                }
            }

            // Same throttle of more than 30 seconds as the stock trigger, with its own timestamp.
            if (AppDate.DateDiff(AppDate.DateInterval.Second, LastCheckFuturesTime, now) > 30)
            {
                LastCheckFuturesTime = DateTime.Now;

                string url = "http://127.0.0.1/trade/api/futures/trigger";
                // Same reply handling as the stock trigger: the "succ" prefix is stripped and
                // separators become new lines.
                string output = AppWeb.Get(url, "UTF8");
                if (output.StartsWith("succ"))
                {
                    output = output.Substring(4);
                    output = output.Replace("|", Environment.NewLine);
                    output = output.Replace(";", Environment.NewLine);
                }

                if (output != "")
                {
                    string ss = DateTime.Now.ToString() + "".PadRight(5) + output.Replace(Environment.NewLine, Environment.NewLine + "".PadRight(DateTime.Now.ToString().Length + 5)) + Environment.NewLine;
                    txtLog.Text = ss + txtLog.Text;

                    // Same guarding as the stock notice, so nested ticks skip the futures check
                    // while its notice is open.
                    CheckingFutures = true;
                    ShowNoticeBlock(output, 0);
                    CheckingFutures = false;
                }
            }
        }

        /// <summary>
        /// Seeded a day back so the first trading checks pass their throttles immediately.
        /// </summary>
        private DateTime LastCheckStockTime = DateTime.Now.AddDays(-1);
        private DateTime LastCheckFuturesTime = DateTime.Now.AddDays(-1);
        private DateTime LastCheckOpenTime = DateTime.Now.AddDays(-1);

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds the timers, the tray icon
            // and the context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Signature used to queue ShowNotice onto the UI thread from the worker.
        /// </summary>
        private delegate void DelegeteUpdate(string msg, int autoCloseSeconds);

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.timerChecker = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.conMenuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.conMenuCheckNow = new System.Windows.Forms.ToolStripMenuItem();
            this.conMenuEnter = new System.Windows.Forms.ToolStripMenuItem();
            this.conMenuGetPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslProcess = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslState = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEnterEmailbox = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGetPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRun = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStart = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnToolStart = new System.Windows.Forms.ToolStripButton();
            this.btnToolStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnToolNewAccount = new System.Windows.Forms.ToolStripButton();
            this.btnToolDelete = new System.Windows.Forms.ToolStripButton();
            this.btnToolProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnToolEntry = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnToolHide = new System.Windows.Forms.ToolStripButton();
            this.btnToolExit = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvEmail = new MyListView.ListViewDoubleBuffer();
            this.chAddress = new System.Windows.Forms.ColumnHeader();
            this.chEmails = new System.Windows.Forms.ColumnHeader();
            this.chInterval = new System.Windows.Forms.ColumnHeader();
            this.chNextTime = new System.Windows.Forms.ColumnHeader();
            this.chSoundFile = new System.Windows.Forms.ColumnHeader();
            this.chPreTime = new System.Windows.Forms.ColumnHeader();
            this.chState = new System.Windows.Forms.ColumnHeader();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.timerRestart = new System.Windows.Forms.Timer(this.components);
            this.timerHide = new System.Windows.Forms.Timer(this.components);
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.timerAutoCheck = new System.Windows.Forms.Timer(this.components);
            this.timerCheckEditor = new System.Windows.Forms.Timer(this.components);
            this.timerMisc = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerChecker
            // 
            this.timerChecker.Interval = 1000;
            this.timerChecker.Tick += new System.EventHandler(this.timerChecker_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMenuDelete,
            this.conMenuProperties,
            this.conMenuCheckNow,
            this.conMenuEnter,
            this.conMenuGetPwd});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(197, 144);
            // 
            // conMenuDelete
            // 
            this.conMenuDelete.Name = "conMenuDelete";
            this.conMenuDelete.Size = new System.Drawing.Size(196, 28);
            this.conMenuDelete.Text = "Delete";
            this.conMenuDelete.Click += new System.EventHandler(this.conMenuDelete_Click);
            // 
            // conMenuProperties
            // 
            this.conMenuProperties.Name = "conMenuProperties";
            this.conMenuProperties.Size = new System.Drawing.Size(196, 28);
            this.conMenuProperties.Text = "Properties";
            this.conMenuProperties.Click += new System.EventHandler(this.menuProperties_Click);
            // 
            // conMenuCheckNow
            // 
            this.conMenuCheckNow.Name = "conMenuCheckNow";
            this.conMenuCheckNow.Size = new System.Drawing.Size(196, 28);
            this.conMenuCheckNow.Text = "Check now";
            this.conMenuCheckNow.Click += new System.EventHandler(this.conMenuCheckNow_Click);
            // 
            // conMenuEnter
            // 
            this.conMenuEnter.Name = "conMenuEnter";
            this.conMenuEnter.Size = new System.Drawing.Size(196, 28);
            this.conMenuEnter.Text = "Enter Emailbox";
            this.conMenuEnter.Click += new System.EventHandler(this.conMenuEnter_Click);
            // 
            // conMenuGetPwd
            // 
            this.conMenuGetPwd.Name = "conMenuGetPwd";
            this.conMenuGetPwd.Size = new System.Drawing.Size(196, 28);
            this.conMenuGetPwd.Text = "Show Password";
            this.conMenuGetPwd.Click += new System.EventHandler(this.conMenuGetPwd_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslProcess,
            this.tslState});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 614);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1188, 32);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslProcess
            // 
            this.tslProcess.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tslProcess.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tslProcess.Name = "tslProcess";
            this.tslProcess.Size = new System.Drawing.Size(71, 27);
            this.tslProcess.Text = "Process";
            // 
            // tslState
            // 
            this.tslState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tslState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tslState.Name = "tslState";
            this.tslState.Size = new System.Drawing.Size(52, 27);
            this.tslState.Text = "State";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuRun,
            this.menuTool,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(1188, 31);
            this.menuStrip1.TabIndex = 102;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPwd,
            this.toolStripSeparator4,
            this.menuHide,
            this.toolStripMenuItem1,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(65, 27);
            this.menuFile.Text = "File(&F)";
            // 
            // menuPwd
            // 
            this.menuPwd.Name = "menuPwd";
            this.menuPwd.Size = new System.Drawing.Size(210, 28);
            this.menuPwd.Text = "Login password...";
            this.menuPwd.Click += new System.EventHandler(this.menuPwd_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(207, 6);
            // 
            // menuHide
            // 
            this.menuHide.Name = "menuHide";
            this.menuHide.Size = new System.Drawing.Size(210, 28);
            this.menuHide.Text = "Hide";
            this.menuHide.Click += new System.EventHandler(this.menuHide_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(207, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(210, 28);
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNew,
            this.menuDel,
            this.menuProperties,
            this.menuEnterEmailbox,
            this.menuGetPwd});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(70, 27);
            this.menuEdit.Text = "Edit(&E)";
            // 
            // menuNew
            // 
            this.menuNew.Name = "menuNew";
            this.menuNew.Size = new System.Drawing.Size(182, 28);
            this.menuNew.Text = "New Account";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // menuDel
            // 
            this.menuDel.Name = "menuDel";
            this.menuDel.Size = new System.Drawing.Size(182, 28);
            this.menuDel.Text = "Delete";
            this.menuDel.Click += new System.EventHandler(this.menuDel_Click);
            // 
            // menuProperties
            // 
            this.menuProperties.Name = "menuProperties";
            this.menuProperties.Size = new System.Drawing.Size(182, 28);
            this.menuProperties.Text = "Properties";
            this.menuProperties.Click += new System.EventHandler(this.menuProperties_Click);
            // 
            // menuEnterEmailbox
            // 
            this.menuEnterEmailbox.Name = "menuEnterEmailbox";
            this.menuEnterEmailbox.Size = new System.Drawing.Size(182, 28);
            this.menuEnterEmailbox.Text = "Emailbox";
            this.menuEnterEmailbox.ToolTipText = "Enter Emailbox";
            this.menuEnterEmailbox.Click += new System.EventHandler(this.menuEnterEmailbox_Click);
            // 
            // menuGetPwd
            // 
            this.menuGetPwd.Name = "menuGetPwd";
            this.menuGetPwd.Size = new System.Drawing.Size(182, 28);
            this.menuGetPwd.Text = "Get Password";
            this.menuGetPwd.Click += new System.EventHandler(this.menuGetPwd_Click);
            // 
            // menuRun
            // 
            this.menuRun.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStart,
            this.menuStop});
            this.menuRun.Name = "menuRun";
            this.menuRun.Size = new System.Drawing.Size(72, 27);
            this.menuRun.Text = "Run(&R)";
            this.menuRun.Visible = false;
            // 
            // menuStart
            // 
            this.menuStart.Name = "menuStart";
            this.menuStart.Size = new System.Drawing.Size(115, 28);
            this.menuStart.Text = "Start";
            this.menuStart.Click += new System.EventHandler(this.menuStart_Click);
            // 
            // menuStop
            // 
            this.menuStop.Name = "menuStop";
            this.menuStop.Size = new System.Drawing.Size(115, 28);
            this.menuStop.Text = "Stop";
            this.menuStop.Click += new System.EventHandler(this.menuStop_Click);
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOption});
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(79, 27);
            this.menuTool.Text = "Tools(&T)";
            // 
            // menuOption
            // 
            this.menuOption.Name = "menuOption";
            this.menuOption.Size = new System.Drawing.Size(140, 28);
            this.menuOption.Text = "Options";
            this.menuOption.Click += new System.EventHandler(this.menuOption_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRegister,
            this.menuAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(79, 27);
            this.menuHelp.Text = "Help(&H)";
            // 
            // menuRegister
            // 
            this.menuRegister.Name = "menuRegister";
            this.menuRegister.Size = new System.Drawing.Size(141, 28);
            this.menuRegister.Text = "Register";
            this.menuRegister.Click += new System.EventHandler(this.menuRegister_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(141, 28);
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnToolStart,
            this.btnToolStop,
            this.toolStripSeparator1,
            this.btnToolNewAccount,
            this.btnToolDelete,
            this.btnToolProperties,
            this.toolStripSeparator2,
            this.btnToolEntry,
            this.toolStripSeparator3,
            this.btnToolHide,
            this.btnToolExit});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 31);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(1188, 62);
            this.toolStrip1.TabIndex = 103;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnToolStart
            // 
            this.btnToolStart.Image = global::EmailNotify.Properties.Resources.start;
            this.btnToolStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolStart.Name = "btnToolStart";
            this.btnToolStart.Size = new System.Drawing.Size(49, 59);
            this.btnToolStart.Text = "Start";
            this.btnToolStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnToolStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolStart.Click += new System.EventHandler(this.btnToolStart_Click);
            // 
            // btnToolStop
            // 
            this.btnToolStop.Image = global::EmailNotify.Properties.Resources.stop;
            this.btnToolStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolStop.Name = "btnToolStop";
            this.btnToolStop.Size = new System.Drawing.Size(48, 59);
            this.btnToolStop.Text = "Stop";
            this.btnToolStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolStop.Click += new System.EventHandler(this.btnToolStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 62);
            // 
            // btnToolNewAccount
            // 
            this.btnToolNewAccount.Image = global::EmailNotify.Properties.Resources.newemail;
            this.btnToolNewAccount.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolNewAccount.Name = "btnToolNewAccount";
            this.btnToolNewAccount.Size = new System.Drawing.Size(48, 59);
            this.btnToolNewAccount.Text = "New";
            this.btnToolNewAccount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolNewAccount.Click += new System.EventHandler(this.btnToolNewAccount_Click);
            // 
            // btnToolDelete
            // 
            this.btnToolDelete.Image = global::EmailNotify.Properties.Resources.del;
            this.btnToolDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolDelete.Name = "btnToolDelete";
            this.btnToolDelete.Size = new System.Drawing.Size(63, 59);
            this.btnToolDelete.Text = "Delete";
            this.btnToolDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolDelete.Click += new System.EventHandler(this.btnToolDelete_Click);
            // 
            // btnToolProperties
            // 
            this.btnToolProperties.Image = global::EmailNotify.Properties.Resources.properties;
            this.btnToolProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolProperties.Name = "btnToolProperties";
            this.btnToolProperties.Size = new System.Drawing.Size(91, 59);
            this.btnToolProperties.Text = "Properties";
            this.btnToolProperties.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolProperties.Click += new System.EventHandler(this.btnToolProperties_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 62);
            // 
            // btnToolEntry
            // 
            this.btnToolEntry.Image = global::EmailNotify.Properties.Resources.emailbox;
            this.btnToolEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolEntry.Name = "btnToolEntry";
            this.btnToolEntry.Size = new System.Drawing.Size(74, 59);
            this.btnToolEntry.Text = "Mailbox";
            this.btnToolEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolEntry.ToolTipText = "Enter Mailbox";
            this.btnToolEntry.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 62);
            // 
            // btnToolHide
            // 
            this.btnToolHide.Image = global::EmailNotify.Properties.Resources.hide;
            this.btnToolHide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolHide.Name = "btnToolHide";
            this.btnToolHide.Size = new System.Drawing.Size(49, 59);
            this.btnToolHide.Text = "Hide";
            this.btnToolHide.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolHide.Click += new System.EventHandler(this.btnToolHide_Click);
            // 
            // btnToolExit
            // 
            this.btnToolExit.Image = global::EmailNotify.Properties.Resources.exit;
            this.btnToolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolExit.Name = "btnToolExit";
            this.btnToolExit.Size = new System.Drawing.Size(41, 59);
            this.btnToolExit.Text = "Exit";
            this.btnToolExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnToolExit.Click += new System.EventHandler(this.btnToolExit_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(16, 155);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.lvEmail);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.txtLog);
            this.splitContainer1.Size = new System.Drawing.Size(1156, 394);
            this.splitContainer1.SplitterDistance = 193;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 104;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // lvEmail
            // 
            this.lvEmail.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvEmail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAddress,
            this.chEmails,
            this.chInterval,
            this.chNextTime,
            this.chSoundFile,
            this.chPreTime,
            this.chState});
            this.lvEmail.FullRowSelect = true;
            this.lvEmail.GridLines = true;
            this.lvEmail.HideSelection = false;
            this.lvEmail.Location = new System.Drawing.Point(4, 4);
            this.lvEmail.Margin = new System.Windows.Forms.Padding(4);
            this.lvEmail.Name = "lvEmail";
            this.lvEmail.ShowItemToolTips = true;
            this.lvEmail.Size = new System.Drawing.Size(861, 164);
            this.lvEmail.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvEmail.TabIndex = 4;
            this.lvEmail.UseCompatibleStateImageBehavior = false;
            this.lvEmail.View = System.Windows.Forms.View.Details;
            this.lvEmail.DoubleClick += new System.EventHandler(this.lvEmail_DoubleClick);
            this.lvEmail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvEmail_MouseMove);
            this.lvEmail.Click += new System.EventHandler(this.lvEmail_Click);
            // 
            // chAddress
            // 
            this.chAddress.Text = "邮件地址";
            this.chAddress.Width = 180;
            // 
            // chEmails
            // 
            this.chEmails.Text = "邮件数";
            // 
            // chInterval
            // 
            this.chInterval.Text = "间隔时间";
            this.chInterval.Width = 80;
            // 
            // chNextTime
            // 
            this.chNextTime.Text = "下次检测";
            this.chNextTime.Width = 100;
            // 
            // chSoundFile
            // 
            this.chSoundFile.Text = "声音文件";
            this.chSoundFile.Width = 150;
            // 
            // chPreTime
            // 
            this.chPreTime.Text = "上次检测";
            this.chPreTime.Width = 160;
            // 
            // chState
            // 
            this.chState.Text = "状态";
            this.chState.Width = 200;
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLog.Location = new System.Drawing.Point(4, 12);
            this.txtLog.Margin = new System.Windows.Forms.Padding(4);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(1099, 144);
            this.txtLog.TabIndex = 102;
            this.txtLog.WordWrap = false;
            this.txtLog.TextChanged += new System.EventHandler(this.txtLog_TextChanged);
            this.txtLog.Click += new System.EventHandler(this.txtLog_Click);
            // 
            // timerRestart
            // 
            this.timerRestart.Interval = 1000;
            this.timerRestart.Tick += new System.EventHandler(this.timerRestart_Tick);
            // 
            // timerHide
            // 
            this.timerHide.Interval = 1;
            this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(17, 98);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(4);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(27, 25);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(916, 75);
            this.webBrowser1.TabIndex = 105;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // timerAutoCheck
            // 
            this.timerAutoCheck.Tick += new System.EventHandler(this.timerAutoCheck_Tick);
            // 
            // timerCheckEditor
            // 
            this.timerCheckEditor.Tick += new System.EventHandler(this.timerCheckEditor_Tick);
            // 
            // timerMisc
            // 
            this.timerMisc.Tick += new System.EventHandler(this.timerMisc_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1188, 646);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmMain";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer interval of 1000 ms. Each tick may start a CheckEmail run, so row countdowns
        /// move about one second per run.
        /// </summary>
        private System.Windows.Forms.Timer timerChecker;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem conMenuDelete;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tslProcess;
        private System.Windows.Forms.ToolStripStatusLabel tslState;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuTool;
        private System.Windows.Forms.ToolStripMenuItem menuRun;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHide;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuNew;
        private System.Windows.Forms.ToolStripMenuItem menuDel;
        private System.Windows.Forms.ToolStripMenuItem menuProperties;
        private System.Windows.Forms.ToolStripMenuItem menuStart;
        private System.Windows.Forms.ToolStripMenuItem menuStop;
        private System.Windows.Forms.ToolStripMenuItem menuOption;
        private System.Windows.Forms.ToolStripMenuItem menuRegister;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripMenuItem conMenuProperties;
        private System.Windows.Forms.ToolStripMenuItem conMenuGetPwd;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnToolStart;
        private System.Windows.Forms.ToolStripButton btnToolStop;
        private System.Windows.Forms.ToolStripButton btnToolNewAccount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnToolDelete;
        private System.Windows.Forms.ToolStripButton btnToolProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnToolHide;
        private System.Windows.Forms.ToolStripButton btnToolExit;
        private System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.ColumnHeader chAddress;
        private System.Windows.Forms.ColumnHeader chEmails;
        private System.Windows.Forms.ColumnHeader chPreTime;
        private System.Windows.Forms.ColumnHeader chState;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.ToolStripMenuItem menuGetPwd;
        private System.Windows.Forms.ColumnHeader chInterval;
        private System.Windows.Forms.ColumnHeader chNextTime;
        private System.Windows.Forms.ColumnHeader chSoundFile;
        private System.Windows.Forms.ToolStripMenuItem conMenuCheckNow;
        private System.Windows.Forms.ToolStripButton btnToolEntry;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuEnterEmailbox;
        private System.Windows.Forms.ToolStripMenuItem conMenuEnter;
        /// <summary>
        /// The designer interval is replaced with 300000 ms in frmMain_Load.
        /// </summary>
        private System.Windows.Forms.Timer timerRestart;
        /// <summary>
        /// 1 ms interval, enabled only in automatic mode, so the window hides right after load.
        /// </summary>
        private System.Windows.Forms.Timer timerHide;
        /// <summary>
        /// Rows are read by column index. Index 3 is the countdown and 6 the state, so the column
        /// order must stay as set in InitEmailListViewItem.
        /// </summary>
        private MyListView.ListViewDoubleBuffer lvEmail;
        private System.Windows.Forms.ToolStripMenuItem menuPwd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Banner area that ShowAD navigates. OnResize keeps it at a fixed height of 100 under the
        /// toolbar.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser1;
        /// <summary>
        /// Gets its interval in frmMain_Load and starts checking once in automatic mode.
        /// </summary>
        private System.Windows.Forms.Timer timerAutoCheck;
        /// <summary>
        /// Started only when a marker folder exists, with a one-minute interval.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckEditor;
        /// <summary>
        /// Started only when a marker folder exists, with a ten-second interval. Its ticks are
        /// guarded by Checking.
        /// </summary>
        private System.Windows.Forms.Timer timerMisc;
    }
}
