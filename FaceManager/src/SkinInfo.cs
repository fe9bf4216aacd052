/*
 * One skin folder: its name, its full path and per-skin caches of parsed form files and loaded
 * sheet images.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace FaceManager
{
    /// <summary>
    /// 皮肤信息
    /// </summary>
    public class SkinInfo
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _directory;
        public string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }
        /// <summary>
        /// Keyed by form or control name, and by picture file name for images. Callers lock the
        /// dictionary itself when adding.
        /// </summary>
        public Dictionary<string, XmlDocument> SkinXmlDocument { get; set; }
        public Dictionary<string, Image> SkinImages { get; set; }

        /// <summary>
        /// Both caches start empty, so lookups never meet null unless a caller replaces them.
        /// </summary>
        public SkinInfo()
        {
            SkinXmlDocument = new Dictionary<string, XmlDocument>();
            SkinImages = new Dictionary<string, Image>();
        }
    }
}
