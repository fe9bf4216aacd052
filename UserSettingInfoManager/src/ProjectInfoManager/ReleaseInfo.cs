using System.Configuration;

namespace ProjectInfoManager
{
    /// <summary>
    /// The product's names and version, and its web pages read from App.config.
    /// </summary>
    public static class ReleaseInfo
    {
        public const string CompanyName = "brileDex";
        public const string ProductName = "Video Downloader";
        /// <summary>
        /// Compared with the Version of the update server's UpdateList.xml.
        /// </summary>
        public const string Version = "1.0.0.0";

        public static string ProductPage { get { return ConfigurationManager.AppSettings["ProductPage"]; } }
        public static string SupportURL { get { return ConfigurationManager.AppSettings["SupportURL"]; } }
        public static string ProductHelp { get { return ConfigurationManager.AppSettings["ProductHelp"]; } }
        public static string ReleaseURL { get { return ConfigurationManager.AppSettings["ReleaseURL"]; } }
        /// <summary>
        /// The folder of UpdateList.xml on the update server, ending with '/'.
        /// </summary>
        public static string UpgradeURL { get { return ConfigurationManager.AppSettings["UpgradeURL"]; } }
    }
}
