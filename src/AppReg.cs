/*
 * Wraps Windows registry access so callers pass a root key and a subkey path and work only with
 * strings. Reads return an empty string instead of null when the subkey or value is absent. Each
 * method closes the key it opened before it returns.
 */
using System;
using Microsoft.Win32;

namespace EmailNotify
{
    /// <summary>
    /// AppReg 读写注册表
    /// </summary>
    public class AppReg
    {
        /// <summary>
        /// 读取注册表项的默认值 (不存在时返回'')
        /// </summary>
        public static string GetValue(RegistryKey root, string path)
        {
            return GetValue(root, path, "");
        }

        /// <summary>
        /// 读取注册表项的值 (不存在时返回'')
        /// </summary>
        public static string GetValue(RegistryKey root, string path, string name)
        {
            // OpenSubKey opens the key read-only and returns null for a missing path, which
            // becomes the empty string below.
            RegistryKey key = root.OpenSubKey(path);
            if (key == null)
            {
                return "";
            }
            object value = key.GetValue(name);
            key.Close();
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 写入注册表项的值
        /// </summary>
        public static void SetValue(RegistryKey root, string path, string name, string value)
        {
            // CreateSubKey opens the path for writing and creates it if it does not exist yet.
            RegistryKey key = root.CreateSubKey(path);
            key.SetValue(name, value);
            key.Close();
        }

        /// <summary>
        /// 删除注册表项的值
        /// </summary>
        public static void DeleteValue(RegistryKey root, string path, string name)
        {
            RegistryKey key = root.OpenSubKey(path, true);
            if (key != null)
            {
                key.DeleteValue(name, false);
                key.Close();
            }
        }
    }
}
