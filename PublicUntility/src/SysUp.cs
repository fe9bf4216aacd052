/*
 * Checks for application updates through UpdateList.xml files, and all of its update state is held
 * in static fields. CheckForUpdate reads the local list next to the executable and takes the
 * server address from it. It then downloads the server's list into a temp folder through
 * DownAutoUpdateFile and compares the two by file name and version, which fills htUpdateList and
 * isUpdate. NeedUpdate takes a second route: LoadUpdateXML reads release info from
 * ProjectInfoManager, fetches the server list directly and stores its version, MD5 and file name,
 * and then the version strings are compared. SaveXmlSelectUpdate writes the IsSelectUpdate flag
 * back into the local list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Linq;
using System.Runtime.InteropServices;

using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;


namespace PublicUntility
{
    /// <summary>
    /// Only the instance part is disposable: it owns a Component and a native handle, while every
    /// update member is static and shared by all callers.
    /// </summary>
    public class SysUp : IDisposable
    {
        #region Win32 Functions

        [DllImport("Kernel32", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(IntPtr handle);

        #endregion

        private static string _updaterUrl;

        private bool disposed;
        private IntPtr handle;

        /// <summary>
        /// Written into the local list by SaveXmlSelectUpdate.
        /// </summary>
        public static bool IsSelectUpdate = true;

        public static string tempUpdatePath;
        /// <summary>
        /// Replaced on each CheckForUpdate by the names of server files that are new or that have a
        /// higher version.
        /// </summary>
        public static List<string> htUpdateList = new List<string>();
        /// <summary>
        /// Set to true once LoadUpdateXML can open the server list; nothing here sets it back to
        /// false.
        /// </summary>
        public static bool IsPingUpdateUrl = false;
        public static bool IsInit = false;
        public static bool IsNew = false;
        private static XmlFiles updaterXmlFiles = null; //配置文件

        #region MD5

        private static string updateMD5;

        public static string UpdateMD5
        {
            get { return updateMD5; }
            set { updateMD5 = value; }
        }

        private static string localMD5;

        public static string LocalMD5
        {
            get { return localMD5; }
            set { localMD5 = value; }
        }

        #endregion

        private static string updateFile;

        public static string UpdateFile
        {
            get { return updateFile; }
            set { updateFile = value; }
        }

        private static string mainName;
        /// <summary>
        /// 软件名称
        /// </summary>
        public static string MainName
        {
            get { return mainName; }
            set { mainName = value; }
        }

        private static string updateVersion;

        public static string UpdateVersion
        {
            get { return updateVersion; }
            set { updateVersion = value; }
        }

        private static string autoVersion;

        public static string AutoVersion
        {
            get { return autoVersion; }
            set { autoVersion = value; }
        }

        public static string UpdaterUrl
        {
            get { return _updaterUrl; }
            set { _updaterUrl = value; }
        }

        /// <summary>
        ///   是否更新
        /// </summary>
        public static bool isUpdate = false;

        /// <summary>
        /// Address of the server list; CheckForUpdate and LoadUpdateXML build it differently, and
        /// DownAutoUpdateFile reads whichever value was set last.
        /// </summary>
        public static string UpdateXMLUrl;

        #region IDisposable Members

        /// <summary>
        ///   构造函数
        /// </summary>
        public SysUp() { }

        ~SysUp()
        {
            Dispose(false);
        }

        /// <summary>
        ///   Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing. The managed Component is disposed only
        /// on the Dispose path, because a finalizer must not touch other managed objects; the
        /// native handle is closed on both paths.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    component.Dispose();
                }
                CloseHandle(handle);
                handle = IntPtr.Zero;
            }
            disposed = true;
        }

        #endregion

        System.ComponentModel.Component component = new System.ComponentModel.Component();

        #region XML


        /// <summary>
        ///   保存XML中的IsSelectUpdate的结果
        /// </summary>
        public static void SaveXmlSelectUpdate()
        {
            string updateListFilePath = Application.StartupPath + "\\UpdateList.xml";

            // Loads the whole local list; a missing or malformed file throws, and the exception
            // leaves this method.
            XElement dataXML = XElement.Load(updateListFilePath);

            // Selects every IsSelectUpdate child of every Updater child of the root.
            var models = from eleC in dataXML.Elements("Updater").SelectMany(eleC => eleC.Elements("IsSelectUpdate"), (eleC, eleeC) => eleeC)
                         select eleC;

            //修改XML
            foreach (var str in models)
            {
                // SetValue writes the bool as lowercase true or false.
                str.SetValue(SysUp.IsSelectUpdate);
            }

            //保存XML
            dataXML.Save(updateListFilePath);

        }

        /// <summary>
        ///   应用程序文件更新，先下载UpdateList.xml，再比较本地UpdateList.xml和服务器UpdateList.xml中的文件不同
        /// </summary>
        public static void CheckForUpdate()
        {
            string localXmlFile = Application.StartupPath + "\\UpdateList.xml";

            string serverXmlFile = string.Empty;

            try
            {
                // 新建对象，并读取xml
                updaterXmlFiles = new XmlFiles(localXmlFile);
            }
            catch (Exception)
            {
                // Any failure in constructing XmlFiles ends the check here, with isUpdate left
                // unchanged.
                System.Windows.Forms.MessageBox.Show("Configuration Error.", "Information",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 得到xml中的升级地址
            UpdaterUrl = updaterXmlFiles.GetNodeValue("//Url");


            // Unlike LoadUpdateXML, a slash is inserted between the Url value and the file name.
            UpdateXMLUrl = updaterXmlFiles.GetNodeValue("//Url") + @"/UpdateList.xml";

            try
            {
                // The same name also names the temp folder: applicationId "App" gives
                // %Temp%\_App_y_x_m_\. A missing Application node or applicationId attribute
                // throws here and shows the time-out message as well.
                mainName = updaterXmlFiles.FindNode("//Application").Attributes["applicationId"].Value;
                //temp下的更新路径
                tempUpdatePath = Environment.GetEnvironmentVariable("Temp") + "\\" + "_" + mainName + "_y_x_m_" + "\\";
                //自动下载到指定路径
                DownAutoUpdateFile(tempUpdatePath);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Connection Timeout!", "Information",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            serverXmlFile = tempUpdatePath + "UpdateList.xml";

            if (!File.Exists(serverXmlFile))
            {
                return;
            }
            // 如果有相应的更新文件，则更新isUpdate属性
            int count = CheckForUpdate(serverXmlFile, localXmlFile, out htUpdateList);
            // A result of -1, when either list is missing, also leaves isUpdate false.
            isUpdate = count > 0 ? true : false;
        }
        #endregion

        #region  /***检查更新，返回待更新的文件列表***/
        /// <summary>
        ///   用于比较服务器与本地文件差异方法
        /// </summary>
        /// <param name="serverXmlFile"> 服务器的xml文件 </param>
        /// <param name="localXmlFile"> 本地的xml文件 </param>
        /// <param name="listFile"> 需要下载的文件列表 </param>
        /// <returns> -1为错误不能比较，否者返回需要下载文件列表的数量 </returns>
        public static int CheckForUpdate(string serverXmlFile, string localXmlFile, out List<string> listFile)
        {
            // listFile is created first, so callers always get a list, which is empty when -1 is
            // returned.
            listFile = new List<string>();
            if (!File.Exists(localXmlFile) || !File.Exists(serverXmlFile))
            {
                return -1;
            }
            var serverXml = new XmlFiles(serverXmlFile);
            var localXml = new XmlFiles(localXmlFile);

            XmlNodeList serverNodeList = serverXml.GetNodeList("AutoUpdater/Files");
            XmlNodeList localNodeList = localXml.GetNodeList("AutoUpdater/Files");

            int count = 0;
            // Local entries are stored flat as name, version, name, version, so the version of a
            // name found at index is at index + 1.
            var alContainer = new ArrayList(); // 装载节点结点容器
            for (int z = 0; z < localNodeList.Count; z++)
            {
                string localFileName = localNodeList.Item(z).Attributes["Name"].Value.Trim();
                string localVer = localNodeList.Item(z).Attributes["Ver"].Value.Trim();
                alContainer.Add(localFileName); // 转载到容器中
                alContainer.Add(localVer);
            }
            // Example: local App.exe 1.9 against server App.exe 1.10 and New.dll 1.0 gives a count
            // of 2, while a server entry with the same or a lower version is left out. Names must
            // match exactly, including case.
            for (int i = 0; i < serverNodeList.Count; i++)
            {
                string serverFileName = serverNodeList.Item(i).Attributes["Name"].Value.Trim();
                // A missing Name or Ver attribute throws here. A Ver that new Version cannot
                // parse, such as a single number "2", throws in the comparison below. Either
                // exception leaves the method.
                string serverVer = serverNodeList.Item(i).Attributes["Ver"].Value.Trim();
                // 比较节点信息
                int index = alContainer.IndexOf(serverFileName);
                if (index == -1)
                {
                    listFile.Add(serverFileName);
                    count++;
                }
                // Compared as versions, part by part, so 1.10 is newer than 1.9.
                else if (index > -1 && new Version(serverVer).CompareTo(new Version(alContainer[index + 1].ToString())) > 0) // 本地已有此更新文件的配置
                {
                    listFile.Add(serverFileName);
                    count++;
                }
            }
            return count;
        }

        #endregion

        #region 自动更新程序文件

        /// <summary>
        /// 下载远程更新文件，保存到temp文件夹中。
        /// </summary>
        public static void DownAutoUpdateFile(string downpath)
        {
            //本地目录不存在则创建
            if (!Directory.Exists(downpath))
            {
                Directory.CreateDirectory(downpath);
            }

            string url = downpath + @"/UpdateList.xml";
            // A failure is passed on, so the caller shows its time-out and compares no stale list.
            //判断远程文件是否存在
            WebRequest WReq = WebRequest.Create(SysUp.UpdateXMLUrl);
            WebResponse WResp = WReq.GetResponse();
            // Only its length is needed: closed before the download, so it keeps no connection.
            long length = WResp.ContentLength;
            WResp.Close();
            // ContentLength is -1 when the server sends no length and 0 for an empty body; in both
            // cases nothing is downloaded.
            if (length > 0)
            {
                WebClient client = new WebClient();

                // DownloadFile overwrites any file already at the target and throws on failure,
                // which the caller reports as a time-out.
                client.DownloadFile(SysUp.UpdateXMLUrl, url);
            }

        }
        #endregion

        #region "取得自动更新的程序主版本"
        public static void LoadUpdateXML()
        {
            // Unlike CheckForUpdate, the addresses come from ProjectInfoManager.ReleaseInfo, and
            // UpgradeURL is joined to the file name with no separator added.
            UpdateVersion = ProjectInfoManager.ReleaseInfo.Version;
            UpdaterUrl = ProjectInfoManager.ReleaseInfo.UpgradeURL;
            UpdateXMLUrl = UpdaterUrl + "UpdateList.xml";
            //temp下的更新路径
            tempUpdatePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + mainName;
            // tempUpdatePath takes its folder name from mainName, which CheckForUpdate or the
            // MainName setter fills in.
            if (!Directory.Exists(tempUpdatePath))
            {
                Directory.CreateDirectory(tempUpdatePath);
            }

            WebClient myWebClient = new WebClient();
            // Every exception from the request or the parsing is swallowed, so an unreachable
            // server leaves AutoVersion and the other values as they were set before.
            try
            {
                Stream myStream = myWebClient.OpenRead(UpdateXMLUrl);
                if (myStream != null && myStream.CanRead)
                {
                    // Only a ping: closed at once, or each check keeps one of the update host's
                    // connections and a later check waits for one forever.
                    myStream.Close();
                    IsPingUpdateUrl = true;
                    // The list is fetched a second time for parsing. DTDs are ignored and no
                    // resolver is set, so the document cannot pull in external entities or files.
                    XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    XElement UpdateXML;
                    using (XmlReader reader = XmlReader.Create(UpdateXMLUrl, readerSettings))
                    {
                        UpdateXML = XElement.Load(reader);
                    }
                    // Each loop keeps its last match, so with several Version, MD5 or Name
                    // elements only the last one is stored, and with none the old value stays.
                    var models = from ele in UpdateXML.Elements("Application").SelectMany(ele => ele.Elements("Version"), (ele, eleC) => eleC)
                                 select ele;

                    foreach (var str in models)
                    {
                        AutoVersion = str.Value;
                    }

                    var MD5Models = from ele in UpdateXML.Elements("Files").SelectMany(ele => ele.Elements("MD5"), (ele, eleC) => eleC)
                                    select ele;

                    foreach (var mdstr in MD5Models)
                    {
                        UpdateMD5 = mdstr.Value;
                    }
                    var FileModels = from ele in UpdateXML.Elements("Files").SelectMany(ele => ele.Elements("Name"), (ele, eleC) => eleC)
                                     select ele;
                    foreach (var str1 in FileModels)
                    {
                        UpdateFile = str1.Value;
                    }
                }
            }
            catch (Exception)
            {
            }
            myWebClient.Dispose();
        }

        public static bool NeedUpdate()
        {
            // Refreshes AutoVersion and UpdateVersion first, from the server and from the release
            // info.
            LoadUpdateXML();
            bool needUpdate = false;
            if (IsPingUpdateUrl == false)
            {
                needUpdate = false;
            }

            if (!string.IsNullOrEmpty(SysUp.AutoVersion))
            {
                // This is a culture-aware string comparison, not a version one, so any difference
                // counts. "1.9" against "1.10", or an older server version, still gives true,
                // while surrounding spaces are ignored because of Trim.
                if (AutoVersion.Trim().CompareTo(UpdateVersion.Trim()) != 0)
                {
                    needUpdate = true;
                }
            }
            else
            {
                // No server version, as after a failed request, means no update.
                needUpdate = false;
            }
            return needUpdate;
        }
        #endregion

    }
}
