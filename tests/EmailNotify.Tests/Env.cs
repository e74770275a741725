using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EmailNotify;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace EmailNotify.Tests
{
    /// <summary>
    /// One data folder for the whole run (the program reads path=DIR once, into static fields),
    /// a remembered login password, the POP3 server of tests/pop3.sh, and helpers that drive forms.
    /// </summary>
    static class Env
    {
        public const string LoginPassword = "login1";
        public const int Pop3Port = 11110;
        public static readonly string Dir = "/tmp/emailnotify-tests";
        public static readonly string MailDir = (Environment.GetEnvironmentVariable("POP3_DIR") ?? "/tmp/emailnotify-pop3") + "/mail";
        public static readonly string BrowserLog = Environment.GetEnvironmentVariable("IEXPLORE_LOG") ?? "/tmp/iexplore.log";

        static Env()
        {
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
            Program.command = "|path=" + Dir + "|";
            // the texts follow the system language (AppLang): the tests read the Chinese ones
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture;
            RememberLogin(LoginPassword);
        }

        /// <summary>Starts each test with no accounts and no POP3 settings.</summary>
        public static void Reset()
        {
            foreach (string name in new[] { "account.cfg", "popsvr.cfg", "email.log" })
                File.Delete(Path.Combine(Dir, name));
        }

        /// <summary>A login password with "remember me", as frmPassword saves them.</summary>
        public static void RememberLogin(string password)
        {
            AppConfig.SetConfig(Program.lpname, "value", AppEncrypt.Base64.Encrypt(AppEncrypt.Base64.Encrypt(password)));
            AppConfig.SetConfig(Program.lpname, "rme", AppEncrypt.Base64.Encrypt("1"));
        }

        public static string Read(string name)
        {
            string path = Path.Combine(Dir, name);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>Puts a mail into a maildir user's new/ folder of the POP3 server.</summary>
        public static void Deliver(string user, string from, string subject)
        {
            string name = DateTime.Now.Ticks + "." + Guid.NewGuid().ToString("N") + ".test";
            File.WriteAllText(Path.Combine(MailDir, user, "new", name),
                "From: " + from + "\r\nDate: " + DateTime.Now.ToString("r") + "\r\nSubject: " + subject + "\r\n\r\nbody\r\n");
        }

        public static int MailCount(string user)
        {
            return Directory.GetFiles(Path.Combine(MailDir, user, "new")).Length + Directory.GetFiles(Path.Combine(MailDir, user, "cur")).Length;
        }

        /// <summary>
        /// Runs C# lines in a mono process of their own (the csharp shell), beside EmailNotify.exe,
        /// with LANG set to lang when given; returns the exit code and what it printed.
        /// </summary>
        public static Tuple<int, string> CSharp(string code, string lang = null)
        {
            string script = Path.Combine(Dir, "child.csx");
            File.WriteAllText(script, "Console.OutputEncoding = System.Text.Encoding.UTF8;var asm = System.Reflection.Assembly.LoadFrom(\"EmailNotify.exe\");" + code);
            var start = new System.Diagnostics.ProcessStartInfo("csharp", script) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory };
            if (lang != null)
                start.EnvironmentVariables["LANG"] = lang;
            using (var child = System.Diagnostics.Process.Start(start))
            {
                string output = child.StandardOutput.ReadToEnd();
                child.WaitForExit();
                return Tuple.Create(child.ExitCode, output);
            }
        }

        public static T Field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(obj);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
        }

        /// <summary>Clicks a control the way a user does.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs action; meanwhile answers each message box with answer (its text is returned)
        /// and hands every other newly opened form to onForm once.
        /// </summary>
        public static List<string> Run(Action action, DialogResult answer = DialogResult.OK, Action<Form> onForm = null)
        {
            var texts = new List<string>();
            Exception failure = null;
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        if (form.Visible && seen.Add(form))
                        {
                            texts.Add(Field<string>(form, "msgbox_text"));
                            form.DialogResult = answer;
                        }
                    }
                    else if (form.Visible && seen.Add(form) && onForm != null)
                    {
                        Form shown = form;
                        shown.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                onForm(shown);
                            }
                            catch (Exception ex)
                            {
                                failure = failure ?? ex;
                                shown.Close();
                            }
                        }));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("in " + onForm.Method.Name, failure);
            return texts;
        }

        /// <summary>Lets the message loop run until done() or the time is up.</summary>
        public static bool Pump(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>The main window as the program starts it: loaded, with its account list.</summary>
        public static frmMain StartMain()
        {
            var main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static void Close(Form form)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                if (open != form && open.GetType().Name != "MessageBoxForm")
                    open.Dispose();
            form.Dispose();
            Application.DoEvents();
        }

        /// <summary>Adds an account through New and the account dialog, as a user does.</summary>
        public static List<string> AddAccount(frmMain main, string address, string password, int interval = 30, bool playSound = false, string soundFile = "")
        {
            return Run(() => Field<ToolStripButton>(main, "btnToolNewAccount").PerformClick(), DialogResult.No, form =>
            {
                FillAccount(form, address, password, interval, playSound, soundFile);
                Field<Button>(form, "btnOK").PerformClick();
                // a refused account leaves the dialog open for correction
                if (form.Visible)
                    form.Close();
            });
        }

        public static void FillAccount(Form form, string address, string password, int interval, bool playSound, string soundFile)
        {
            Field<TextBox>(form, "txtAddress").Text = address;
            Field<TextBox>(form, "txtPassword").Text = password;
            Field<TextBox>(form, "txtServer").Text = "127.0.0.1";
            Field<TextBox>(form, "txtPort").Text = Pop3Port.ToString();
            Field<NumericUpDown>(form, "numInterval").Value = interval;
            Field<CheckBox>(form, "chkPlaySound").Checked = playSound;
            Field<TextBox>(form, "txtSoundFile").Text = soundFile;
        }

        public static ListView Accounts(frmMain main)
        {
            return Field<ListView>(main, "lvEmail");
        }

        public static ListViewItem Row(frmMain main, string address)
        {
            return Accounts(main).Items.Cast<ListViewItem>().FirstOrDefault(item => item.Text == address);
        }
    }
}
