/*
 * Keeps settings in an XML file as attributes on child elements of the root element. Each child is
 * named "_" plus the key. Every read or write reloads the file through Load, so no document is
 * cached between calls. The overloads without a path use the shared XMLFilePath.
 */
using System;
using System.Xml;

namespace EmailNotify
{
    /// <summary>
    /// AppXML 读取及修改XML配置文件
    /// 每个键是根节点下的一个元素, 元素名为 "_" + 键 (键可能以数字开头)
    /// </summary>
    public class AppXML
    {
        /// <summary>
        /// Path used by every overload that takes no path argument.
        /// </summary>
        public static string XMLFilePath = "";

        public static string DocRead(string key, string name)
        {
            return DocRead(XMLFilePath, key, name);
        }

        /// <summary>
        /// 读取该键的属性值 (文件、节点或属性不存在时返回'')
        /// </summary>
        public static string DocRead(string path, string key, string name)
        {
            // For a missing file, Load returns an empty root, so the lookup finds nothing and ""
            // is returned. GetAttribute also gives "" for an absent attribute.
            XmlElement node = Load(path).DocumentElement["_" + key];
            return node == null ? "" : node.GetAttribute(name);
        }

        public static void DocWrite(string key, string name, string value)
        {
            DocWrite(XMLFilePath, key, name, value);
        }

        /// <summary>
        /// 写入该键的属性值, 文件、节点不存在时创建
        /// </summary>
        public static void DocWrite(string path, string key, string name, string value)
        {
            XmlDocument xmlDoc = Load(path);
            XmlElement node = xmlDoc.DocumentElement["_" + key];
            if (node == null)
            {
                // AppendChild returns the node it added, so the cast yields the new element whose
                // attribute is then set.
                node = (XmlElement)xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("_" + key));
            }
            node.SetAttribute(name, value);
            xmlDoc.Save(path);
        }

        /// <summary>
        /// 删除该键的节点
        /// </summary>
        public static void Remove(string key)
        {
            XmlDocument xmlDoc = Load(XMLFilePath);
            XmlElement node = xmlDoc.DocumentElement["_" + key];
            if (node != null)
            {
                xmlDoc.DocumentElement.RemoveChild(node);
                xmlDoc.Save(XMLFilePath);
            }
        }

        private static XmlDocument Load(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            if (AppFile.FileExists(path))
            {
                xmlDoc.Load(path);
            }
            else
            {
                xmlDoc.AppendChild(xmlDoc.CreateElement("root"));
            }
            return xmlDoc;
        }
    }
}
