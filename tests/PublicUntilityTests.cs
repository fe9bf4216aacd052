/*
 * Unit tests of the PublicUntility helpers, each working on its own temp files, static state or
 * unmanaged memory. They cover the disc check and result texts, per-URL cookie storage, task and
 * config XML editing, update list comparison, file and text helpers in ParamLists, struct
 * marshalling and reading a WM_COPYDATA message. File names carry a fresh Guid so that tests do
 * not share files; the update-choice test instead writes UpdateList.xml beside the program and
 * deletes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using PublicUntility;
using Xunit;

namespace brileDex.Tests
{
    public class InterfaceTests
    {
        [Fact]
        public void JudgeDisc_PassesAReadyWritableDisc()
        {
            // Sets RECLIB_DRIVE to blank before the check; under that setting JudgeDisc must
            // report true.
            Environment.SetEnvironmentVariable("RECLIB_DRIVE", "blank");
            Assert.True(Interface.JudgeDisc());
        }

        [Fact]
        public void GetResultInfo_NamesAKnownCodeAndNumbersTheOthers()
        {
            // Code 1 maps to a fixed message, while an unknown code such as -200 gets the generic
            // error text with the number appended.
            Assert.Equal("调用成功", Interface.GetResultInfo(1));
            Assert.Equal("其它错误: 错误码= -200", Interface.GetResultInfo(-200));
        }
    }

    public class CookiesManageTests
    {
        [Fact]
        public void SavedCookiesComeBackForTheirUrlOnly()
        {
            string url = Site.Url("video.html?cookies");
            CookieContainer saved = new CookieContainer();
            saved.Add(new Cookie("session", "abc", "/", "127.0.0.1"));
            CookiesManage.saveCookieContainer(saved, url);

            // GetAllCookies flattens a container into its cookies, and the one cookie saved for
            // this URL must come back with its name and value.
            Cookie cookie = Assert.Single(CookiesManage.GetAllCookies(CookiesManage.getCookieContainer(url)));
            Assert.Equal("session", cookie.Name);
            Assert.Equal("abc", cookie.Value);
            // A fresh Guid path gives a URL with nothing saved, so its container starts with zero
            // cookies.
            string otherUrl = "http://other.example/" + Guid.NewGuid().ToString("N");
            Assert.Equal(0, CookiesManage.getCookieContainer(otherUrl).Count);

            CookieContainer other = new CookieContainer();
            other.Add(new Cookie("visit", "1", "/", "other.example"));
            // Saving for a second URL must leave the first URL's cookie as it was and give the
            // second URL exactly its own one cookie.
            CookiesManage.saveCookieContainer(other, otherUrl);
            Assert.Equal("abc", Assert.Single(CookiesManage.GetAllCookies(CookiesManage.getCookieContainer(url))).Value);
            Assert.Equal(1, CookiesManage.getCookieContainer(otherUrl).Count);
        }
    }

    public class XmlHelperTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own Guid-named file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "brileDex-xml-" + Guid.NewGuid().ToString("N") + ".xml");

        [Fact]
        public void TaskNodes_AreAddedCountedReadMarkedAndCleared()
        {
            File.WriteAllText(file, "<Task />");
            XmlHelper.AddNode(file, "Task", "Task1", "", "", "http://a/", "1", "/v/a.mp4", "True", "http://a/a.mp4", "10", "A", "mp4", "5");
            XmlHelper.AddNode(file, "Task", "Task2", "", "", "http://b/", "2", "/v/b.mp4", "True", "http://b/b.mp4", "20", "B", "flv", "6");
            Assert.Equal(2, XmlHelper.getCount(file, "Task"));

            string downloadUrl = "", size = "", index = "", url = "", savePath = "", title = "", ext = "", length = "", canLoad = "";
            XmlHelper.GetNode(file, "Task", "Task2", ref downloadUrl, ref size, ref index, ref url, ref savePath, ref title, ref ext, ref length, ref canLoad);
            Assert.Equal(new[] { "http://b/b.mp4", "20", "2", "http://b/", "/v/b.mp4", "B", "flv", "6", "True" },
                         new[] { downloadUrl, size, index, url, savePath, title, ext, length, canLoad });

            // The lookups also mark the task: after them a second read of Task2 gives False as its
            // can-load value.
            Assert.True(XmlHelper.checkValueExists(file, "Task", "/v/b.mp4"));
            Assert.False(XmlHelper.checkValueExists(file, "Task", "/v/none.mp4"));
            XmlHelper.GetNode(file, "Task", "Task2", ref downloadUrl, ref size, ref index, ref url, ref savePath, ref title, ref ext, ref length, ref canLoad);
            Assert.Equal("False", canLoad);

            // DeleteAllNode removes every Task node, so the count falls from 2 to 0.
            XmlHelper.DeleteAllNode(file, "Task");
            Assert.Equal(0, XmlHelper.getCount(file, "Task"));
        }

        [Fact]
        public void AddNode_CreatesAMissingFile()
        {
            // No file is written first, so AddNode itself must create the file before adding the
            // node.
            XmlHelper.AddNode(file, "Task", "Task1", "", "", "u", "1", "p", "True", "d", "1", "t", "e", "0");
            Assert.Equal(1, XmlHelper.getCount(file, "Task"));
        }

        [Fact]
        public void InsertReadUpdateDelete_WorkOnElementsAndAttributes()
        {
            File.WriteAllText(file, "<config><app /></config>");
            // An element name with an empty attribute adds a child element with that text; an
            // empty element name with an attribute name sets that attribute on the node at the
            // path.
            XmlHelper.Insert(file, "/config", "name", "", "downloader");
            XmlHelper.Insert(file, "/config/app", "", "version", "1.0");
            Assert.Equal("downloader", XmlHelper.Read(file, "/config/name", ""));
            Assert.Equal("1.0", XmlHelper.Read(file, "/config/app", "version"));

            XmlHelper.Update(file, "/config/app", "version", "2.0");
            // With an empty attribute name, Update sets the element's text instead of an
            // attribute.
            XmlHelper.Update(file, "/config/name", "", "player");
            Assert.Equal("2.0", XmlHelper.Read(file, "/config/app", "version"));
            Assert.Equal("player", XmlHelper.Read(file, "/config/name", ""));

            XmlHelper.Delete(file, "/config/app", "version");
            XmlHelper.Delete(file, "/config/name", "");
            // Read gives an empty string for a deleted attribute, a deleted element and a file
            // that does not exist.
            Assert.Equal("", XmlHelper.Read(file, "/config/app", "version"));
            Assert.Equal("", XmlHelper.Read(file, "/config/name", ""));
            Assert.Equal("", XmlHelper.Read(file + ".missing", "/config", ""));
        }

        [Fact]
        public void XmlFiles_FindsNodesByXPath()
        {
            File.WriteAllText(file, "<AutoUpdater><Url>http://u/</Url><Files><File Name=\"a\" /><File Name=\"b\" /></Files></AutoUpdater>");
            XmlFiles xml = new XmlFiles(file);
            // GetNodeValue takes an XPath, so //Url finds the element at any depth; GetNodeList on
            // AutoUpdater/Files counts its two File children.
            Assert.Equal("http://u/", xml.GetNodeValue("//Url"));
            Assert.Equal(2, xml.GetNodeList("AutoUpdater/Files").Count);
            // A missing node gives null from both FindNode and GetNodeValue, while a missing file
            // already throws in the constructor.
            Assert.Null(xml.FindNode("//Application"));
            Assert.Null(xml.GetNodeValue("//Application"));
            Assert.ThrowsAny<Exception>(() => new XmlFiles(file + ".missing"));
        }
    }

    public class SysUpTests
    {
        /// <summary>
        /// Each argument is a name and a version split at the space, written as one File element
        /// with Name and Ver attributes into a Guid-named temp file.
        /// </summary>
        private static string UpdateList(params string[] files)
        {
            string path = Path.Combine(Path.GetTempPath(), "brileDex-update-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<AutoUpdater><Files>" + string.Concat(files.Select(f => "<File Name=\"" + f.Split(' ')[0] + "\" Ver=\"" + f.Split(' ')[1] + "\" />")) + "</Files></AutoUpdater>");
            return path;
        }

        [Fact]
        public void CheckForUpdate_ListsNewAndNewerFiles()
        {
            string local = UpdateList("a.dll 1.0", "b.dll 1.0", "d.dll 1.9");
            string server = UpdateList("a.dll 1.1", "b.dll 1.0", "c.dll 1.0", "d.dll 1.10");
            List<string> files;
            // Versions must compare part by part as numbers, not as text: d.dll 1.10 beats 1.9 and
            // a.dll 1.1 beats 1.0, c.dll is new, and b.dll is equal and left out, which gives a
            // count of 3.
            Assert.Equal(3, SysUp.CheckForUpdate(server, local, out files));
            Assert.Equal(new[] { "a.dll", "c.dll", "d.dll" }, files);
            // A missing server list returns -1 and an empty file list.
            Assert.Equal(-1, SysUp.CheckForUpdate(server + ".missing", local, out files));
            Assert.Empty(files);
        }

        [Fact]
        public void SaveXmlSelectUpdate_WritesTheChoiceBesideTheProgram()
        {
            // SaveXmlSelectUpdate writes to this fixed path, so the test creates the file there
            // and, in finally, deletes it and sets IsSelectUpdate back to true.
            string path = Path.Combine(Application.StartupPath, "UpdateList.xml");
            File.WriteAllText(path, "<AutoUpdater><Updater><IsSelectUpdate>true</IsSelectUpdate></Updater></AutoUpdater>");
            try
            {
                SysUp.IsSelectUpdate = false;
                SysUp.SaveXmlSelectUpdate();
                Assert.Contains("<IsSelectUpdate>false</IsSelectUpdate>", File.ReadAllText(path));
            }
            finally
            {
                SysUp.IsSelectUpdate = true;
                File.Delete(path);
            }
        }
    }

    public class ParamListsTests
    {
        /// <summary>
        /// Each instance gets its own folder holding a.txt with 3 bytes and sub/b.txt with 5 bytes.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "brileDex-files-" + Guid.NewGuid().ToString("N"));

        public ParamListsTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "abc");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "12345");
        }

        [Fact]
        public void FileStreamHelpers_ResumeAtTheEndOfAnExistingFile()
        {
            string file = Path.Combine(dir, "a.txt");
            // getFileStreamLength gives the current length, and getFileStream opens at the end, so
            // the written byte appends and turns abc into abcd.
            Assert.Equal(3, ParamLists.getFileStreamLength(file));
            using (FileStream stream = ParamLists.getFileStream(file))
            {
                stream.WriteByte((byte)'d');
            }
            Assert.Equal("abcd", File.ReadAllText(file));

            string created = Path.Combine(dir, "new.mp4");
            // For a path that does not exist the length is 0, and the call also creates the empty
            // file.
            Assert.Equal(0, ParamLists.getFileStreamLength(created));
            Assert.True(File.Exists(created));
        }

        [Fact]
        public void RenamePath_ReservesTheFirstFreeName()
        {
            string path = Path.Combine(dir, "a.txt");
            // renamePath inserts (n) before the extension and creates that file, so a second call
            // finds a(1).txt taken and returns a(2).txt.
            string renamed = ParamLists.renamePath(path);
            Assert.Equal("a(1).txt", Path.GetFileName(renamed));
            Assert.True(File.Exists(renamed));
            Assert.Equal("a(2).txt", Path.GetFileName(ParamLists.renamePath(path)));
        }

        [Fact]
        public void FolderHelpers_SizeCopyAndDelete()
        {
            // The size counts files in subfolders too: 3 bytes in a.txt plus 5 in sub/b.txt gives
            // 8.
            Assert.Equal(8, ParamLists.GetDirectorySize(dir));

            string copy = dir + "-copy";
            ParamLists.CopyFiles(dir, copy);
            Assert.Equal("12345", File.ReadAllText(Path.Combine(copy, "sub", "b.txt")));
            Assert.Equal("abc", File.ReadAllText(Path.Combine(copy, "a.txt")));

            // Without a second argument DeleteFolder removes the files but keeps the folders; with
            // 1 it also removes the folder itself.
            ParamLists.DeleteFolder(copy);
            Assert.True(Directory.Exists(Path.Combine(copy, "sub")));
            Assert.Empty(Directory.GetFiles(copy, "*", SearchOption.AllDirectories));
            ParamLists.DeleteFolder(copy, 1);
            Assert.False(Directory.Exists(copy));
        }

        [Fact]
        public void GetMD5_GivesTheDashedHash()
        {
            // Expects the hash of the three bytes abc as uppercase hex pairs joined by dashes; a
            // missing file throws an IOException or a subclass of it.
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", ParamLists.GetMD5(Path.Combine(dir, "a.txt")));
            Assert.ThrowsAny<IOException>(() => ParamLists.GetMD5(Path.Combine(dir, "missing")));
        }

        [Fact]
        public void TextHelpers_CleanNamesAndFormat()
        {
            // Entities are decoded and the raw <br/> is dropped, while the encoded &lt;best&gt;
            // survives as text.
            Assert.Equal("Tom & Jerry's <best>", ParamLists.dealWithName("Tom &amp; Jerry&#39;s &lt;best&gt;<br/>"));
            // Colons and question marks are removed and the double space collapses to one.
            Assert.Equal("ab c d", ParamLists.dealWithPath("a:b? c  d"));
            // 3725 seconds is 1 hour, 2 minutes and 5 seconds, shown as 01:02:05; 59 seconds keeps
            // zero hours and minutes.
            Assert.Equal("01:02:05", ParamLists.returnFullTimes(3725));
            Assert.Equal("00:00:59", ParamLists.returnFullTimes(59));
            // Text over the limit is cut and ends in three dots, and abc within a limit of 6 is
            // kept whole; CheckEncode is false for plain ASCII and true for Chinese characters.
            Assert.Equal("ab...", ParamLists.StringEncoding("abcdef", 4));
            Assert.Equal("abc", ParamLists.StringEncoding("abc", 6));
            Assert.False(ParamLists.CheckEncode("plain"));
            Assert.True(ParamLists.CheckEncode("视频"));
        }
    }

    public class UtilityHelperTests
    {
        [Fact]
        public void StructBytes_RoundTrip_AndRefuseTooFewBytes()
        {
            DISCTRACK_INFO track = new DISCTRACK_INFO { bAudioTrack = true, ulongStartSector = 16, ulongEndSector = 4096 };
            // The byte array must be exactly the struct's marshalled size, and converting it back
            // must restore the fields.
            byte[] bytes = UtilityHelper.StructToBytes(track);
            Assert.Equal(Marshal.SizeOf(typeof(DISCTRACK_INFO)), bytes.Length);
            DISCTRACK_INFO back = (DISCTRACK_INFO)UtilityHelper.BytesToStuct(bytes, typeof(DISCTRACK_INFO));
            Assert.Equal(4096u, back.ulongEndSector);
            Assert.True(back.bAudioTrack);
            // Two bytes are fewer than the struct needs, so BytesToStuct returns null instead of a
            // struct.
            Assert.Null(UtilityHelper.BytesToStuct(new byte[2], typeof(DISCTRACK_INFO)));
        }

        [Fact]
        public void MarshalPtrToStructArray_ReadsConsecutiveStructs()
        {
            int size = Marshal.SizeOf(typeof(DISCTRACK_INFO));
            // A block this large is mapped high in a 64-bit process, beyond what 32 bits reach.
            IntPtr p = Marshal.AllocHGlobal(size * 100000);
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    // Writes three structs back to back at a stride of one struct size, with start
                    // sectors 0, 10 and 20, which must be read back in that order.
                    Marshal.StructureToPtr(new DISCTRACK_INFO { ulongStartSector = (uint)i * 10 }, p + i * size, false);
                }
                Assert.Equal(new uint[] { 0, 10, 20 }, UtilityHelper.MarshalPtrToStructArray<DISCTRACK_INFO>(p, 3).Select(t => t.ulongStartSector));
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }
    }

    public class WindowsSendMessageTests
    {
        [Fact]
        public void ReceivCopyData_ReadsTheBytesOfACopyDataMessage()
        {
            byte[] sent = Encoding.ASCII.GetBytes("hello");
            // Both the payload and the struct live in unmanaged memory, as for a real message, and
            // are freed in finally.
            WindowsSendMessage.COPYDATASTRUCT data = new WindowsSendMessage.COPYDATASTRUCT { dwData = (IntPtr)7, cbData = sent.Length, lpData = Marshal.AllocHGlobal(sent.Length) };
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(data));
            try
            {
                Marshal.Copy(sent, 0, data.lpData, sent.Length);
                Marshal.StructureToPtr(data, lParam, false);
                // As WM_COPYDATA carries it, lParam points at the COPYDATASTRUCT; ReceivCopyData
                // must return dwData 7 and the five bytes of hello.
                Message m = Message.Create(IntPtr.Zero, WindowsSendMessage.WM_COPYDATA, IntPtr.Zero, lParam);
                int dwData;
                byte[] received;
                WindowsSendMessage.ReceivCopyData(ref m, out dwData, out received);
                Assert.Equal(7, dwData);
                Assert.Equal(sent, received);
            }
            finally
            {
                Marshal.FreeHGlobal(data.lpData);
                Marshal.FreeHGlobal(lParam);
            }
        }
    }
}
