using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Xunit;

// The program's state is static (ParamLists, FaceOption, SysUp): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace brileDex.Tests
{
    /// <summary>
    /// Runs test bodies the way the program runs its forms: on one STA thread, which pumps
    /// messages between bodies.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly Thread uiThread = StartUiThread();

        private static Thread StartUiThread()
        {
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    Action body;
                    if (work.TryTake(out body, 20))
                    {
                        body();
                    }
                    Application.DoEvents();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Starts body on the UI thread; the task ends with it.
        /// </summary>
        public static Task Start(Action body)
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            work.Add(() =>
            {
                try
                {
                    body();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        public static void OnStaThread(Action body)
        {
            Start(body).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Pumps this thread's messages until condition holds; fails after the timeout.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < until, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A click as the user makes it: the control's Click handlers run.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A field the designer made private, from the object's class or a base class.
        /// </summary>
        public static T Field<T>(object obj, string name)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }
    }

    /// <summary>
    /// The site stand-in (stubs/site.py), started once on the port App.config names, serving a copy
    /// of stubs/site that tests may change.
    /// </summary>
    internal static class Site
    {
        public static readonly string RepoRoot = FindRepoRoot();
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "brileDex-site-" + Process.GetCurrentProcess().Id);
        private static readonly Uri baseUri = new Uri(ConfigurationManager.AppSettings["ProductPage"]);
        private static Process server;

        public static string Url(string path)
        {
            Start();
            return new Uri(baseUri, path).ToString();
        }

        /// <summary>
        /// The file the site serves at path.
        /// </summary>
        public static string File(string path)
        {
            return Path.Combine(Root, path);
        }

        public static void WriteUpdateVersion(string version)
        {
            Start();
            System.IO.File.WriteAllText(File("update/UpdateList.xml"),
                "<AutoUpdater><Application applicationId=\"test\"><Version>" + version + "</Version></Application>" +
                "<Files><Name>setup.exe</Name><MD5>00</MD5></Files></AutoUpdater>");
        }

        private static void Start()
        {
            if (server != null)
            {
                return;
            }
            Assert.False(Answers(), "port " + baseUri.Port + " is taken: another site stand-in is still running");
            PublicUntility.ParamLists.CopyFiles(Path.Combine(RepoRoot, "stubs", "site"), Root);
            server = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(RepoRoot, "stubs", "site.py") + "\" " + baseUri.Port + " --root \"" + Root + "\" --throttle 1000000")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            });
            server.ErrorDataReceived += (s, e) => { };
            server.BeginErrorReadLine();
            EventHandler stop = (s, e) =>
            {
                server.Kill();
                Directory.Delete(Root, true);
            };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!Answers())
            {
                Assert.True(DateTime.Now < until, "the site stand-in did not start");
                Thread.Sleep(100);
            }
        }

        private static bool Answers()
        {
            try
            {
                using (new System.Net.Sockets.TcpClient(baseUri.Host, baseUri.Port))
                {
                    return true;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        private static string FindRepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }

    /// <summary>
    /// A fresh output folder for ParamLists.DefaultDownSavePath, holding an empty task.xml as
    /// Program.Main leaves it.
    /// </summary>
    internal static class Output
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "brileDex-out-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "task.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Task />");
            PublicUntility.ParamLists.DefaultDownSavePath = folder;
            return folder;
        }
    }
}

namespace brileDex.Tests
{
    /// <summary>
    /// What Program.Main loads before its first form: the user settings, the languages and the
    /// skins that ship beside the program.
    /// </summary>
    internal static class Faces
    {
        public static void Load()
        {
            UserSettingInfoManager.UserSettingInfo.LoadUserSettingInfo(Path.Combine(Path.GetTempPath(), "no-such-settings.xml"));
            FaceManager.FaceOption.LoadLanguages(ProjectInfoManager.SysSettingInfo.LanguagesDirectory);
            FaceManager.FaceOption.LoadSkins(ProjectInfoManager.SysSettingInfo.SkinsDirectory);
        }
    }
}
