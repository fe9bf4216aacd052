using System.IO;
using System;
using CommonClassLibrary;
using static System.Environment;
using static ProjectInfoManager.ReleaseInfo;

namespace UserSettingInfoManager
{
    /// <summary>
    /// Provides User Setting Info struct members and functions to load and save user settings configuration file.
    /// </summary>
    public static class UserSettingInfo
    {
        /// <summary>
        /// The user settings info data structure. Contains user preferences for skin, language, and output directory.
        /// </summary>
        public struct SettingInfoStruct
        {
            public string OutputDirectory; // Output directory for the current user.
            public string SkinName;        // Color skin set by the user.
            public string LanguageName;    // Language set by the user.
        }

        /// <summary>
        /// A single shared instance. Since it is a struct, any copy taken from it does not see
        /// later changes.
        /// </summary>
        public static SettingInfoStruct SettingInfo = new SettingInfoStruct();

        /// <summary>
        /// Loads user settings info from a file into the SettingInfoStruct.
        /// Data structure deserialized contains the users setting preferences.
        /// Takes a UserSettingInfo file directory path as the parameter.
        /// </summary>
        /// <param name="filePath">Player Settings Info file path</param>
        public static void LoadUserSettingInfo(string filePath)
        {
            // A ref local aliases the static field, so writes below change SettingInfo itself; a
            // plain var would copy the struct and the assignments would be lost.
            ref var settingInfo = ref SettingInfo;

            // if settings Info Configuration file does not exist, or unable to deserialize the data. Set to Default.
            if (!File.Exists(filePath) || !FormatterFunc.LoadObj(filePath, ref SettingInfo))
            {
                // Only skin and language fall back; OutputDirectory is computed below.
                settingInfo.SkinName = "Default";             // Default skin color on new installation.
                settingInfo.LanguageName = "en_us";           // Default language on new installation.
            }

            // Always rebuilt from Documents plus CompanyName and ProductName, e.g.
            // Documents\CompanyName\ProductName\Players\, after the load, so a saved path does not
            // stand in for it. The trailing backslash lets callers append a file name directly.
            settingInfo.OutputDirectory = GetFolderPath(SpecialFolder.Personal) + "\\" +
                                          CompanyName + "\\" + ProductName + "\\Players\\"; // Output path for current user.
        }

        /// <summary>
        /// Saves SettingInfoStruct data into a user settings file.
        /// Takes a file path as a parameter.
        /// </summary>
        /// <param name="filePath"></param>
        private static void SaveSettingInfo(string filePath)
        {
            // Saves the whole struct, including OutputDirectory.
            FormatterFunc.SaveObj(filePath, SettingInfo);
        }
    }
}
