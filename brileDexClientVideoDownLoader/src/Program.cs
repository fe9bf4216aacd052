using System;
using System.IO;
using System.Windows.Forms;

using FaceManager;
using ProjectInfoManager;
using PublicUntility;
using UserSettingInfoManager;

namespace brileDex.Client.VideoDownLoader
{
    static class Program
    {
        /// <summary>
        /// The program's entry point. It loads the user settings, then the languages and skins,
        /// before any form is made.
        /// </summary>
        [STAThread]
        static void Main()
        {
            UserSettingInfo.LoadUserSettingInfo(SysSettingInfo.UserSettingInfoFile);
            FaceOption.LoadLanguages(SysSettingInfo.LanguagesDirectory);
            FaceOption.LoadSkins(SysSettingInfo.SkinsDirectory);
            // The saved task list: GetFromXML counts its nodes and AddToXML appends to its root.
            if (!File.Exists(ParamLists.DefaultDownSavePath + "task.xml"))
            {
                Directory.CreateDirectory(ParamLists.DefaultDownSavePath);
                File.WriteAllText(ParamLists.DefaultDownSavePath + "task.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Task />");
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
