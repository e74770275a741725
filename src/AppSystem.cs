using System;

namespace EmailNotify
{
    /// <summary>
    /// AppSystem 系统信息
    /// </summary>
    public class AppSystem
    {
        /// <summary>
        /// 取得用户界面语言 (1:中文 0:其它)
        /// </summary>
        public static int GetUserLangID()
        {
            if (System.Globalization.CultureInfo.CurrentUICulture.Name.StartsWith("zh"))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 取得计算机名
        /// </summary>
        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// 每轮检测之后释放内存
        /// </summary>
        public static void ENMN()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
