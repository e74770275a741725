/*
 * Opens a URL in a browser process and writes error and log lines to notifier.log beside the
 * executable. The ErrorDeal overloads all end in the four-argument version, which may show a
 * message box and then logs. The WriteLog overloads end in the two-argument version, which
 * encrypts each line with AppEncrypt.Base64 unless told not to.
 */
using System;
using System.Windows.Forms;

namespace EmailNotify
{
    public class AppCommon
    {
        public static void OpenUrl(string url)
        {
            string program = "iexplore.exe";

            // A match at index 0 is not counted, so only URLs containing "gmail" after the first
            // character try the registered handler.
            if (url.IndexOf("gmail") > 0)
            {
                string sGmailProgram=AppReg.GetValue(Microsoft.Win32.Registry.ClassesRoot, @"ChromeHTML\shell\open\command");
                // Trims outer quotes and then cuts at the next quote, so "\"C:\a\b.exe\" \"%1\""
                // becomes C:\a\b.exe.
                sGmailProgram=sGmailProgram.Trim("\"".ToCharArray());
                if (sGmailProgram.IndexOf("\"") > 0)
                { 
                    sGmailProgram=sGmailProgram.Substring(0,sGmailProgram.IndexOf("\""));
                }
                // If the extracted path is not an existing file, iexplore.exe is kept.
                if (AppFile.FileExists(sGmailProgram))
                {
                    program = sGmailProgram;
                }
            }

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = program;
            // Embedded quotes become %22 so the wrapped URL stays one argument.
            p.StartInfo.Arguments = "\"" + url.Replace("\"", "%22") + "\"";
            p.Start();
        }

        private static string LogFilePath = AppFile.GetCurExeRootPath() + @"\notifier.log";
        public static int Interval = 30;
        public static string SoundFile = AppFile.GetCurExeRootPath() + @"\data\notify.wav";

        public static void ErrorDeal(string errorInfo)
        {
            ErrorDeal("", errorInfo, true);
        }

        public static void ErrorDeal(string errorInfo, bool showError)
        {
            ErrorDeal("", errorInfo, showError);
        }

        public static void ErrorDeal(string moduleInfo, string errorInfo)
        {
            ErrorDeal(moduleInfo, errorInfo, true);
        }

        public static void ErrorDeal(string moduleInfo, string errorInfo, bool showError)
        {
            try
            {
                if (string.IsNullOrEmpty(errorInfo))
                {
                    return;
                }
                if (showError)
                {
                    // Texts containing any of three language strings, compared case-insensitively,
                    // skip the message box but are still logged.
                    if (errorInfo.ToLower().IndexOf(AppLang.GetLangText(85).ToLower()) < 0
                        && errorInfo.ToLower().IndexOf(AppLang.GetLangText(88).ToLower()) < 0
                        && errorInfo.ToLower().IndexOf(AppLang.GetLangText(89).ToLower()) < 0)
                    {
                        System.Windows.Forms.MessageBox.Show(errorInfo);
                    }
                }

                // Yields a line such as "Mail|timeout { <current time> }"; with no module the line
                // starts with "|".
                errorInfo = moduleInfo + "|" + errorInfo + " { " + System.DateTime.Now.ToString() + " }";

                AppFile.WriteLine(LogFilePath, errorInfo);
            }
            catch (Exception ex)
            {
                // Logging failures are shown in a message box instead of being thrown to the
                // caller.
                System.Windows.Forms.MessageBox.Show("ErrorDeal\n" + ex.Message);
            }
        }

        public static void WriteLog(string text)
        {
            WriteLog(text, true);
        }

        public static void WriteLog(string text, bool encrypt)
        {
            if (string.IsNullOrEmpty(text))
                return;

            text = text + " { " + System.DateTime.Now.ToString() + " }";

            if (encrypt)
            {
                // Logged lines can be read back with AppEncrypt.Base64.Decrypt.
                text = AppEncrypt.Base64.Encrypt(text);
            }

            AppFile.WriteLine(LogFilePath, text);
        }
    }
}
