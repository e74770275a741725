/*
 * Serves user-interface strings in English (row 0) or Simplified Chinese (row 1) from two static
 * two-dimensional tables that are filled on the first lookup. GetLangText and GetInnerLangText
 * pick the row through GetLangID. That row comes from AppSystem.GetUserLangID at class load, but
 * switches to English for the rest of the process once Program.command contains |en|. SetLangText
 * fills both tables in one pass and clears the setlang flag, so later lookups skip it. Callers
 * address a string by a fixed column index, so each index must hold the same message in both rows.
 */
using System;
using EmailNotify;

namespace EmailNotify
{
    /// <summary>
    /// 多语言支持 中文简体与英文
    /// </summary>
    public class AppLang
    {
        /// <summary>
        /// 语言类型标识 
        /// </summary>
        static int langID = AppSystem.GetUserLangID();
        /// <summary>
        /// True until SetLangText has run. Both lookup methods test it, so the tables are filled on
        /// the first call rather than when the class loads.
        /// </summary>
        static bool setlang = true;

        /// <summary>
        /// 语言设置
        /// </summary>
        static string[,] aryLangText = new string[2, 110];

		/// <summary>
		/// Returns the row index into both tables. The |en| check runs on every call and overwrites
		/// langID, so after it matches once the value stays 0 for the rest of the process.
		/// </summary>
		public static int GetLangID()
		{
			if (Program.command.IndexOf("|en|")>-1)
			{
                langID=0;
			}
            return langID;
		}

