/*
 * Gathers the constants and native entry points that a video player and a URL parser need, with no
 * logic or instance state of its own. Message ids sit in the Windows user range, decoder status
 * codes are small signed ints, and a filter table lists the supported media patterns. Calls into
 * ttsParseURL.dll pass Unicode strings under StdCall and receive native pointers through ref
 * IntPtr. The User32 imports cover mouse capture, messaging, showing windows and finding windows.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace PublicUntility
{
    /// <summary>
    /// Only nested classes live here, so nothing needs an instance; members are reached as
    /// ffPlayer.NativeConstants or ffPlayer.NativeMethods.
    /// </summary>
    public class ffPlayer
    {
        

        /// <summary>
        /// WM_USER is 0x0400 = 1024, so CM_IMAGE_CALLBACK and CM_FFDECODER_PLAY_END both come out
        /// as 1025 and CM_FFDECODER_STOP as 1026. C# lets WM_USER be used before its declaration
        /// because const values resolve regardless of order. Decoder status is 1 for running, 0 for
        /// stopped and -1 for error.
        /// </summary>
        public class NativeConstants
        {
            /// CM_IMAGE_CALLBACK -> (WM_USER+1)
            public const int CM_IMAGE_CALLBACK = (WM_USER + 1);
            /// AV_TIME_BASE -> 1000000
            public const int AV_TIME_BASE = 1000000;
            /// CM_FFDECODER_STOP -> (WM_USER+2)
            public const int CM_FFDECODER_STOP = (WM_USER + 2);
            /// MaxViewValue -> 200
            public const int MaxViewValue = 200;
            /// MinViewValue -> -200
            public const int MinViewValue = -200;
            /// CM_FFDECODER_PLAY_END -> (WM_USER+1)
            public const int CM_FFDECODER_PLAY_END = (WM_USER + 1);
            /// WM_USER -> 0x0400
            public const int WM_USER = 1024;
            /// DECODER_STATUS_RUNING -> 1
            public const int DECODER_STATUS_RUNING = 1;
            /// DECODER_STATUS_STOP -> 0
            public const int DECODER_STATUS_STOP = 0;
            /// DECODER_STATUS_ERROR -> -1
            public const int DECODER_STATUS_ERROR = -1;
            /// FF_MPEG_DVD_NTSC_4x3 -> 1
            public const int FF_MPEG_DVD_NTSC_4x3 = 1;
            /// FF_MPEG_DVD_NTSC_16x9 -> 2
            public const int FF_MPEG_DVD_NTSC_16x9 = 2;
            /// FF_MPEG_DVD_PAL_4x3 -> 3
            public const int FF_MPEG_DVD_PAL_4x3 = 3;
            /// FF_MPEG_DVD_PAL_16x9 -> 4
            public const int FF_MPEG_DVD_PAL_16x9 = 4;

            /// <summary>
            /// The strings come in pairs: an even index holds a display label and the next odd
            /// index holds its wildcard pattern. The first pair's pattern string lists every
            /// extension separated by semicolons, and some extensions, such as *.wmv and *.bmp,
            /// appear in more than one pair.
            /// </summary>
            public static string[] OpenFiles ={ "All Support Files",
            "All Support Files;*.wmv;*.mpeg;*.mpg;*.3gp;*.mp4;*.rm;*.rmvb;*.jpg;*.png;*.gif;*.bmp;*.avi;*.asf;*.asx;*.mov;*.flv;*.mkv;*.ts;*.webm;*.m4v",
            "Video Files(*.wmv)","*.wmv",
            "Video Files(*.mpeg)","*.mpeg",
            "Video Files(*.mp4)","*.mp4",
            "Movie files (*.mpg)", "*.mpg",
            "Movie files (*.3gp)", "*.3gp",
            "Movie files (*.rm)", "*.rm",
            "Movie files (*.rmvb)", "*.rmvb",
            "Picture Files(*.jpg)","*.jpg",
            "Picture Files(*.png)","*.png",
            "Picture Files(*.gif)","*.gif",
            "Picture Files(*.bmp)","*.bmp",
            "Movie files (*.avi)", "*.avi",
            "Movie files (*.wmv)", "*.wmv",
            "Movie files (*.asf)", "*.asf",
            "Movie files (*.asx)", "*.asx",
            "Movie files (*.mov)", "*.mov",
            "Movie files (*.flv)", "*.flv",
            "Movie files (*.bmp)", "*.bmp",
            "Movie files (*.mkv)", "*.mkv",
            "Movie files (*.ts)", "*.ts",
            "Movie files (*.webm)", "*.webm",
            "Movie files (*.m4v)", "*.m4v" };
        }

        public class NativeMethods
        {
            [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall) ]
            public static extern void SetWorkPath(string path);
             [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern void DelWorkPath();

            /// <summary>
            /// The native side writes its result pointer into structVideoInfo, so the caller passes
            /// an IntPtr variable by ref and reads it back after the int return.
            /// </summary>
            [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern int StartParse(string htmlUrl, string htmlContent, ref IntPtr structVideoInfo);

            [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern int ParseImageURL(string htmlUrl, string htmlContent, ref IntPtr imageUrl);

            [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern int GetJumpAddress(string htmlUrl, string htmlContent, ref IntPtr JumpUrl);

            [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern int GetWebSiteID(string htmlUrl);

            /// <summary>
            /// Takes the pointer by ref, the same form that StartParse fills, so the native side
            /// can also update the caller's variable.
            /// </summary>
            [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern void DeleteVideoQuality(ref IntPtr structVideoInfo);

            [DllImport("ttsParseURL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
            public static extern void FreeMemory(ref IntPtr p);

            [DllImportAttribute("User32.DLL")]
            public static extern bool ReleaseCapture();

            /// <summary>
            /// The two SendMessage overloads differ in the type of lParam: passing an Int32 selects
            /// this one with a bool result, and passing an IntPtr selects the next one with an int
            /// result.
            /// </summary>
            [DllImportAttribute("User32.DLL")]
            public static extern bool SendMessage(IntPtr hwnd, Int32 wMsg, Int32 wParam, Int32 lParam);

            [DllImport("User32.DLL")]
            public extern static int SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

            /// <summary>
            /// SetLastError lets Marshal.GetLastWin32Error report why a false result came back.
            /// </summary>
            [DllImport("User32.dll", SetLastError = true)]
            public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

              /// <summary>
              /// No CharSet is set, so the marshaller uses the default ANSI strings and binds to
              /// the A-suffixed export.
              /// </summary>
              [DllImport("User32.dll", SetLastError = true)]
              public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        }



       
    }
}
