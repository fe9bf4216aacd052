using System;
using System.IO;

namespace ProjectInfoManager
{
    /// <summary>
    /// The folders and files the program reads its data from and keeps its own in.
    /// The skins and languages lie in the program's folder (the application base).
    /// </summary>
    public static class SysSettingInfo
    {
        /// <summary>
        /// One subfolder per skin; icon.ico lies here too.
        /// </summary>
        public static string SkinsDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins");
        /// <summary>
        /// The .lan files.
        /// </summary>
        public static string LanguagesDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
        /// <summary>
        /// The URL parser's work folder.
        /// </summary>
        public static string TempFilesDirectory = Path.Combine(Path.GetTempPath(), ReleaseInfo.CompanyName, ReleaseInfo.ProductName);
        /// <summary>
        /// The user's skin, language and output folder, as UserSettingInfo loads them.
        /// </summary>
        public static string UserSettingInfoFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                                ReleaseInfo.CompanyName, ReleaseInfo.ProductName, "UserSettingInfo.xml");
    }
}
