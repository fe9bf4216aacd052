/*
 * Holds one loaded language file: its display name, its path and the parsed document that
 * SetLanguage later queries per form.
 */
using System.Xml;

namespace FaceManager
{
    /// <summary>
    /// 语言信息
    /// </summary>
    public class LanguageInfo
    {
        private string _name;
        /// <summary>
        /// 语言显示名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _filePath;
        /// <summary>
        /// 语言文件路径
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        private XmlDocument _xmlDoc;
        /// <summary>
        /// 语言配置文件
        /// </summary>
        public XmlDocument XmlDoc
        {
            get { return _xmlDoc; }
            set { _xmlDoc = value; }
        }

        /// <summary>
        /// Loads the file and reads the name attribute of the root Language element. If the root
        /// lacks that attribute, lanNode is null and the next line throws.
        /// </summary>
        internal static LanguageInfo GetLanguageInfoByXmlFile(string filePath)
        {
            LanguageInfo lInfo = new LanguageInfo();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities in the language file are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);
            XmlNode lanNode = xmlDoc.SelectSingleNode("/Language[@name]");
            lInfo.Name = lanNode.Attributes["name"].Value;
            lInfo.FilePath = filePath;
            // The whole document is kept so each form's section can be selected by XPath later
            // without rereading the file.
            lInfo.XmlDoc = xmlDoc;
            return lInfo;
        }
    }
}
