using System.Xml;

namespace PublicUntility
{
    /// <summary>
    /// An XmlDocument that loads its file on construction and adds XPath lookups over it.
    /// </summary>
    public class XmlFiles:XmlDocument
    {

        #region variables

        private string _xmlFileName;
        #endregion variables

        /// <summary>
        /// reset or get the filepath of the xml file
        /// </summary>
        public string XmlFileName
        {
            // XmlFileName only records the path. Setting it does not reload or save the document.
            get { return _xmlFileName; }
            set { _xmlFileName = value; }
        }

        #region Constructure function

        /// <summary>
        /// Instantiates a new instance of xmlSetting
        /// </summary>
        /// <param name="xmlFile">file name with .xml</param>
        public XmlFiles(string xmlFile)
        {
            XmlFileName = xmlFile;
            // Set before Load so that no external DTDs or entities are fetched while the file is
            // parsed.
            this.XmlResolver = null;
            // Load throws on a missing file or malformed XML, so construction fails with it.
            this.Load(xmlFile);
        }

        #endregion Constructure function

        /// <summary>
        /// get the xmlnode according to the xpath
        /// </summary>
        /// <param name="xPath">xml xpath</param>
        /// <returns>xml node</returns>
        public XmlNode FindNode(string xPath)
        {
            // Returns null when the XPath matches no node.
            return this.SelectSingleNode(xPath);
        }
        /// <summary>
        /// get the value of xmlnode
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public string GetNodeValue(string xPath)
        {
            XmlNode node = this.SelectSingleNode(xPath);
            // Null when the XPath matches no node, as FindNode gives.
            return node == null ? null : node.InnerText;
        }

        public XmlNodeList GetNodeList(string xPath)
        {
            return this.SelectSingleNode(xPath).ChildNodes;
        }
    }
}
