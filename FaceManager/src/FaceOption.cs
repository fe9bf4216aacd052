/*
 * Applies language and skin settings from XML files to Windows Forms controls. LoadLanguages and
 * LoadSkins fill the static lists from disk and must run before any SetLanguage or SetSkin call.
 * Those calls pick the entry whose name matches the current user setting. SetSkin loads a form's
 * .skin file once per skin and caches it on the SkinInfo. Both paths hand an XML node to
 * SetControlProperties, which walks it recursively and passes typed values to setters built by
 * PropertyFactory. The icon is loaded lazily from the skins directory and shared by every form
 * that gets it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using CustControls;
using ProjectInfoManager;
using UserSettingInfoManager;

namespace FaceManager
{
    public class FaceOption
    {
        #region 语言和皮肤
        /// <summary>
        /// 语言集合
        /// </summary>
        private static List<LanguageInfo> _languages;
        /// <summary>
        /// Stays null until LoadLanguages has run, so SetLanguage fails if called before it.
        /// </summary>
        private static List<LanguageInfo> Languages { get { return _languages; } }
        /// <summary>
        /// 皮肤集合
        /// </summary>
        private static List<SkinInfo> _skins;
        /// <summary>
        /// Stays null until LoadSkins has run, so either SetSkin fails if called before it.
        /// </summary>
        private static List<SkinInfo> Skins { get { return _skins; } }

        private static Icon _icon = null;

        public static Icon Icon
        {
            get 
            { 
                // Once an icon is loaded it is reused. If the file is missing, the field stays
                // null and the file check runs again on every get.
                if (_icon == null)
                {
                    if (File.Exists(SysSettingInfo.SkinsDirectory + "\\icon.ico"))
                    {
                        // The path is built with backslashes and then converted to the platform
                        // separator.
                        _icon = Icon.ExtractAssociatedIcon((SysSettingInfo.SkinsDirectory + "\\icon.ico").Replace('\\', Path.DirectorySeparatorChar));
                    }
                }
                return _icon;
            }
            // Setting null here makes the next get try the file again.
            set { _icon = value; }
        }
        /// <summary>
        /// 加载语言
        /// </summary>
        public static void LoadLanguages(string languagePath)
        {
            if (!Directory.Exists(languagePath))
            {
                throw new Exception("Language directory not fould.");
            }
            string[] fileNames = Directory.GetFiles(languagePath);
            // Throws only when the directory holds no files at all. A directory holding only
            // non-.lan files yields an empty list without an exception.
            if (fileNames.Length <= 0)
            {
                throw new Exception("Language files are damaged.");
            }
            // Each call replaces the whole list rather than adding to it.
            _languages = new List<LanguageInfo>();
            foreach (string fileName in fileNames)
            {
                // The extension check ignores case, so "EN.LAN" is accepted too.
                if (Path.GetExtension(fileName).ToLower().Equals(".lan"))
                {
                    LanguageInfo lanaugeInfo = LanguageInfo.GetLanguageInfoByXmlFile(fileName);
                    Languages.Add(lanaugeInfo);
                }
            }
        }
        /// <summary>
        /// 加载皮肤
        /// </summary>
        public static void LoadSkins(string skinsPath)
        {
            if (!Directory.Exists(skinsPath))
            {
                throw new Exception("Skins Not Fould!");
            }
            DirectoryInfo directory = new DirectoryInfo(skinsPath);
            DirectoryInfo[] dictorys = directory.GetDirectories();
            if (dictorys.Length <= 0)
            {
                throw new Exception("The skins files are damaged.");
            }
            // Replacing the list also drops the XML and image caches held by the previous SkinInfo
            // objects.
            _skins = new List<SkinInfo>();
            for (int i = 0; i < dictorys.Length; i++)
            {
                SkinInfo info = new SkinInfo();
                // The folder name becomes the skin name that is matched against the user's
                // SkinName setting.
                info.Name = dictorys[i].Name;
                info.Directory = dictorys[i].FullName;
                Skins.Add(info);
            }
        }
        /// <summary>
        /// 设置form的语言
        /// </summary>
        /// <param name="form"></param>
        private static void SetLanguage(FormBase form)
        {
            // Unlike the skin lookup, this name match is exact and case-sensitive.
            LanguageInfo lanInfo = Languages.Find(info => info.Name == UserSettingInfoManager.UserSettingInfo.SettingInfo.LanguageName);
            if (lanInfo == null)
            {
                throw new Exception("Language file not fould.");
            }
            // The form name goes straight into the XPath. A form named "MainForm" selects
            // /Language/Form[@name='MainForm']. When there is no such node, the form is left
            // unchanged.
            XmlNode node = lanInfo.XmlDoc.SelectSingleNode("/Language/Form[@name='" + form.Name + "']");
            if (node != null)
            {
                SetControlProperties(form, node);
            }
        }
        /// <summary>
        /// 设置form的皮肤
        /// </summary>
        /// <param name="form"></param>
        private static void SetSkin(FormBase form)
        {
            // The match ignores case and surrounding spaces, so a setting of " Blue " finds a
            // folder named "blue".
            SkinInfo skinInfo = Skins.Find(info => info.Name.ToLower().Trim() == UserSettingInfoManager.UserSettingInfo.SettingInfo.SkinName.ToLower().Trim());
            if (skinInfo == null)
            {
                throw new Exception("Skin file not fould.");
            }
            // The lock makes the check-then-add on the shared cache atomic, so two threads cannot
            // both load and add the same form's file.
            lock (skinInfo.SkinXmlDocument)
            {
                if (!skinInfo.SkinXmlDocument.ContainsKey(form.Name))
                {
                    // Without a skin file the form keeps its designer look. Nothing is cached in
                    // that case, so the file check repeats on the next call.
                    if (!System.IO.File.Exists(skinInfo.Directory + "\\" + form.Name + ".skin"))
                    {
                        return;
                    }
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(skinInfo.Directory + "\\" + form.Name + ".skin");
                    skinInfo.SkinXmlDocument.Add(form.Name, xmlDoc);
                }
            }
            // The skin file's root element must be Form. Its node is the starting point for the
            // recursive property walk.
            SetControlProperties(form, skinInfo.SkinXmlDocument[form.Name].SelectSingleNode("/Form"), skinInfo);
        }
        /// <summary>
        /// 设置控件属性
        /// </summary>
        /// <param name="control"></param>
        /// <param name="controlXmlNode"></param>
        /// <param name="skinInfo"></param>
        private static void SetControlProperties(Control control, XmlNode controlXmlNode, SkinInfo skinInfo = null)
        {
            // First applies this node's Properties to the control, then descends into Controls.
            // Each child node is paired with the child control of the same name, and the skin is
            // passed down so typed setters can reach its images.
            XmlNode pNode = controlXmlNode.SelectSingleNode("Properties");
            XmlNode cNode = controlXmlNode.SelectSingleNode("Controls");
            if (pNode != null)
            {
                foreach (XmlNode proNode in pNode.ChildNodes)
                {
                    try
                    {
                        // The element name is taken as a property name on the control's runtime
                        // type. Names that match no property are skipped silently.
                        PropertyInfo property = control.GetType().GetProperty(proNode.Name);
                        if (property != null)
                        {
                            // The type attribute picks the setter. For example, <BackColor
                            // type="Color">#FF0000</BackColor> goes to ColorPropertySet.
                            if (proNode.Attributes["type"] != null)
                            {
                                IPropertySet pSetFuc = PropertyFactory.GetPropertySetFuc(proNode.Attributes["type"].Value);
                                pSetFuc.SetProperty(control, property, skinInfo, proNode);
                            }
                            else
                            {
                                // Untyped values rely on Convert.ChangeType, which covers simple
                                // convertible types, e.g. "True" for a bool property or "120" for
                                // Width.
                                property.SetValue(control, System.Convert.ChangeType(proNode.InnerText, property.PropertyType), null);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Each failing property produces its own message box, and the loop
                        // continues with the next property.
                        MessageBox.Show("Skin configuration error:" + control.Name + " " + proNode.Name);
                    }
                }
            }
            if (cNode != null)
            {
                foreach (XmlNode node in cNode.ChildNodes)
                {
                    // Text and comment nodes have null Attributes, so they are skipped, as are
                    // elements without a name attribute.
                    if (node.Attributes != null && node.Attributes["name"] != null)
                    {
                        // A non-public instance field is tried first, which is how
                        // designer-generated child controls are usually held.
                        FieldInfo ctl = control.GetType().GetField(node.Attributes["name"].Value, BindingFlags.NonPublic | BindingFlags.Instance);
                        Control inCtl = null;
                        if (ctl != null)
                        {
                            inCtl = ctl.GetValue(control) as Control;
                        }
                        else
                        {
                            // As a fallback, only direct children are searched, and the first
                            // match is used.
                            Control[] ctls = control.Controls.Find(node.Attributes["name"].Value, false);
                            if (ctls != null && ctls.Length > 0)
                            {
                                inCtl = ctls[0];
                            }
                        }
                        // Names that match neither a field nor a child control are skipped without
                        // any message.
                        if (inCtl != null)
                        {
                            SetControlProperties(inCtl, node, skinInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The icon may be null if no icon file exists. No language is applied on this path.
        /// </summary>
        public static void LoadFaceForFormBase(FormBase form)
        {
            form.Icon = Icon;
            SetSkin(form);
        }
        #endregion
        /// <summary>
        /// 皮肤设置(用于From继续framebase的窗体)
        /// </summary>
        /// <param name="item"></param>
        public static void SetSkin(Control item)
        {
            // Same steps as the FormBase overload but public and usable on any control. Inside
            // this class, a FormBase argument binds to the more specific private overload.
            SkinInfo skinInfo = Skins.Find(info => info.Name.ToLower().Trim() == UserSettingInfoManager.UserSettingInfo.SettingInfo.SkinName.ToLower().Trim());
            if (skinInfo == null)
            {
                throw new Exception("Skin file not fould.");
            }
            lock (skinInfo.SkinXmlDocument)
            {
                if (!skinInfo.SkinXmlDocument.ContainsKey(item.Name))
                {
                    if (!System.IO.File.Exists(skinInfo.Directory + "\\" + item.Name + ".skin"))
                    {
                        return;
                    }
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(skinInfo.Directory + "\\" + item.Name + ".skin");
                    skinInfo.SkinXmlDocument.Add(item.Name, xmlDoc);
                }
            }
            SetControlProperties(item, skinInfo.SkinXmlDocument[item.Name].SelectSingleNode("/Form"), skinInfo);
        }
    }
}
