using brileDex.Client.VideoDownLoader;

namespace PublicUntility.Common
{
    /// <summary>
    /// Holds the "please hold on" dialog that MainForm shows while it loads and saves.
    /// </summary>
    public static class Forms
    {
        public static FrmProcess Process;
        public static bool isFinish = false;
    }
}
