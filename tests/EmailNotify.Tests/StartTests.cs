/*
 * Checks start-up: the first-run password prompt and the Chinese texts of the main window, how the
 * language is chosen in a separate process, where files live when no path is given, and the
 * refusal of a wrong login password. Tests that change the stored login call Env.RememberLogin
 * again in finally, because the other tests open the main window expecting no prompt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EmailNotify.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            Env.Reset();
        }

        [Fact]
        public void FirstStartAsksForALoginPasswordThenShowsTheTranslatedMainWindow()
        {
            // Without config.cfg there is no stored login, so StartMain must show frmPassword to
            // set one; the callback ignores every other form.
            File.Delete(Path.Combine(Env.Dir, "config.cfg"));
            frmMain main = null;
            try
            {
                Env.Run(() => main = Env.StartMain(), onForm: form =>
                {
                    if (!(form is frmPassword))
                        return;
                    Assert.Equal(AppLang.GetLangText(91), form.Text);
                    Env.Field<TextBox>(form, "txtPwd").Text = "first";
                    Env.Field<TextBox>(form, "txtRetypePwd").Text = "first";
                    Env.Field<Button>(form, "btnOK").PerformClick();
                });
                // The new password is stored Base64-encrypted twice, the same way
                // Env.RememberLogin writes it.
                Assert.Equal("first", AppEncrypt.Base64.Decrypt(AppEncrypt.Base64.Decrypt(AppConfig.GetConfig(Program.lpname, "value"))));
                Assert.True(main.Visible);
                // The title starts with inner text 0, then the Chinese product name and a version.
                Assert.StartsWith(AppLang.GetInnerLangText(0) + " - 邮件通知系统 -V", main.Text);
                Assert.Equal("开始", Env.Field<ToolStripButton>(main, "btnToolStart").Text);
                Assert.Equal("邮件账号", Env.Accounts(main).Columns[0].Text);
                // SetInitValue ran to its end
                Assert.Equal("1.0.0", AppConfig.ProductVersion);
                Assert.Equal("2023-1-1", AppConfig.ReleaseDate);
                // The machine code is the Base64-encrypted computer symbol.
                Assert.Equal(AppEncrypt.Base64.Encrypt(AppComputer.GetSymbol()), AppConfig.MachineCode);
            }
            finally
            {
                Env.RememberLogin(Env.LoginPassword);
                if (main != null)
                    Env.Close(main);
            }
        }

        [Fact]
        public void AHiddenTextThatThePresentKeyCannotDecryptComesOutEmpty()
        {
            // Indices 0 and 2 cannot be decrypted with the present key and give "", while index 1
            // can.
            Assert.Equal("", AppLang.GetInnerLangText(0));
            Assert.Equal("", AppLang.GetInnerLangText(2));
            Assert.Equal("邮件通知系统", AppLang.GetInnerLangText(1));
            AppConfig.SetInitValue();
            Assert.Equal("/cn/emailnotifier.htm?eg", AppConfig.IntroPage);
            Assert.Equal(0, AppConfig.MaxDay);
        }

        [Fact]
        public void TextsFollowTheSystemLanguageUnlessEnIsGiven()
        {
            // A child process is used because this process has its culture fixed to zh-CN by Env;
            // the en line sets Program.command to "|en|" before text 31 is printed.
            string start = "Console.Write(asm.GetType(\"EmailNotify.AppLang\").GetMethod(\"GetLangText\").Invoke(null, new object[] { 31 }));";
            string en = "asm.GetType(\"EmailNotify.Program\").GetField(\"command\").SetValue(null, \"|en|\");";
            Assert.Equal("开始", Env.CSharp(start, "zh_CN.UTF-8").Item2);
            Assert.Equal("Start", Env.CSharp(start, "C").Item2);
            // "|en|" gives English even when the system language is Chinese.
            Assert.Equal("Start", Env.CSharp(en + start, "zh_CN.UTF-8").Item2);
        }

        [Fact]
        public void WithoutPathTheFilesLiveBesideTheExecutable()
        {
            string command = Program.command;
            try
            {
                // A command without "path=" makes the root path fall back to the executable's
                // folder; the command Env set is restored afterwards.
                Program.command = "|auto|";
                Assert.Equal(Path.GetDirectoryName(Application.ExecutablePath), AppFile.GetCurExeRootPath());
            }
            finally
            {
                Program.command = command;
            }
        }

        [Fact]
        public void AWrongLoginPasswordIsRefused()
        {
            // Clearing "rme" makes start-up ask for the stored password instead of skipping the
            // prompt.
            AppConfig.SetConfig(Program.lpname, "rme", "");
            frmMain main = null;
            try
            {
                var texts = Env.Run(() => main = Env.StartMain(), onForm: form =>
                {
                    if (!(form is frmPassword))
                        return;
                    Env.Field<TextBox>(form, "txtPwd").Text = "wrong";
                    Env.Field<Button>(form, "btnOK").PerformClick();
                    // A wrong password leaves the dialog open, and exactly one message box, with
                    // text 97, must have been shown.
                    Assert.True(form.Visible);
                    Env.Field<TextBox>(form, "txtPwd").Text = Env.LoginPassword;
                    Env.Field<Button>(form, "btnOK").PerformClick();
                });
                Assert.Equal(new[] { AppLang.GetLangText(97) }, texts);
                Assert.True(main.Visible);
            }
            finally
            {
                Env.RememberLogin(Env.LoginPassword);
                if (main != null)
                    Env.Close(main);
            }
        }
    }
}