        /// <summary>
        /// 设置语言资源
        /// </summary>
        private static void SetLangText()
        {
            // Row selector for the assignments below: first 0 for English, then 1 for Chinese, so
            // each column index holds the same message in both rows.
            int lang;

            /******************************/
            /* 英语语言文字资源 开始
            /******************************/
            lang = 0;
            // Index 0 carries two composite-format placeholders, {0} and {1}. A translation at
            // this index has to keep both, or one of the two supplied values will not appear.
            aryLangText[lang, 0] = "{0} have {1} new email;";//form srctip
            aryLangText[lang, 1] = "Account Properties";
            aryLangText[lang, 2] = "Address";
            aryLangText[lang, 3] = "Password";
            aryLangText[lang, 4] = "Show account's password";
            aryLangText[lang, 5] = "POP3 Server";
            aryLangText[lang, 6] = "POP3 Port";
            aryLangText[lang, 7] = "This server requires a secure connection(SSL)";
            aryLangText[lang, 8] = "Play sound when new email arrives";
            aryLangText[lang, 9] = "Test";
            // Index 10 has one {0} slot, as do 15, 23 and 78. string.Format throws FormatException
            // if it gets fewer arguments than the template has slots.
            aryLangText[lang, 10] = "Please enter {0}";
            aryLangText[lang, 11] = "This account already exists in email list.";
            aryLangText[lang, 12] = "Please add the email account you want to monitor";
            aryLangText[lang, 13] = "This account was added to email list.\nDo you want to add another?";
            aryLangText[lang, 14] = "Finish";
            aryLangText[lang, 15] = "Are you sure you want to delete this account \"{0}\"?";
            aryLangText[lang, 16] = "OK";
            aryLangText[lang, 17] = "Cancel";
            aryLangText[lang, 18] = "Login password";
            aryLangText[lang, 19] = "Cancel";
            aryLangText[lang, 20] = "Finished";
            aryLangText[lang, 21] = "Account Information";
            aryLangText[lang, 22] = "Check email interval";
            aryLangText[lang, 23] = "Check for new email every {0} minute(s)";
            aryLangText[lang, 24] = "Don't check this account";
            aryLangText[lang, 25] = "Browse";
            aryLangText[lang, 26] = "Play";
            aryLangText[lang, 27] = "Invalid email address";
            aryLangText[lang, 28] = "Sound Alerts";
            aryLangText[lang, 29] = "Login page";
            aryLangText[lang, 30] = "Show password";
            aryLangText[lang, 31] = "Start";
            aryLangText[lang, 32] = "Stop";
            aryLangText[lang, 33] = "New";
            aryLangText[lang, 34] = "Delete";
            aryLangText[lang, 35] = "Properties";
            aryLangText[lang, 36] = "Emailbox";
            aryLangText[lang, 37] = "Hide";
            aryLangText[lang, 38] = "Exit";
            // Columns 39 and 40 are skipped, so they stay null in both rows and GetLangText
            // returns null for them. The same holds for 49, 50, 59 and 60.
            aryLangText[lang, 41] = "Start checking";
            aryLangText[lang, 42] = "Stop checking";
            aryLangText[lang, 43] = "Add new email account";
            aryLangText[lang, 44] = "Delete email account";
            aryLangText[lang, 45] = "Properties";
            aryLangText[lang, 46] = "Enter emailbox";
            aryLangText[lang, 47] = "Run at background";
            aryLangText[lang, 48] = "Close program";
            aryLangText[lang, 51] = "File";
            aryLangText[lang, 52] = "Edit";
            aryLangText[lang, 53] = "Run";
            aryLangText[lang, 54] = "Tools";
            aryLangText[lang, 55] = "Options";
            aryLangText[lang, 56] = "Help";
            aryLangText[lang, 57] = "Register";
            aryLangText[lang, 58] = "About";
            aryLangText[lang, 61] = "Emails";
            aryLangText[lang, 62] = "Interval";
            aryLangText[lang, 63] = "Next check";
            aryLangText[lang, 64] = "Sound file";
            aryLangText[lang, 65] = "Previous check";
            aryLangText[lang, 66] = "State";
            aryLangText[lang, 67] = "Check now";
            aryLangText[lang, 68] = "Automatically run when i log on to windows.";
            aryLangText[lang, 69] = "Copy to clipboard";
            aryLangText[lang, 70] = "Website";
            aryLangText[lang, 71] = "Version";
            aryLangText[lang, 72] = "Release date";
            aryLangText[lang, 73] = "Completed";
            aryLangText[lang, 74] = "Can't retrieve email listing";
            aryLangText[lang, 75] = "Retrieve Failed";
            aryLangText[lang, 76] = "No new emails";
            aryLangText[lang, 77] = "Stoped";
            aryLangText[lang, 78] = "{0} Retrieving ...";
            aryLangText[lang, 79] = "Retrieving...";
            aryLangText[lang, 80] = "Automatically check for new email when application startup.";
            aryLangText[lang, 81] = "Inactive";
            aryLangText[lang, 82] = "Connecting...";
            aryLangText[lang, 83] = "Connect success";
            aryLangText[lang, 84] = "Connect failed";
            aryLangText[lang, 85] = "being aborted";
            aryLangText[lang, 86] = "This is the first time you run this tool;\nA notification will appear in here\nwhen new emails arrive;";
            // Built by concatenating entries 5 and 6, so those two must be assigned earlier in the
            // same row. Moving them after this line would splice null into the text, which string
            // concatenation turns into nothing.
            aryLangText[lang, 87] = "A default settings have been set to '" + aryLangText[lang, 5] + "' and '" + aryLangText[lang, 6] + "'\nIf it not works, please ask your email provider for the correct POP Server settings";
            aryLangText[lang, 88] = "Padding is invalid";
            aryLangText[lang, 89] = "Object reference";
            aryLangText[lang, 90] = "Login Password";
            // Entries 91, 92 and 100 reuse entry 90 in the same way, so 90 must be set before
            // them. Changing the login-password label here changes all three.
            aryLangText[lang, 91] = "Please Set " + aryLangText[lang, 90];
            aryLangText[lang, 92] = "Please Enter " + aryLangText[lang, 90];
            aryLangText[lang, 93] = "Change Password";
            aryLangText[lang, 94] = "Retype Password";
            aryLangText[lang, 95] = "New Password";
            aryLangText[lang, 96] = "Empty (Not Recommended)";
            aryLangText[lang, 97] = "Incorrect password";
            aryLangText[lang, 98] = "Passwords do not match";
            aryLangText[lang, 99] = "Remember me";
            // Column 100 is the last one filled, although each row has room for 110. Columns 101
            // to 109 read as null, and index 110 or higher throws IndexOutOfRangeException.
            aryLangText[lang, 100] = "Remember " + aryLangText[lang, 90];
            /******************************/
            /* 英语语言文字资源 结束
            /******************************/

            /******************************/
            /* 中文语言文字资源 开始
            /******************************/
            lang = 1;
            // The Chinese row repeats the English column layout index for index. A new message
            // needs an entry at the same column here, or GetLangText returns null whenever the
            // Chinese row is selected.
            aryLangText[lang, 0] = "{0} 有{1}封新邮件;";//form srctip
            aryLangText[lang, 1] = "账号属性";
            aryLangText[lang, 2] = "邮件账号";
            aryLangText[lang, 3] = "邮件密码";
            aryLangText[lang, 4] = "显示该账号的密码";
            aryLangText[lang, 5] = "POP3 服务器";
            aryLangText[lang, 6] = "POP3 端口";
            aryLangText[lang, 7] = "此服务器要求安全连接(SSL)";
            aryLangText[lang, 8] = "收到新邮件时播放声音通知";
            aryLangText[lang, 9] = "测试";
            aryLangText[lang, 10] = "请输入 {0}";
            aryLangText[lang, 11] = "该账号已存在";
            aryLangText[lang, 12] = "请先填写需要检测的邮件账号信息";
            aryLangText[lang, 13] = "账号已创建\n继续创建账号?";
            aryLangText[lang, 14] = "完成";
            aryLangText[lang, 15] = "确定要删除该账号\"{0}\"吗?";
            aryLangText[lang, 16] = "确定";
            aryLangText[lang, 17] = "退出";
            aryLangText[lang, 18] = "登录密码";
            aryLangText[lang, 19] = "取消";
            aryLangText[lang, 20] = "完成";
            aryLangText[lang, 21] = "账号信息";
            aryLangText[lang, 22] = "检测邮件时间设置";
            aryLangText[lang, 23] = "每隔 {0} 分钟检测新邮件";
            aryLangText[lang, 24] = "不检测该账号";
            aryLangText[lang, 25] = "浏览";
            aryLangText[lang, 26] = "播放";
            aryLangText[lang, 27] = "电子邮件格式不正确";
            aryLangText[lang, 28] = "声音提醒";
            aryLangText[lang, 29] = "登录网页";
            aryLangText[lang, 30] = "显示密码";
            aryLangText[lang, 31] = "开始";
            aryLangText[lang, 32] = "停止";
            aryLangText[lang, 33] = "新建";
            aryLangText[lang, 34] = "删除";
            aryLangText[lang, 35] = "属性";
            aryLangText[lang, 36] = "邮箱";
            aryLangText[lang, 37] = "隐藏";
            aryLangText[lang, 38] = "退出";
            aryLangText[lang, 41] = "开始检测新邮件";
            aryLangText[lang, 42] = "停止检测";
            aryLangText[lang, 43] = "新建邮件账号";
            aryLangText[lang, 44] = "删除邮件账号";
            aryLangText[lang, 45] = "查看邮件属性";
            aryLangText[lang, 46] = "进入邮箱";
            aryLangText[lang, 47] = "转入后台运行";
            aryLangText[lang, 48] = "关闭软件";
            aryLangText[lang, 51] = "文件";
            aryLangText[lang, 52] = "编辑";
            aryLangText[lang, 53] = "运行";
            aryLangText[lang, 54] = "工具";
            aryLangText[lang, 55] = "选项";
            aryLangText[lang, 56] = "帮助";
            aryLangText[lang, 57] = "注册";
            aryLangText[lang, 58] = "关于";
            aryLangText[lang, 61] = "邮件数";
            aryLangText[lang, 62] = "间隔时间";
            aryLangText[lang, 63] = "下次检测";
            aryLangText[lang, 64] = "声音文件";
            aryLangText[lang, 65] = "上次检测";
            aryLangText[lang, 66] = "状态";
            aryLangText[lang, 67] = "马上检测";
            aryLangText[lang, 68] = "开机自动运行";
            aryLangText[lang, 69] = "复制到剪贴板";
            aryLangText[lang, 70] = "网站";
            aryLangText[lang, 71] = "版本";
            aryLangText[lang, 72] = "发布日期";
            aryLangText[lang, 73] = "完成";
            aryLangText[lang, 74] = "无法获取邮件列表";
            aryLangText[lang, 75] = "获取失败";
            aryLangText[lang, 76] = "没有新邮件";
            aryLangText[lang, 77] = "已停止检测";
            aryLangText[lang, 78] = "正在获取 [ {0} ] 的信息...";
            aryLangText[lang, 79] = "正在处理...";
            aryLangText[lang, 80] = "软件运行时自动检测新邮件";
            aryLangText[lang, 81] = "不检测";
            aryLangText[lang, 82] = "正在测试...";
            aryLangText[lang, 83] = "连接成功";
            aryLangText[lang, 84] = "连接失败";
            aryLangText[lang, 85] = "正在中止";
            aryLangText[lang, 86] = "第一次运行,仅检测邮件数;\n之后有新邮件时会马上通知您;";
            // Same dependency as English entry 87: it reads this row's entries 5 and 6, which are
            // already set above.
            aryLangText[lang, 87] = "程序自动配置了默认的'" + aryLangText[lang, 5] + "'和'" + aryLangText[lang, 6] + "'\n如果该参数无法连接,请向您的邮件服务提供商查询;";
            aryLangText[lang, 88] = "填充无效";
            aryLangText[lang, 89] = "未将对象";
            aryLangText[lang, 90] = "登录密码";
            // Reads entry 90 of this row, which is assigned on the line before.
            aryLangText[lang, 91] = "请设置" + aryLangText[lang, 90];
            aryLangText[lang, 92] = "请输入" + aryLangText[lang, 90];
            aryLangText[lang, 93] = "修改密码";
            aryLangText[lang, 94] = "确认密码";
            aryLangText[lang, 95] = "新密码";
            aryLangText[lang, 96] = "空 (不推荐)";
            aryLangText[lang, 97] = "密码错误";
            aryLangText[lang, 98] = "两次输入的密码不符";
            aryLangText[lang, 99] = "记住密码";
            aryLangText[lang, 100] = "记住" + aryLangText[lang, 90];
            /******************************/
            /* 中文语言文字资源 结束
            /******************************/

            //英语语言文字资源 开始
            #region new
            aryInnerLangText[0, 0] = AppEncrypt.Base64.DecryptOrEmpty("U1RDbGVh");
            // Each inner row is filled only at indices 0 to 11, while the table is sized for 20.
            // Entries 0 and 2 come from AppEncrypt.Base64.DecryptOrEmpty rather than from
            // literals.
            aryInnerLangText[0, 1] = "Email  Notifier  System";
            aryInnerLangText[0, 2] = AppEncrypt.Base64.DecryptOrEmpty("VVRGOA==");
            aryInnerLangText[0, 3] = "Serial Number";
            // Prefixes entry 3 of the same row, so entry 3 must be assigned first. Chinese entry 4
            // depends on its entry 3 in the same way.
            aryInnerLangText[0, 4] = aryInnerLangText[0, 3] + " has been copied to clipboard,\nplease send it to us by email after purchase.";
            aryInnerLangText[0, 5] = "Order online";
            aryInnerLangText[0, 6] = "Your trial period has expired.please purchase.";
            aryInnerLangText[0, 7] = "Are you want to buy right now?";
            // Entries 8 and 10 each hold one {0} slot, in both languages.
            aryInnerLangText[0, 8] = "Please run application as administrator.\nIf the problem persists,please contact us.{0}.";
            aryInnerLangText[0, 9] = "Failed to access registry,please contact us.";
            aryInnerLangText[0, 10] = "Application encountered an unknowed error{0}.Please contact us.";
            aryInnerLangText[0, 11] = "A new version is available, please download from our website.";
            #endregion
            //英语语言文字资源 结束

            //中文语言文字资源 开始
            #region new
            aryInnerLangText[1, 0] = AppEncrypt.Base64.DecryptOrEmpty("U1RDbGVhbmVyIFBybw==");
            // Chinese counterparts of the inner English entries, at the same indices 0 to 11.
            // Entries 0 and 2 again come from DecryptOrEmpty, and its result is stored as
            // returned.
            aryInnerLangText[1, 1] = "邮件通知系统";
            aryInnerLangText[1, 2] = AppEncrypt.Base64.DecryptOrEmpty("1NLV9A==");
            aryInnerLangText[1, 3] = "机器码";
            aryInnerLangText[1, 4] = aryInnerLangText[1, 3] + "已复制到剪贴板,\n购买后请把该信息通过QQ或Email发送给我们";
            aryInnerLangText[1, 5] = "在线购买";
            aryInnerLangText[1, 6] = "软件已过试用期，请购买正版软件";
            aryInnerLangText[1, 7] = "是否马上购买?";
            aryInnerLangText[1, 8] = "请以管理员身份运行本程序;\n如果问题仍然存在，请与我们联系解决此问题{0}.";
            aryInnerLangText[1, 9] = "访问注册表失败,请开启访问注册表的权限或与我们联系";
            aryInnerLangText[1, 10] = "运行发生未知错误{0}，请与我们联系";
            aryInnerLangText[1, 11] = "软件有更新版本，请下载最新版继续试用";
            #endregion
            //中文语言文字资源 结束

            setlang = false;
        }


