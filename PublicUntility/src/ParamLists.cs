/*
 * Shared static state and helper routines for download and parsing code: status enums, counters
 * and flags behind plain properties, a thread registry, a default save folder, user-agent strings
 * and a list of serializable tasks. The helpers work on disk and text: measuring or opening a file
 * so writing resumes at its end, reserving an unused file name, sizing, emptying, deleting and
 * copying directory trees, decoding a few HTML entities and stripping path-unsafe characters,
 * formatting seconds, trimming to a UTF-16 byte budget, MD5 hashing and non-ASCII detection. No
 * helper calls another, so call order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Web;
namespace PublicUntility
{
    /// <summary>
    /// Every member is static or const, plus nested types, so callers use the class name and never
    /// need an instance.
    /// </summary>
    public class ParamLists
    {
        /// <summary>
        /// 下载列表状态
        /// </summary>
        public enum DownloadStatus
        {
            None,//初始状态
            Downloading,//下载中
            Paused,//暂停
            Success,//成功
            Failed,//失败
            Canceled,//取消
            Break_off,//断开
            Waiting,//等待下载
        }
        /// <summary>
        /// 分析状态
        /// </summary>
        public enum ParseStatus
        {
            None,//初始状态
            Parsing,//正在分析
            Failed,//失败
            Success,//成功
        }

        #region 变量
        /// <summary>
        /// 同时下载的线程数
        /// </summary>
        public const int threadCount = 1;
        public const int MaxDownCount = 5;

        /// <summary>
        /// Backing field for DownloadCount; the setter stores any value, including negatives or
        /// values above MaxDownCount, without checking.
        /// </summary>
        private static int downloadCount = 0;

        public static int DownloadCount
        {
            get { return ParamLists.downloadCount; }
            set { ParamLists.downloadCount = value; }
        }

        private static bool isOneKey=false;

        public static bool IsOneKey
        {
            get { return ParamLists.isOneKey; }
            set { ParamLists.isOneKey = value; }
        }

        // 刚添加完担待下载的视频， 
        // 就直接开始解析或者下载
        public static int oneKeyIndex = 2;
        private static bool isLoad = false;

        public static bool IsLoad
        {
            get { return ParamLists.isLoad; }
            set { ParamLists.isLoad = value; }
        }
        /// <summary>
        /// 记录正在解析的线程
        /// </summary>
        public static Dictionary<int, System.Threading.Thread> dicThread = new Dictionary<int, System.Threading.Thread>();
        /// <summary>
        /// Starts at 0 and is never changed inside this class; any counting is left to callers.
        /// </summary>
        public static int ThreadIndex = 0;
        /// <summary>
        /// 是否已经成功加载XML
        /// </summary>
        public static int LoadXmlItemCount = 0;

        /// <summary>
        /// 默认文件下载保存路径
        /// </summary>
        public static string DefaultDownSavePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" +
                                        ProjectInfoManager.ReleaseInfo.CompanyName + "\\" + ProjectInfoManager.ReleaseInfo.ProductName + "\\";
        /// <summary>
        /// 用户浏览器头
        /// </summary>
        public static string[] UserAgent = 
        {
            "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/30.0.1599.101 Safari/537.36",
            "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)",
            "Mozilla/5.0 (X11; Linux x86_64; rv:10.0) Gecko/20100101 Firefox/10.0 (Chrome)",
            "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:11.0) Gecko/20100101 Firefox/11.0"
        };

        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it work before any
        /// assignment.
        /// </summary>
        public static string VideoUrl = "";


        /// <summary>
        /// Starts as null, unlike VideoUrl, so callers must check for null before using it.
        /// </summary>
        public static string ConvertPath = null;

        public static List<string> videoList = new List<string>();

        /// <summary>
        /// List of Task values; because Task is a struct, reading an element returns a copy, and
        /// changing that copy does not change the list.
        /// </summary>
        public static List<Task> task = new List<Task>();

        /// <summary>
        /// Marked Serializable so a Task, or a list of them, can be written by the .NET binary or
        /// XML serializers; its three string fields are not checked.
        /// </summary>
        [Serializable]
        public struct Task
        {
            public string url;
            public string ext;
            public string path;
        }

        public enum ProductFormat
        {
            /// <summary>
            /// Values are fixed explicitly, so casting stored integers back to this enum keeps
            /// meaning even if members are reordered.
            /// </summary>
            ALL = 0,
            AVCHD = 1,
            AVI = 2,
            FLV = 3,
            MOD = 4,
            MOV = 5,
            MP4 = 6,
            MPG = 7,
            MTS = 8,
            WMV = 9,
            YouTube = 10
        }

        /// <summary>
        /// An unassigned static enum field starts at its zero value, so this begins as ALL.
        /// </summary>
        public static ProductFormat productFormatInfo;

        public static string ProductType = null;

        #endregion

        #region 方法

        /// <summary>
        /// 获取节目图标
        /// </summary>
        /// <param name="hInst"></param>
        /// <param name="lpszExeFileName"></param>
        /// <param name="nIconIndex"></param>
        /// <returns></returns>
        [DllImport("shell32.dll", EntryPoint = "ExtractIcon")]
        public static extern IntPtr ExtractIcon(int hInst, string lpszExeFileName, int nIconIndex);
        /// <summary>
        /// 以附加方式读取文件的长度
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static long getFileStreamLength(string fileName)
        {
            // Returns the byte length of fileName, first creating an empty file if none exists.
            // For example, an existing 1024-byte file gives 1024 and a missing file is created and
            // gives 0. If opening throws (locked file, bad path), fileStream stays null and 0 is
            // returned.
            FileStream fileStream = null;
            long length = 0;
            try
            {
                //保存文件进行续传
                if (File.Exists(fileName))
                {
                    fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Write);
                    if (fileStream.CanSeek)
                    {
                        long pos = fileStream.Length;
                        // A new stream starts at position 0, so seeking Length bytes from Current
                        // lands at the end; Length itself does not depend on the position.
                        fileStream.Seek(pos, SeekOrigin.Current);
                    }
                }
                else
                {
                    fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                }
            }
            catch
            {

            }
            finally
            {
                // Length is read here, and the stream closed, so the handle is released before
                // returning, even after a caught exception.
                if (fileStream == null)
                    length = 0;
                else
                {
                    length = fileStream.Length;
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            return length;
        }

        /// <summary>
        /// 获取保存的文件流
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static FileStream getFileStream(string fileName)
        {
            // Returns a write-only stream placed at the end of an existing file, so writes append.
            // The caller owns the stream and must close it. If opening an existing file fails,
            // null is returned, but an error while creating a new file is not caught and reaches
            // the caller.
            FileStream fileStream = null;

            if (File.Exists(fileName))
            {
                try
                {
                    fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Write);
                    if (fileStream.CanSeek)
                    {
                        long pos = fileStream.Length;
                        fileStream.Seek(pos, SeekOrigin.Current);
                    }
                }
                catch
                {

                }
            }
            else
            {
                fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            }
            return fileStream;
        }

        /// <summary>
        /// 将名称作处理
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string dealWithName(string name)
        {
            // "&amp;" is decoded first, so "&amp;lt;" ends up as "<" rather than staying "&lt;".
            name = name.Replace("&amp;", "&");
            name = name.Replace("&#39;", "'");
            name = name.Replace("&gt;", ">");
            name = name.Replace("&lt;", "<");
            name = name.Replace("&nbsp;", " ");
            name = name.Replace("&quot;", "\"");
            name = name.Replace("<br/>", "\n");
            // Both the newly made line breaks and any already in the text are dropped with no
            // space added, so "a<br/>b" becomes "ab".
            name = name.Replace("\n", "");                        
           
            return name;
        }

        /// <summary>
        /// 对路径进行处理
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string dealWithPath(string path)
        {
            // The same entity decoding as dealWithName runs first, so a decoded "&lt;" or "&quot;"
            // is then removed by the character filter below.
            path = path.Replace("&amp;", "&");
            path = path.Replace("&#39;", "'");
            path = path.Replace("&gt;", ">");
            path = path.Replace("&lt;", "<");
            path = path.Replace("&nbsp;", " ");
            path = path.Replace("&quot;", "\"");
            path = path.Replace("<br/>", "\n");
            path = path.Replace("\n", "");

            // Each of these characters is dropped wherever it appears; nothing is put in its
            // place.
            char[] chars = new char[] { '\\', ':', '?', '/', '|', '*', '<', '>', '"', ',', '\n' };

            string name = string.Empty;
            int index = 0;
            int i = 0;
            // Copies each run of text between removed characters into name. Example "a:b/c": i=1
            // copies "a", index=2; i=3 copies "b", index=4; no match gives i=5, copies "c" and the
            // loop ends with "abc". An empty path gives i=0 and returns "".
            do
            {
                i = path.IndexOfAny(chars, index);
                if (i == -1)
                    i = path.Length;

                // Two removed characters side by side give i equal to index, so an empty piece is
                // skipped.
                if (i != index)
                    name += path.Substring(index, i - index);

                index = i + 1;
            } while (i < path.Length);
            // One pass only: removing ':' from "a : b" gives "a  b" and then "a b", but four
            // spaces in a row shrink only to two.
            name = name.Replace("  ", " ");
            return name;
        }

        /// <summary>
        /// 重命名储存文件
        /// </summary>
        public static string renamePath(string path)
        {
            // Finds the first name that does not exist yet by adding "(n)" before the extension.
            // If "v.mp4" exists, it tries "v(1).mp4", then "v(2).mp4", and so on. It then makes
            // the directory if needed and creates an empty file at the chosen path, so the name is
            // taken before it is returned.
            int count = 1;
            string tempPath = path;
            string dirPath = Path.GetDirectoryName(path);
            string fileName = Path.GetFileNameWithoutExtension(path);
            string fileExt = Path.GetExtension(path);
            while (File.Exists(tempPath))
            {
                tempPath = dirPath + "\\" + fileName + "(" + count + ")" + fileExt;
                count++;
            }
            // When the directory is missing, File.Exists was false, so the loop did not run and
            // the original path is kept.
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            FileStream fs2 = File.Create(tempPath);
            if (fs2 != null)
                fs2.Close();
            return tempPath;
        }

        /// <summary>
        /// 得到格式化的时间
        /// </summary>
        /// <param name="theSecond"></param>
        /// <returns></returns>
        public static string returnFullTimes(int theSecond)
        {
            // Splits a count of seconds into hours, minutes and seconds, each padded with a zero
            // when below 10. Example 3725: hour=1, minute=(3725-3600)/60=2, second=5, giving
            // "01:02:05". Hours above 99 are printed in full, so 360000 gives "100:00:00". Both
            // minute branches give the same second as the plain remainder.
            int hour = 0;
            int minute = 0;
            int second = 0;
            hour = (int)Math.Floor((double)theSecond / 3600);
            if (hour > 0)
            {
                minute = (int)Math.Floor((double)(theSecond - hour * 3600) / 60);
                if (minute > 0)
                    second = theSecond - hour * 3600 - minute * 60;
                else
                    second = theSecond - hour * 3600;
            }
            else
            {
                minute = (int)Math.Floor((double)theSecond / 60);
                if (minute > 0)
                    second = theSecond - minute * 60;
                else
                    second = theSecond;
            }

            string strHour = hour < 10 ? "0" + hour : hour.ToString();
            string strMinute = minute < 10 ? "0" + minute : minute.ToString();
            string strSecond = second < 10 ? "0" + second : second.ToString();

            return strHour + ":" + strMinute + ":" + strSecond;
        }

        /// <summary>
        /// 获取目录大小
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static long GetDirectorySize(string path)
        {
            // Adds the lengths of all files in path and, through recursion, in every subdirectory.
            // Nothing is caught, so a missing folder or denied access throws to the caller.
            long size = 0;
            DirectoryInfo dir = new DirectoryInfo(path);
            foreach (FileInfo fi in dir.GetFiles())
            {
                size += fi.Length;
            }
            foreach (DirectoryInfo di in dir.GetDirectories())
            {
                size += GetDirectorySize(di.FullName);
            }
            return size;
        }

        /// <summary>
        /// 根据进程名终结进程
        /// </summary>
        /// <param name="proName"></param>
        public static void DelProcessByName(string proName)
        {
            try
            {
                // Reading MainModule of another user's or a 64-bit process can throw; that
                // process is skipped and the loop goes on.
                System.Diagnostics.Process[] pross = System.Diagnostics.Process.GetProcessesByName(proName);
                if (pross != null)
                {
                    foreach (Process p in pross)
                    {
                        try
                        {
                            // Only a process whose executable is the named .exe in the
                            // application's startup folder is killed, so same-named programs
                            // elsewhere keep running; the path match is case-sensitive.
                            if (p.MainModule.FileName == Application.StartupPath + "\\" + proName + ".exe")
                                p.Kill();
                        }
                        catch
                        { }

                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 将字符串限制字节数
        /// </summary>
        /// <param name="src">字符串</param>
        /// <param name="length">限制字节</param>
        /// <returns></returns>
        public static string StringEncoding(string src, int length)
        {

            // Encoding.Unicode is UTF-16, two bytes per char. Text within the limit is returned
            // unchanged. Otherwise it is cut and "..." is added, so the result is longer than the
            // limit. For example, "abcdef" is 12 bytes, so length 7 gives count 3 and "abc...".
            // Length 0 or 1 gives just "...".
            char[] chars = src.ToCharArray();
            Byte[] mybyte = System.Text.Encoding.Unicode.GetBytes(chars);
            string dst;
            if (System.Text.Encoding.Unicode.GetByteCount(src) <= length)
            {
                dst = System.Text.Encoding.Unicode.GetString(mybyte);
            }
            else
            {
                // The cut keeps whole UTF-16 characters, an odd length rounding down, and never
                // splits a surrogate pair.
                int count = length / 2;
                // The count>0 test keeps src[count-1] from reading index -1 when the budget is
                // under two bytes.
                if (count > 0 && char.IsHighSurrogate(src[count - 1]))
                    count--;
                dst = System.Text.Encoding.Unicode.GetString(mybyte, 0, count * 2) + "...";
            }
            return dst;
        }

        /// <summary>
        /// 获取MD5
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetMD5(string fileName)
        {
            // Hashes the whole file and formats the 16 digest bytes as upper-case hex pairs joined
            // by hyphens, 47 characters. Open or read errors are not caught, but finally still
            // closes the stream.
            string result = string.Empty;
            FileStream openFile = null;
            try
            {
                openFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                MD5 md = MD5.Create();
                byte[] hashValue = md.ComputeHash(openFile);
                result = BitConverter.ToString(hashValue);
            }
            finally
            {
                if (openFile != null)
                {
                    openFile.Close();
                    openFile.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        ///  递归删除指定目录中的文件
        /// </summary>
        /// <param name="dir"></param>
        public static void DeleteFolder(string dir)
        {
            // Deletes every file in the tree and keeps all directories, even emptied ones. An
            // error in a subdirectory is caught in that recursive call, so the parent goes on. An
            // error at this level stops the rest of this folder without any sign to the caller.
            try
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    if (System.IO.File.Exists(d))
                    {
                        FileInfo fi = new FileInfo(d);
                        // Attributes.ToString lists combined flags, such as "ReadOnly, Archive".
                        // Setting Normal clears all of them, because File.Delete fails on
                        // read-only files.
                        if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                            fi.Attributes = FileAttributes.Normal;
                        System.IO.File.Delete(d); //直接刪除其中的文件
                    }
                    else
                        DeleteFolder(d); //递归刪除子文件夹
                }
            }
            catch { }
        }

        /// <summary>
        ///  递归删除指定目录
        /// </summary>
        /// <param name="dir"></param>
        public static void DeleteFolder(string dir, int type)
        {
            // Same walk as the single-argument overload, but each directory is removed once it has
            // been emptied. type is only passed down the recursion.
            try
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    if (System.IO.File.Exists(d))
                    {
                        FileInfo fi = new FileInfo(d);
                        if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                            fi.Attributes = FileAttributes.Normal;
                        System.IO.File.Delete(d); //直接刪除其中的文件
                    }
                    else
                        DeleteFolder(d, type); //递归刪除子文件夹
                }
                // Directory.Delete without recursion needs an empty folder. If a child could not
                // be removed, this throws and is swallowed, so that folder stays.
                Directory.Delete(dir); //删除当前文件夹
            }
            catch { }
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="varFromDirectory"></param>
        /// <param name="varToDirectory"></param>
        public static void CopyFiles(string varFromDirectory, string varToDirectory)
        {
            // Copies a tree recursively and overwrites existing files. The target folder is
            // created before the source is checked, so a missing source still leaves an empty
            // target. Any exception ends the copy quietly, and part of the tree may already be
            // copied.
            try
            {
                Directory.CreateDirectory(varToDirectory);
                if (!Directory.Exists(varFromDirectory))
                {
                    return;
                }
                string[] directories = Directory.GetDirectories(varFromDirectory);
                if (directories.Length > 0)
                {
                    foreach (string d in directories)
                    {
                        // The child target is varToDirectory plus the part of d from the last
                        // separator. For example, "C:\a\b" copied to "D:\x" goes to "D:\x\b".
                        CopyFiles(d, varToDirectory + d.Substring(d.LastIndexOf(Path.DirectorySeparatorChar)));
                    }
                }
                string[] files = Directory.GetFiles(varFromDirectory);
                if (files.Length > 0)
                {
                    foreach (string s in files)
                    {
                        // An existing target file is overwritten.
                        File.Copy(s, varToDirectory + s.Substring(s.LastIndexOf(Path.DirectorySeparatorChar)), true);
                    }
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 检测是否乱码
        /// </summary>
        /// <param name="srcString"></param>
        /// <returns></returns>
        public static bool CheckEncode(string srcString)
        {
            // Returns true when UTF-8 needs more bytes than the string has chars, that is, when
            // any char is outside ASCII. "abc" gives 3 and 3, so false; "é" gives 1 and 2, so
            // true.
            int CharCount = srcString.Length;
            int BytesCount = System.Text.Encoding.UTF8.GetBytes(srcString).Length;
            bool NeedEncode = false;
            if (CharCount < BytesCount)
            {
                NeedEncode = true;
            }
            return NeedEncode;
        } 

        #endregion
    }
}
