using System;

namespace EmailNotify
{
    /// <summary>
    /// AppComputer 取得本机的机器码
    /// </summary>
    public class AppComputer
    {
        /// <summary>
        /// 本机信息: 计算机名#处理器数#操作系统
        /// </summary>
        public static string GetSNInfo()
        {
            return Environment.MachineName + "#" + Environment.ProcessorCount.ToString() + "#" + Environment.OSVersion.Platform.ToString();
        }

        /// <summary>
        /// 机器码: 本机信息的MD5值
        /// </summary>
        public static string GetSymbol()
        {
            return AppEncrypt.MD5.Encrypt(GetSNInfo()).Replace("-", "");
        }
    }
}
