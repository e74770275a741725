/*
 * Reads or writes one named setting in popsvr.cfg beside the executable, keyed by the domain part
 * of an email address, through AppXML.DocRead and AppXML.DocWrite. Both methods trim the address
 * and reject empty input the same way.
 */
using System;
using EmailNotify;

namespace EmailNotify
{	
    /// <summary>
    /// AppCfg 读取及修改配置文件
    /// </summary>
    public class AppCfgPop
    {
        private static string cfgPath = AppFile.GetCurExeRootPath() + @"\popsvr.cfg";

        /// <summary>
        /// 构造函数
        /// </summary>
        public AppCfgPop()
        {
        }

        /// <summary>
        /// 从XML档中读取该节点的值
        /// </summary>
        /// <param name="email"></param>
        /// <param name="attrib">节点名字</param>
        /// <returns>返回节点的值 (如果节点不存在,则返回'')</returns>
        public static string GetConfig(string email, string attrib)
        {
            // Keeps only the text after the first @, so all addresses on one domain share one
            // entry. Input without @ passes unchanged, and input ending in @ becomes empty and
            // yields "".
            if (email.IndexOf("@") > -1)
            {
                email = email.Substring(email.IndexOf("@") + 1);
            }
            if (string.IsNullOrEmpty(email))
            {
                return "";
            }
            if (string.IsNullOrEmpty(attrib))
            {
                return "";
            }

            return AppXML.DocRead(cfgPath, email, attrib);
        }

        /// <summary>
        /// 写入值到XML文件
        /// </summary>
        /// <param name="email"></param>
        /// <param name="attrib">节点名字 value节点值</param>
        /// <param name="value"></param>
        public static void SetConfig(string email, string attrib, string value)
        {
            // Same trimming and checks as GetConfig; an empty domain or setting name writes
            // nothing.
            if (email.IndexOf("@") > -1)
            {
                email = email.Substring(email.IndexOf("@") + 1);
            }
            if (string.IsNullOrEmpty(email))
            {
                return;
            }
            if (string.IsNullOrEmpty(attrib))
            {
                return;
            }

            AppXML.DocWrite(cfgPath, email, attrib, value);
        }

    }
}
