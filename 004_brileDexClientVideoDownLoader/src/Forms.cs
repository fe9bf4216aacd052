using brileDex.Client.VideoDownLoader;

namespace PublicUntility.Common
{
    /// <summary>
    /// 公共窗体: the "please hold on" dialog that MainForm shows while it loads and saves.
    /// </summary>
    public static class Forms
    {
        public static FrmProcess Process;
        public static bool isFinish = false;
    }
}
