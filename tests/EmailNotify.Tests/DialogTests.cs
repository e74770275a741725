/*
 * Drives the program's option, about, register and main windows through Env's reflection helpers,
 * and checks the web, file, key lookup and XML helpers directly. Each test starts from a reset
 * data folder and with no browser log, so Browsed only sees an address written during that test.
 * Settings that outlive a test (AutoCheck, the Run registry value, AppXML.XMLFilePath) are put
 * back in finally blocks, because Env keeps one data folder for the whole run and the tests run
 * one after another.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace EmailNotify.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// The per-user key whose values Windows runs at logon; the auto-run option is read back
        /// from the value named after the product.
        /// </summary>
        const string RunPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        // the program's Application.ProductName (the test host's differs)
        static readonly string ProductName = ((System.Reflection.AssemblyProductAttribute)typeof(frmOption).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product;

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and clears
        /// accounts, POP3 settings, the mail log and any browser log left by an earlier test.
        /// </summary>
        public DialogTests()
        {
            Env.Reset();
            File.Delete(Env.BrowserLog);
        }

        /// <summary>
        /// Pumps the message loop for up to 10 seconds until the browser log exists, then returns
        /// its trimmed text; if the file never appears, ReadAllText throws FileNotFoundException.
        /// </summary>
        static string Browsed()
        {
            Env.Pump(() => File.Exists(Env.BrowserLog), 10);
            return File.ReadAllText(Env.BrowserLog).Trim();
        }

        /// <summary>
        /// Opens the options dialog modally; Env.Run hands it to the callback once it is visible,
        /// which sets both boxes and clicks OK, so the settings are saved by the time ShowDialog
        /// returns.
        /// </summary>
        static void SetOptions(bool autoCheck, bool autoRun)
        {
            Env.Run(() => new frmOption().ShowDialog(), onForm: form =>
            {
                Env.Field<CheckBox>(form, "chkAutoCheck").Checked = autoCheck;
                Env.Field<CheckBox>(form, "chkAutoRun").Checked = autoRun;
                Env.Field<Button>(form, "btnOK").PerformClick();
            });
        }

        [Fact]
        public void OptionsSaveAutoCheckAndTheLogonEntryAndAutoCheckStartsTheChecker()
        {
            try
            {
                // With both options on, AutoCheck must read "1" and the Run value must end with a
                // closing quote followed by " auto".
                SetOptions(true, true);
                Assert.Equal("1", AppConfig.GetConfig("AutoCheck"));
                Assert.EndsWith("\" auto", AppReg.GetValue(Registry.CurrentUser, RunPath, ProductName));

                // The first window only creates the account; a second window then loads with
                // AutoCheck set and must start with the auto-check timer enabled.
                var main = Env.StartMain();
                Env.AddAccount(main, "alice@mail.test", "secret");
                Env.Close(main);
                main = Env.StartMain();
                Assert.True(Env.Field<System.Windows.Forms.Timer>(main, "timerAutoCheck").Enabled);
                Env.Close(main);

                // With both options off, AutoCheck must read "0" and the Run value must read back
                // as an empty string.
                SetOptions(false, false);
                Assert.Equal("0", AppConfig.GetConfig("AutoCheck"));
                Assert.Equal("", AppReg.GetValue(Registry.CurrentUser, RunPath, ProductName));
            }
            finally
            {
                // Runs even after a failed assertion, so the logon entry and AutoCheck do not
                // carry over into later tests that share the folder and registry.
                AppReg.DeleteValue(Registry.CurrentUser, RunPath, ProductName);
                AppConfig.SetConfig("AutoCheck", "0");
            }
        }

        [Fact]
        public void EnterMailboxOpensTheAccountsLoginPage()
        {
            var main = Env.StartMain();
            try
            {
                Env.AddAccount(main, "alice@mail.test", "secret");
                AppCfgPop.SetConfig("mail.test", "entry", "http://127.0.0.1/webmail");
                // EnterEmailbox works on the selected row, so the only account is selected before
                // the method is called through reflection.
                Env.Accounts(main).Items[0].Selected = true;
                Env.Call(main, "EnterEmailbox");
                Assert.Equal("http://127.0.0.1/webmail", Browsed());
            }
            finally
            {
                Env.Close(main);
            }
        }

        [Fact]
        public void AboutShowsVersionAndReleaseDateAndItsLinkOpensTheIntroPage()
        {
            // Fills in the version and release date that the about dialog shows.
            AppConfig.SetInitValue();
            Env.Run(() => new frmAbout().ShowDialog(), onForm: form =>
            {
                // Each label is the translated caption, a colon, then the value.
                Assert.Equal(AppLang.GetLangText(71) + ":1.0.0", Env.Field<Label>(form, "lblVer").Text);
                Assert.Equal(AppLang.GetLangText(72) + ":" + new DateTime(2023, 1, 1).ToShortDateString(), Env.Field<Label>(form, "lblDate").Text);
                // The link handler is called directly with null sender and arguments, and it must
                // hand AppConfig.IntroPage to the browser.
                Env.Call(form, "lnkWebsite_LinkClicked", null, null);
                form.Close();
            });
            Assert.Equal(AppConfig.IntroPage, Browsed());
        }

        [Fact]
        public void RegisterShowsTheEncryptedSerialBetweenSeparatorsAndCopiesIt()
        {
            // The box holds a line of 41 '=' characters, then the encrypted serial split into
            // lines of at most 41 characters, then another line of '=' characters; the middle
            // lines are joined again below to compare them.
            string separator = new string('=', 41);
            string box = null;
            // Run collects the text of every message box answered meanwhile; copying must raise
            // exactly one, showing inner text 4.
            var texts = Env.Run(() => new frmRegister().ShowDialog(), onForm: form =>
            {
                box = Env.Field<TextBox>(form, "txtMacCode").Text;
                Env.Field<Button>(form, "btnCopy").PerformClick();
                form.Close();
            });
            string[] lines = box.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(separator, lines.First());
            Assert.Equal(separator, lines.Last());
            Assert.All(lines, line => Assert.True(line.Length <= 41));
            Assert.Equal(AppEncrypt.Base64.Encrypt(AppComputer.GetSNInfo()), string.Concat(lines.Skip(1).Take(lines.Length - 2)));
            Assert.Equal(new[] { AppLang.GetInnerLangText(4) }, texts);
            // The clipboard gets the whole box text, separators included.
            Assert.Equal(box, Clipboard.GetText());
        }

        [Fact]
        public void WebReadsAPageAndReportsAMissingOne()
        {
            // A local listener answers every request with the same UTF-8 body: status 200 for
            // /count and 404 for any other path.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18080/");
            listener.Start();
            var server = new Thread(() =>
            {
                // After Stop, a pending GetContext fails; the empty catch lets the loop check
                // IsListening again and end.
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] body = System.Text.Encoding.UTF8.GetBytes("succ 7 新");
                        context.Response.StatusCode = context.Request.Url.AbsolutePath == "/count" ? 200 : 404;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (HttpListenerException)
                    {
                    }
                }
            });
            server.Start();
            try
            {
                // The body contains a non-ASCII character, so this checks that "utf8" decodes it.
                Assert.Equal("succ 7 新", AppWeb.Get("http://127.0.0.1:18080/count", "utf8"));
                // A 404 comes back as text rather than as an exception; Substring(6) skips "error"
                // and one more character, and the status code must appear in the rest.
                string missing = AppWeb.Get("http://127.0.0.1:18080/none");
                Assert.StartsWith("error", missing);
                Assert.Contains("404", missing.Substring(6));
                Assert.True(AppWeb.HttpFileExists("http://127.0.0.1:18080/count"));
                Assert.False(AppWeb.HttpFileExists("http://127.0.0.1:18080/none"));
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void AFileThatCannotBeWrittenIsReportedSo()
        {
            // The "none" subfolder does not exist, so both writers must return false instead of
            // throwing.
            string path = Path.Combine(Env.Dir, "none", "email.log");
            Assert.False(AppFile.WriteLine(path, "notice", true));
            Assert.False(AppFile.InsertAtHead(path, "notice"));
        }

        [Fact]
        public void AValueIsFoundByItsWholeKey()
        {
            // Pairs are key@value separated by '|'; "b" must match only the whole key b and not
            // the end of "ab", and a key containing '(' must still find its pair.
            Assert.Equal("2", AppAssert.GetValueByNO("ab@1|b@2", "b"));
            Assert.Equal("3", AppAssert.GetValueByNO("a@1|x(@3", "x("));
        }

        [Fact]
        public void XmlSettingsAreReadWrittenAndRemovedByKey()
        {
            string path = Path.Combine(Env.Dir, "xml.cfg");
            File.Delete(path);
            // A missing file reads as an empty string.
            Assert.Equal("", AppXML.DocRead(path, "163.com", "host"));
            AppXML.DocWrite(path, "163.com", "host", "pop.163.com");
            AppXML.DocWrite(path, "163.com", "port", "110");
            // A second section shows that Remove drops only the named one.
            AppXML.DocWrite(path, "Default", "host", "other");
            Assert.Equal("pop.163.com", AppXML.DocRead(path, "163.com", "host"));
            Assert.Equal("110", AppXML.DocRead(path, "163.com", "port"));
            // An unknown key in a known section and an unknown section both read as "".
            Assert.Equal("", AppXML.DocRead(path, "163.com", "ssl"));
            Assert.Equal("", AppXML.DocRead(path, "126.com", "host"));

            // The two-argument DocRead and Remove use the static XMLFilePath, so it points at the
            // test file here and is restored in finally.
            string saved = AppXML.XMLFilePath;
            try
            {
                AppXML.XMLFilePath = path;
                AppXML.Remove("163.com");
                Assert.Equal("", AppXML.DocRead("163.com", "host"));
                Assert.Equal("other", AppXML.DocRead("Default", "host"));
            }
            finally
            {
                AppXML.XMLFilePath = saved;
            }
        }
    }
}