        // 语言来源: 程序内置语言资源
        #region 语言来源


        static string[,] aryInnerLangText = new string[2, 20];//0英文语言 1中文语言

        /// <summary>
        /// 取该语言的内部字符串资源
        /// </summary>
        /// <param name="index">语言资源ID</param>
        /// <returns>返回该语言的字符串值</returns>
        public static string GetInnerLangText(int index)
        {
            // The row is read before the tables are filled; the two steps do not depend on each
            // other. A langID other than 0 or 1 from AppSystem.GetUserLangID would throw
            // IndexOutOfRangeException at the lookup.
            int lang = GetLangID();
            // SetLangText also fills aryLangText, so whichever lookup runs first prepares both
            // tables. aryInnerLangText is declared further down, but as a static field initializer
            // it is allocated before any static method can run.
            if (setlang)
            {
                SetLangText();
            }
            // There is no range check. Indices 12 to 19 yield null, and a negative index or one of
            // 20 or more throws IndexOutOfRangeException.
            return aryInnerLangText[lang, index];
        }

        #endregion

    
        /// <summary>
        /// 取得语言资源
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string GetLangText(int index)
        {
            // Works like GetInnerLangText but against the 110-column table. For example,
            // GetLangText(16) returns "OK" when the row is 0 and "确定" when it is 1.
            int lang = GetLangID();

            if (setlang)
            {
                SetLangText();
            }

            // Out-of-range indices throw IndexOutOfRangeException, while skipped columns return
            // null, so callers must cope with a null result.
            return aryLangText[lang, index];
        }

    }
}
