/*
 * Drives the account features through the real main form and its dialogs. Each test gets a fresh
 * instance, which calls Env.Reset and starts a new frmMain; Dispose closes that form. Env.Run
 * performs an action, hands any dialog it opens to onForm, and returns the message-box texts that
 * appeared. Where a question is expected, the test passes the DialogResult to answer with. Results
 * are checked in three places: the list rows, the XML store keyed by Key(address), and the config
 * helpers.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace EmailNotify.Tests
{
    public class AccountTests : IDisposable
    {
        readonly frmMain main;

        public AccountTests()
        {
            Env.Reset();
            main = Env.StartMain();
        }

        public void Dispose()
        {
            Env.Close(main);
        }

        /// <summary>
        /// Same key scheme frmGetPwd uses, the Base64 form of the address.
        /// </summary>
        static string Key(string address)
        {
            return AppEncrypt.Base64.Encrypt(address);
        }

        [Fact]
        public void NewAccountIsListedSavedAndStillUsableAfterARestart()
        {
            // Arguments are address, password, interval, sound on and sound path. The only
            // expected text is the save confirmation, message 13.
            var texts = Env.AddAccount(main, "alice@mail.test", "secret", 7, true, "/tmp/x/ding.wav");
            Assert.Equal(new[] { AppLang.GetLangText(13) }, texts);

            ListViewItem row = Env.Row(main, "alice@mail.test");
            // Column order: address, an empty count before any check, the interval in both the
            // third and fourth cells, the sound's bare file name with its directory dropped, then
            // two empty cells.
            Assert.Equal(new[] { "alice@mail.test", "", "7", "7", "ding.wav", "", "" }, Cells(row));
            Assert.Equal("7", AppXML.DocRead(Key("alice@mail.test"), "interval"));
            // Queried with the full address, the mail.test domain's host resolves to the local
            // machine set up by Env.
            Assert.Equal("127.0.0.1", AppCfgPop.GetConfig("alice@mail.test", "host"));

            // A second main form reads the same files, so an equal row shows it was rebuilt from
            // storage and not from memory.
            var restarted = Env.StartMain();
            try
            {
                Assert.Equal(Cells(row), Cells(Env.Row(restarted, "alice@mail.test")));
                // the check reads the password only when mem holds the login password and it
                Assert.True(AppConfig.MemHoldsLoginPassword(AppXML.DocRead(Key("alice@mail.test"), "mem"), AppXML.DocRead(Key("alice@mail.test"), Program.pwdkeyname)));
                // The account password is Base64-encoded once, unlike the login value that
                // frmGetPwd decodes twice.
                Assert.Equal("secret", AppEncrypt.Base64.Decrypt(AppXML.DocRead(Key("alice@mail.test"), Program.pwdkeyname)));
            }
            finally
            {
                restarted.Dispose();
            }
        }

        [Fact]
        public void EmptyBadAndDuplicateAddressesAreRefused()
        {
            Env.AddAccount(main, "alice@mail.test", "secret");
            // Each case makes exactly one message: an empty address gives message 10 formatted
            // with caption 2, a missing @ gives 27, and a repeated address gives 11.
            foreach (var c in new[] {
                Tuple.Create("", string.Format(AppLang.GetLangText(10), AppLang.GetLangText(2))),
                Tuple.Create("alice.mail.test", AppLang.GetLangText(27)),
                Tuple.Create("alice@mail.test", AppLang.GetLangText(11)) })
            {
                var texts = Env.AddAccount(main, c.Item1, "secret");
                Assert.Equal(new[] { c.Item2 }, texts);
            }
            // An empty password leaves the dialog open after OK, so onForm closes it. The message
            // is 10 formatted with caption 3.
            var empty = Env.Run(() => new frmAccount(Env.Accounts(main)).ShowDialog(), onForm: form =>
            {
                Env.FillAccount(form, "bob@mail.test", "", 30, false, "");
                Env.Field<Button>(form, "btnOK").PerformClick();
                form.Close();
            });
            Assert.Equal(new[] { string.Format(AppLang.GetLangText(10), AppLang.GetLangText(3)) }, empty);
            // Only the first alice row exists after all four refusals.
            Assert.Single(Env.Accounts(main).Items);
        }

        [Fact]
        public void ANewDomainGetsDefaultServerSettings()
        {
            var texts = Env.Run(() => new frmAccount(Env.Accounts(main)).ShowDialog(), DialogResult.No, form =>
            {
                Env.FillAccount(form, "carol@example.net", "pw", 30, false, "");
                Env.Field<TextBox>(form, "txtServer").Text = "";
                Env.Field<Button>(form, "btnOK").PerformClick();
            });
            Assert.Equal(new[] { AppLang.GetLangText(87), AppLang.GetLangText(13) }, texts);
            Assert.Equal("pop.example.net", AppCfgPop.GetConfig("example.net", "host"));
            Assert.Equal("110", AppCfgPop.GetConfig("example.net", "port"));
            Assert.Equal("http://mail.example.net", AppCfgPop.GetConfig("example.net", "entry"));
        }

        [Fact]
        public void PropertiesChangeTheIntervalAndTheSound()
        {
            Env.AddAccount(main, "alice@mail.test", "secret", 30, true, "/tmp/ding.wav");
            Env.Accounts(main).Items[0].Selected = true;
            // Properties opens the selected row's dialog, prefilled with the decoded password and
            // the saved interval.
            Env.Run(() => Env.Field<ToolStripButton>(main, "btnToolProperties").PerformClick(), onForm: form =>
            {
                Assert.Equal("secret", Env.Field<TextBox>(form, "txtPassword").Text);
                Assert.Equal(30, Env.Field<NumericUpDown>(form, "numInterval").Value);
                Env.Field<NumericUpDown>(form, "numInterval").Value = 5;
                Env.Field<CheckBox>(form, "chkPlaySound").Checked = false;
                Env.Field<Button>(form, "btnOK").PerformClick();
            });
            // Interval 5 shows in both interval cells. Turning the sound off turns the sound cell
            // into "-" and stores playsound as "0".
            Assert.Equal(new[] { "alice@mail.test", "", "5", "5", "-", "", "" }, Cells(Env.Row(main, "alice@mail.test")));
            Assert.Equal("5", AppXML.DocRead(Key("alice@mail.test"), "interval"));
            Assert.Equal("0", AppXML.DocRead(Key("alice@mail.test"), "playsound"));

            // The index argument opens the existing first row for editing. A disabled account
            // shows "-" in both interval cells and text 81 in the last one.
            Env.Run(() => new frmAccount(Env.Accounts(main), 0).ShowDialog(), onForm: form =>
            {
                Env.Field<CheckBox>(form, "chkDisabled").Checked = true;
                Env.Field<Button>(form, "btnOK").PerformClick();
            });
            Assert.Equal(new[] { "alice@mail.test", "", "-", "-", "-", "", AppLang.GetLangText(81) }, Cells(Env.Row(main, "alice@mail.test")));
        }

        [Fact]
        public void DeleteRemovesTheAccountFromTheListAndTheFile()
        {
            Env.AddAccount(main, "alice@mail.test", "secret");
            Env.AddAccount(main, "bob@mail.test", "secret");
            Env.Row(main, "alice@mail.test").Selected = true;
            // Yes confirms question 15, which carries the address. Only the selected row goes, and
            // bob stays.
            var texts = Env.Run(() => Env.Field<ToolStripButton>(main, "btnToolDelete").PerformClick(), DialogResult.Yes);
            Assert.Equal(new[] { string.Format(AppLang.GetLangText(15), "alice@mail.test") }, texts);
            Assert.Null(Env.Row(main, "alice@mail.test"));
            Assert.NotNull(Env.Row(main, "bob@mail.test"));
            // A removed key reads back as "", and the raw account.cfg text no longer contains the
            // key.
            Assert.Equal("", AppXML.DocRead(Key("alice@mail.test"), Program.pwdkeyname));
            Assert.DoesNotContain(Key("alice@mail.test"), Env.Read("account.cfg"));
        }

        [Fact]
        public void ShowPasswordRevealsItOnlyAfterTheLoginPassword()
        {
            Env.AddAccount(main, "alice@mail.test", "secret");
            // Both tries share one dialog. The wrong password leaves the account box empty, and
            // only message 97 is shown across the run.
            var texts = Env.Run(() => new frmGetPwd("alice@mail.test").ShowDialog(), onForm: form =>
            {
                Env.Field<TextBox>(form, "txtPwd").Text = "wrong";
                Env.Field<Button>(form, "btnOK").PerformClick();
                Assert.Equal("", Env.Field<TextBox>(form, "txtAccountPwd").Text);
                Env.Field<TextBox>(form, "txtPwd").Text = Env.LoginPassword;
                Env.Field<Button>(form, "btnOK").PerformClick();
                Assert.Equal("secret", Env.Field<TextBox>(form, "txtAccountPwd").Text);
                form.Close();
            });
            Assert.Equal(new[] { AppLang.GetLangText(97) }, texts);
        }

        [Fact]
        public void ChangingTheLoginPasswordKeepsAccountsCheckable()
        {
            Env.AddAccount(main, "alice@mail.test", "secret");
            try
            {
                // Calls the private menu handler by name and fills the change-password dialog with
                // the old login password and a matching new pair.
                Env.Run(() => Env.Call(main, "menuPwd_Click", null, EventArgs.Empty), onForm: form =>
                {
                    Env.Field<TextBox>(form, "txtPwd").Text = Env.LoginPassword;
                    Env.Field<TextBox>(form, "txtNewPwd").Text = "login2";
                    Env.Field<TextBox>(form, "txtRetypePwd").Text = "login2";
                    Env.Field<Button>(form, "btnOK").PerformClick();
                });
                Assert.Equal("login2", AppEncrypt.Base64.Decrypt(AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname, "value"))));
                // After the change the login value decodes to login2, and alice's mem still
                // matches her stored password, so checks can still send it.
                Assert.True(AppConfig.MemHoldsLoginPassword(AppXML.DocRead(Key("alice@mail.test"), "mem"), AppXML.DocRead(Key("alice@mail.test"), Program.pwdkeyname)));
            }
            finally
            {
                // Puts the usual login password back even on failure, since other tests rely on
                // Env.LoginPassword.
                Env.RememberLogin(Env.LoginPassword);
            }
        }

        [Fact]
        public void TestConnectsWithTheCheckersUserName()
        {
            // The right password gives text 83. A wrong one gives 84 followed by the server's
            // error line in parentheses.
            foreach (var c in new[] { Tuple.Create("secret", AppLang.GetLangText(83)), Tuple.Create("wrong", AppLang.GetLangText(84) + " (-ERR [AUTH] Authentication failed.)") })
            {
                Env.Run(() => new frmAccount(Env.Accounts(main)).ShowDialog(), onForm: form =>
                {
                    Env.FillAccount(form, "alice@mail.test", c.Item1, 30, false, "");
                    Env.Field<Button>(form, "btnTest").PerformClick();
                    Assert.Equal(c.Item2, Env.Field<Label>(form, "lblTestState").Text);
                    form.Close();
                });
            }
        }

        static string[] Cells(ListViewItem row)
        {
            // Copies every sub-item's text in column order, address first.
            var cells = new string[row.SubItems.Count];
            for (int i = 0; i < cells.Length; i++)
                cells[i] = row.SubItems[i].Text;
            return cells;
        }
    }
}
