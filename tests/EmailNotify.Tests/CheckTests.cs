/*
 * Runs real mail checks from the main form against local POP servers prepared by Env, then asserts
 * on list cells, notices and logs. Column 1 of a row holds the mail count and column 6 the state.
 * Start sets the release date to today before pressing Start, so the expiry check passes. Dispose
 * presses Stop inside Env.Run so that any message box is caught, then pumps until the trdChecker
 * thread has ended, so no check runs into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EmailNotify.Tests
{
    public class CheckTests : IDisposable
    {
        readonly frmMain main;

        public CheckTests()
        {
            Env.Reset();
            main = Env.StartMain();
        }

        public void Dispose()
        {
            // a check that Stop cuts short shows its message box; the checker ends before the next test
            Env.Run(() =>
            {
                Env.Field<ToolStripButton>(main, "btnToolStop").PerformClick();
                Env.Pump(CheckerEnded);
            });
            Env.Close(main);
        }

        bool CheckerEnded()
        {
            // A thread that never started is null; ?. then yields null, which is not true, so that
            // case counts as ended.
            return Env.Field<Thread>(main, "trdChecker")?.IsAlive != true;
        }

        static string Cell(ListViewItem row, int column)
        {
            return row.SubItems[column].Text;
        }

        bool Checked(string address)
        {
            // The state cell equal to text 73 marks a finished check.
            return Cell(Env.Row(main, address), 6) == AppLang.GetLangText(73);
        }

        void Start()
        {
            // the expiry check stays in force: this test sets the release date in its own call
            AppConfig.ReleaseDate = DateTime.Now.ToString("yyyy-M-d");
            Env.Field<ToolStripButton>(main, "btnToolStart").PerformClick();
        }

        [Fact]
        public void NewMailInTwoAccountsPopsUpOneNoticeAndIsLogged()
        {
            // the sound the build ships as data/notify.wav
            string wav = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "notify.wav");
            Assert.True(File.Exists(wav));
            // Old mail is delivered before the accounts exist, and the first check's notice is
            // disposed, so the second notice reflects only the new messages.
            Env.Deliver("alice", "bob@example.org", "old");
            Env.Deliver("bob", "bob@example.org", "old");
            Env.AddAccount(main, "alice@mail.test", "secret", 1, true, wav);
            Env.AddAccount(main, "bob@mail.test", "secret", 1);

            Start();
            Assert.True(Env.Pump(() => Checked("alice@mail.test") && Checked("bob@mail.test")));
            Assert.Equal(Env.MailCount("alice").ToString(), Cell(Env.Row(main, "alice@mail.test"), 1));
            Assert.Equal(Env.MailCount("bob").ToString(), Cell(Env.Row(main, "bob@mail.test"), 1));
            Assert.True(Env.Pump(() => Application.OpenForms.OfType<frmNotifiation>().Any()));
            Application.OpenForms.OfType<frmNotifiation>().Single().Dispose();

            Env.Deliver("alice", "carol@example.org", "new");
            Env.Deliver("bob", "carol@example.org", "new");
            // Clearing the selection first makes Check now act on exactly one row per click; the
            // two results still merge into a single notice.
            foreach (ListViewItem row in Env.Accounts(main).Items)
            {
                Env.Accounts(main).SelectedItems.Clear();
                row.Selected = true;
                Env.Field<ToolStripMenuItem>(main, "conMenuCheckNow").PerformClick();
            }
            Assert.True(Env.Pump(() => Application.OpenForms.OfType<frmNotifiation>().Any()));
            frmNotifiation notice = Application.OpenForms.OfType<frmNotifiation>().Single();
            string alice = string.Format(AppLang.GetLangText(0), "alice@mail.test", "1");
            string bob = string.Format(AppLang.GetLangText(0), "bob@mail.test", "1");
            // Each line is text 0 with the address and a new count of 1, and every line, the last
            // included, ends with NewLine.
            Assert.Equal(alice + Environment.NewLine + bob + Environment.NewLine, Env.Field<Label>(notice, "lblMsg").Text);
            Assert.Contains(alice, Env.Field<TextBox>(main, "txtLog").Text);
            // Bob's line appears exactly once in email.log, so the earlier check did not log it
            // and the second check did not log it twice.
            Assert.Single(Regex.Matches(Env.Read("email.log"), Regex.Escape(bob)));

            // With the main form hidden, clicking the notice's label must show it again through
            // objMain.
            main.Visible = false;
            Env.Click(Env.Field<Label>(notice, "lblMsg"));
            Assert.True(main.Visible);
        }

        [Fact]
        public void ASoundFileThatIsGoneDoesNotEndTheProgram()
        {
            // Mono's test host outlives an error on a pool thread, a program of its own does not:
            // AppPlay runs in a mono process of its own, the csharp shell's
            var child = Env.CSharp("asm.GetType(\"EmailNotify.AppPlay\").GetMethod(\"PlayWav\").Invoke(null, new object[] { \""
                + Path.Combine(Env.Dir, "gone.wav") + "\" });System.Threading.Thread.Sleep(2000);");
            // An exit status of 0 means the separate process survived playing a file that does not
            // exist.
            Assert.Equal(0, child.Item1);
        }

        [Fact]
        public void AWrongPasswordShowsTheServersErrorInTheStateColumn()
        {
            Env.AddAccount(main, "alice@mail.test", "wrong", 1);
            Start();
            // The state cell starts with "(" once the server's error is wrapped there, and the
            // notice names the address with text 75.
            Assert.True(Env.Pump(() => Cell(Env.Row(main, "alice@mail.test"), 6).StartsWith("(")));
            Assert.Equal("(-ERR [AUTH] Authentication failed.)", Cell(Env.Row(main, "alice@mail.test"), 6));
            Assert.True(Env.Pump(() => Application.OpenForms.OfType<frmNotifiation>().Any()));
            Assert.Contains("alice@mail.test " + AppLang.GetLangText(75), Env.Field<Label>(Application.OpenForms.OfType<frmNotifiation>().Single(), "lblMsg").Text);
        }

        [Fact]
        public void AnAccountWhosePasswordIsNotRememberedIsNotSentThePasswordBeforeIt()
        {
            Env.AddAccount(main, "alice@mail.test", "secret", 1);
            Env.AddAccount(main, "bob@mail.test", "secret", 1);
            // the list is sorted: alice is checked first; bob's mem no longer holds the login password
            AppXML.DocWrite(AppEncrypt.Base64.Encrypt("bob@mail.test"), "mem", AppEncrypt.Base64.Encrypt("other#secret#1"));
            Start();
            Assert.True(Env.Pump(() => Checked("alice@mail.test") && Cell(Env.Row(main, "bob@mail.test"), 6).StartsWith("(")));
            Assert.StartsWith("(-ERR", Cell(Env.Row(main, "bob@mail.test"), 6));
            // its notice opens in this test, not in the next one
            Assert.True(Env.Pump(() => Application.OpenForms.OfType<frmNotifiation>().Any()));
        }

        [Fact]
        public void StopDuringACheckThenStartChecksAgain()
        {
            var server = new TcpListener(IPAddress.Loopback, 11111);
            var held = new List<TcpClient>();
            // Accepts at most one pending connection per call and reports whether exactly count
            // connections are held.
            Func<int, bool> connected = count =>
            {
                if (server.Pending())
                    held.Add(server.AcceptTcpClient());
                return held.Count == count;
            };
            server.Start();
            try
            {
                // a server that takes the connection and never greets: the check stays in progress
                Env.AddAccount(main, "carol@hang.test", "secret", 1);
                // Pointing hang.test at the listener's port makes the check connect here instead
                // of to a real server.
                AppCfgPop.SetConfig("hang.test", "port", "11111");
                Start();
                Assert.True(Env.Pump(() => connected(1)));
                Env.Run(() =>
                {
                    // Stop is pressed while the check waits for a greeting. Closing the held
                    // socket lets that check finish, and a fresh Start must open a second
                    // connection.
                    Env.Field<ToolStripButton>(main, "btnToolStop").PerformClick();
                    // the server leaves: the stopped check's QUIT gets its answer
                    held[0].Close();
                    Env.Pump(CheckerEnded);
                    Env.Field<ToolStripButton>(main, "btnToolStart").PerformClick();
                    Assert.True(Env.Pump(() => connected(2)));
                });
            }
            finally
            {
                // Closes every held client and the listener even when an assertion fails.
                held.ForEach(client => client.Close());
                server.Stop();
            }
        }

        [Fact]
        public void AnExpiredCopyStopsAndOpensTheIntroPage()
        {
            Env.AddAccount(main, "alice@mail.test", "secret", 1);
            // Deleting the log first means its appearance proves the intro page was opened by this
            // run.
            File.Delete(Env.BrowserLog);
            var texts = Env.Run(() =>
            {
                // Start is pressed directly instead of through Start(), so the release date stays
                // as Env.Reset left it and the expiry check fires: message 11 appears, the toolbar
                // is disabled and no count is filled in.
                Env.Field<ToolStripButton>(main, "btnToolStart").PerformClick();
                Env.Pump(() => File.Exists(Env.BrowserLog));
            });
            Assert.Equal(new[] { AppLang.GetInnerLangText(11) }, texts);
            Assert.Equal(AppConfig.IntroPage, File.ReadAllText(Env.BrowserLog).Trim());
            Assert.False(Env.Field<ToolStrip>(main, "toolStrip1").Enabled);
            Assert.Equal("", Cell(Env.Row(main, "alice@mail.test"), 1));
        }
    }
}
