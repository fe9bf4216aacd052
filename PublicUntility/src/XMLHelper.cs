/*
 * Wraps three exports of a native profile-parsing library and a set of XML file helpers. Each
 * helper loads the whole file, finds a node with an XPath expression through SelectSingleNode,
 * reads or changes it, and saves the file back to the same path, so overlapping calls on one file
 * would lose one another's changes. The task-list helpers (AddNode, GetNode, checkValueExists,
 * getCount) treat the file as one root element whose child elements are tasks with url, index,
 * savePath, CanLoad and similar children. Read, Insert, Update, Delete, DeleteAllNode and GetNode
 * swallow every exception, while checkValueExists, getCount and AddNode let them reach the caller.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
using System.IO;

namespace PublicUntility
{
    public class XmlHelper
    {
        //function used to read the xml file(pionted out by xml)
       [DllImport("ttsProfileDll.dll", EntryPoint = "praseDVDMenuXmlFile", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
       public static extern int praseXMLFile(String xml, IntPtr profile);
       /// <summary>
       /// The export is named in its stdcall-decorated form, so the binding looks for exactly that
       /// symbol.
       /// </summary>
       [DllImport("ttsProfileDll.dll", EntryPoint = "_praseXMLFolder@8", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
       public static extern int praseXMLFolder(String xmlFolder, IntPtr gprofile);

       [DllImport("ttsProfileDll.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
       public static extern int praseDVDXMLFolder(String xmlFolder, IntPtr groupDVDInfo);

       #region  xml Operation
       #region 读取 
       /// <summary> 
       /// 读取配置文件的值             
       /// </summary> 
       /// <param name="path">配置文件的路径</param> 
       /// <param name="node">节点</param> 
       /// <param name="attribute">属性</param> 
       /// <returns>值</returns> 
       public static string Read(string path, string node, string attribute)
       {
           // Every failure yields an empty string: a missing or malformed file, an XPath that
           // matches nothing (xn is null), or an attribute the node lacks. Example: Read(path,
           // "/config/user", "name") returns the name attribute of the first matching element, and
           // Read(path, "/config/user", "") returns its text.
           string temp = "";
           try
           {
               XmlDocument doc = new XmlDocument();
               // Without a resolver, Load does not fetch external DTDs or entities the file names;
               // every helper below sets this before loading.
               doc.XmlResolver = null;
               doc.Load(path);
               XmlNode xn = doc.SelectSingleNode(node);
               if (attribute.Equals(""))
                   //读取节点值 
                   temp = xn.InnerText;
               else
                   //读取属性值 
                   temp = xn.Attributes[attribute].Value;
           }
           catch
           {
           }
           return temp;
       }
       #endregion

       #region 添加 
       /// <summary> 
       /// 添加配置的键和值 
       /// </summary> 
       /// <param name="path">配置文件的路径</param> 
       /// <param name="node">父节点</param> 
       /// <param name="element">子节点</param> 
       /// <param name="attribute">属性</param> 
       /// <param name="value">值</param> 
       public static void Insert(string path, string node, string element, string attribute, string value)
       {
           try
           {
               //添加新项 
               XmlDocument doc = new XmlDocument();
               doc.XmlResolver = null;
               doc.Load(path);
               // Which change is made depends on which of element and attribute are empty. With
               // neither, the tree stays unchanged but the file is still rewritten. With no
               // element but an attribute, that attribute is set on the matched node itself. With
               // an element name, a new child is appended holding the value either as text or as
               // that attribute. A node that matches nothing makes the code throw, and the file
               // stays as it was.
               XmlNode xn = doc.SelectSingleNode(node);

               //创建元素 
               if (element.Equals(""))
               {
                   if (!attribute.Equals(""))
                   {
                       // The cast needs the matched node to be an element; an XPath that selects
                       // an attribute or text node throws here and nothing is saved.
                       XmlElement xe = (XmlElement)xn;
                       //创建属性 
                       xe.SetAttribute(attribute, value);
                   }
               }
               else
               {
                   XmlElement xe = doc.CreateElement(element);
                   if (attribute.Equals(""))
                       xe.InnerText = value;
                   else
                       xe.SetAttribute(attribute, value);
                   //添加到节点上 
                   xn.AppendChild(xe);
               }
               doc.Save(path);
           }
           catch
           {
           }
       }
       #endregion

       #region 修改 
       /// <summary> 
       /// 修改配置的键和值 
       /// </summary> 
       /// <param name="path">配置文件的路径</param> 
       /// <param name="node">父节点</param> 
       /// <param name="attribute">属性</param> 
       public static void Update(string path, string node, string attribute, string value)
       {
           try
           {
               //修改数据 
               XmlDocument doc = new XmlDocument();
               doc.XmlResolver = null;
               doc.Load(path);
               XmlNode xn = doc.SelectSingleNode(node);

               // If the XPath matches nothing, the cast gives null and the next line throws, so
               // the file is not rewritten. SetAttribute adds the attribute when it is missing.
               XmlElement xe = (XmlElement)xn;
               if (attribute.Equals(""))
                   xe.InnerText = value;
               else
                   xe.SetAttribute(attribute, value);
               doc.Save(path);
           }
           catch
           {
           }
       }
       #endregion

       #region 删除 
       /// <summary> 
       /// 删除节点或节点属性，如果节点名称为空或节点属性为空，操作将被忽略 
       /// </summary> 
       /// <param name="path">配置文件的路径</param> 
       /// <param name="node">节点</param> 
       /// <param name="attribute">属性</param> 
       public static void Delete(string path, string node, string attribute)
       {
           try
           {
               //删除制定节点 
               XmlDocument doc = new XmlDocument();
               doc.XmlResolver = null;
               doc.Load(path);
               XmlNode xn = doc.SelectSingleNode(node);

               // With an empty attribute the matched node is removed from its parent together with
               // its children; with a name, only that attribute is removed. A non-matching XPath
               // throws and leaves the file untouched.
               XmlElement xe = (XmlElement)xn;
               if (attribute.Equals(""))
                   xn.ParentNode.RemoveChild(xn);
               else
                   xe.RemoveAttribute(attribute);
               doc.Save(path);
           }
           catch
           {
           }
       }

       /// <summary>
       /// 删除节点下面所有的子节点
       /// </summary>
       /// <param name="path">配置文件的路径</param> 
       /// <param name="node">节点</param> 
       public static void DeleteAllNode(string path, string node)
       {
           try
           {
               // A missing file is left missing. A node that matches nothing throws, and the
               // exception is swallowed.
               if (File.Exists(path))
               {
                   XmlDocument doc = new XmlDocument();
                   doc.XmlResolver = null;
                   doc.Load(path);
                   XmlNode xn = doc.SelectSingleNode(node);
                   // Only the children go; the node keeps its own attributes.
                   while (xn.HasChildNodes)
                       xn.RemoveChild(xn.FirstChild);
                   doc.Save(path);
               }
           }
           catch (Exception)
           {
           }
       }
       #endregion
      
       #region 查找，向前查找
       /// <summary>
       /// 修改节点值
       /// </summary>
       /// <param name="path">配置文件的路径</param> 
       /// <param name="FirstNodeName">父节点</param> 
       /// <param name="value">修改条件值</param> 
       /// <returns></returns>
       public static bool checkValueExists(string path, string FirstNodeName, string value)
       {
           // Looks for the first task under FirstNodeName whose savePath child equals value. It
           // sets that task's CanLoad child to "False" (the text of false.ToString()), saves, and
           // returns true. It returns true without saving when that task has no CanLoad child, and
           // false without saving when no savePath matches. Down.receive calls it with the save
           // path once a download finishes.
           XmlDocument doc = new XmlDocument();
           doc.XmlResolver = null;
           doc.Load(path);
           XmlNodeList root = doc.SelectSingleNode(FirstNodeName).ChildNodes;
           foreach (XmlNode xn in root)                  //遍历根节点
           {
               // Every child of the root, and every child of a task, has to be an element. A
               // comment or text node makes these casts throw, and this method lets the exception
               // through.
               XmlElement xe = (XmlElement)xn;
               XmlNodeList nodelist = xe.ChildNodes;
               foreach (XmlNode xns in nodelist)
               {
                   XmlElement xml = (XmlElement)xns;
                   if (xml.Name == "savePath" && xml.InnerText == value)        //判断文件是否相同
                   {
                       // This loop scans the same task again from its first child, so CanLoad is
                       // found whether it comes before or after savePath.
                       foreach (XmlNode xmlChild in xe)
                       {
                           XmlElement updateNode = (XmlElement)xmlChild;
                           if (updateNode.Name == "CanLoad")
                           {
                               updateNode.InnerText = false.ToString();            //修改节点
                               doc.Save(path);
                               break;
                           }
                       }
                       return true;

                   }
               }
           }
           return false;
       }

       /// <summary>
       /// Each ref string is filled from the child element with the matching name, in every root
       /// child named subNode. Names not listed, such as Thumbnail, are skipped, and a field whose
       /// element is absent keeps the value it came in with. When several tasks share subNode,
       /// later ones overwrite earlier values, so the last task wins. An exception stops the scan
       /// and leaves whatever was filled so far.
       /// </summary>
       public static void GetNode(string path, string node, string subNode, ref string  DownLoadUrl,ref string FileSize,ref string index, ref string url, ref string savePath,
           ref string FileTitle, ref string FileEx, ref string FileLength,ref string CanLoad)
       {
           try
           {
               XmlDocument doc = new XmlDocument();
               doc.XmlResolver = null;
               doc.Load(path);
               XmlNodeList root = doc.SelectSingleNode(node).ChildNodes;
               foreach (XmlNode xn in root)  //遍历根节点
               {
                   XmlElement xe = (XmlElement)xn;
                   if (xe.Name == subNode)
                   {
                       XmlNodeList nodelist = xe.ChildNodes;
                       foreach (XmlNode xns in nodelist)
                       {
                           XmlElement xml = (XmlElement)xns;
                           if (xml.Name == "url")
                           {
                               url = xml.InnerText;
                           }
                           else
                               if (xml.Name == "index")
                               {
                                   index = xml.InnerText;
                               }
                               else  if (xml.Name == "savePath")
                               {
                                   savePath = xml.InnerText;
                               }
                               else if (xml.Name == "DownLoadUrl")
                               {
                                   DownLoadUrl = xml.InnerText;
                               }
                                   else if (xml.Name == "FileSize")
                                   {
                                       FileSize = xml.InnerText;
                                   }
                                   else if (xml.Name == "FileTitle")
                                   {
                                       FileTitle = xml.InnerText;
                                   }
                                   else if (xml.Name == "FileEx")
                                   {
                                       FileEx = xml.InnerText;
                                   }
                                   else if (xml.Name == "FileLength")
                                   {
                                       FileLength = xml.InnerText;
                                   }
                                   else if (xml.Name == "CanLoad")
                                   {
                                       CanLoad= xml.InnerText;
                                   }
                       }
                   }
               }
           }
           catch (Exception)
           {
           }
       }
       #endregion

       #region 计数
       /// <summary>
       /// 获取文件传输下载个数
       /// </summary>
       /// <param name="path">xml路径</param>
       /// <param name="node">xml父节点</param>
       /// <returns></returns>
       public static int getCount(string path, string node)
       {
           // Counts every child node of the matched node, so a comment under it counts as a task
           // too. A missing file or a non-matching XPath throws to the caller.
           XmlDocument doc = new XmlDocument();
           doc.XmlResolver = null;
           doc.Load(path);
           XmlNode xn = doc.SelectSingleNode(node);
           return xn.ChildNodes.Count;
       }
       #endregion

       #region 任务栏
       /// <summary>
       ///添加任务栏节点
       /// </summary>
       /// <param name="path">路径</param>
       /// <param name="node">父节点</param>
       /// <param name="subNode">子节点</param>
       /// <param name="element">文件类型</param>
       /// <param name="attribute">属性</param>
       /// <param name="url">下载地址</param>
       /// <param name="index">序数</param>
       /// <param name="savePath">保存路径</param>
       /// <param name="canLoad">是否下载完成</param>
       /// <param name="DownLoadUrl">系统下载地址</param>
       /// <param name="FileSize">文件大小</param>
       /// <param name="FileTitle">文件名</param>
       /// <param name="FileEx">文件后缀名</param>
       /// <param name="FileLength">文件长度</param>
       public static void AddNode(string path, string node, string subNode, string element, string attribute, string url, 
           string index, string savePath, string canLoad,string DownLoadUrl,string FileSize,string FileTitle,string FileEx,string FileLength)
       {
           // A missing file is written with an empty root named node, which Load can parse.
           if (!File.Exists(path))
               File.WriteAllText(path, "<" + node + " />");
           XmlDocument doc = new XmlDocument();
           doc.XmlResolver = null;
           doc.Load(path);
           // node serves both as the root name written for a new file and as the XPath here. For a
           // new file it therefore has to be a plain element name, such as "Task", which selects
           // the root.
           XmlNode xn = doc.SelectSingleNode(node);
           XmlElement xe = doc.CreateElement(subNode);
           // The element and attribute arguments end up as attributes named "element" and
           // "attribute" on the new task.
           xe.SetAttribute("element", element);
           xe.SetAttribute("attribute", attribute);

           XmlElement xe_1 = doc.CreateElement("url");
           xe_1.InnerText = url;
           xe.AppendChild(xe_1);

           XmlElement xe_2 = doc.CreateElement("index");
           xe_2.InnerText = index;
           xe.AppendChild(xe_2);

           XmlElement xe_3 = doc.CreateElement("savePath");
           xe_3.InnerText = savePath;
           xe.AppendChild(xe_3);

           XmlElement xe_4 = doc.CreateElement("CanLoad");
           xe_4.InnerText = canLoad;
           xe.AppendChild(xe_4);

           XmlElement xe_5 = doc.CreateElement("Thumbnail");
           // Built from savePath's file name plus ".png"; a savePath of C:\d\a.mp4 gives
           // a.mp4.png.
           xe_5.InnerText = Path.GetFileName(savePath) + ".png";
           xe.AppendChild(xe_5);

           XmlElement xe_6 = doc.CreateElement("DownLoadUrl");
           xe_6.InnerText = DownLoadUrl;
           xe.AppendChild(xe_6);

           XmlElement xe_7 = doc.CreateElement("FileSize");
           xe_7.InnerText = FileSize;
           xe.AppendChild(xe_7);

           XmlElement xe_8 = doc.CreateElement("FileTitle");
           xe_8.InnerText = FileTitle;
           xe.AppendChild(xe_8);

           XmlElement xe_9 = doc.CreateElement("FileEx");
           xe_9.InnerText = FileEx;
           xe.AppendChild(xe_9);

           XmlElement xe_10 = doc.CreateElement("FileLength");
           xe_10.InnerText = FileLength;
           xe.AppendChild(xe_10);

           // The task is appended last, so getCount on the same node rises by one. GetNode reads
           // the children by name, so their order here does not matter to it.
           xn.AppendChild(xe);
           //保存
           doc.Save(path);
       }
       #endregion
       #endregion
    }
}
