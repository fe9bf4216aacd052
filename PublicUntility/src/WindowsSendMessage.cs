/*
 * Passes byte payloads between windows with WM_COPYDATA. SendCopyData places the bytes and a
 * COPYDATASTRUCT in unmanaged memory, sends the message synchronously and frees both buffers once
 * SendMessage returns. ReceivCopyData, given the Message a window procedure received, copies the
 * payload out and sets the reply to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PublicUntility
{
    public class WindowsSendMessage
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct TAGWINDOWSMESSAGE
        {
            /// <summary>
            /// Each string is stored inline as 1024 Ansi characters, so the struct can become a
            /// fixed-size byte payload for SendCopyData through UtilityHelper.StructToBytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string FormName;
            public IntPtr FormHandle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string ControlType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string ControlName;
        }


        public const int WM_COPYDATA = 0x4A;
        public const int WM_SIZE = 0x5;
        public const int WM_SHOWWINDOW = 0x18;
        public const int WM_USER = 0x0400 + 0x208;

        [DllImport("User32.DLL", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int SendMessage(
            IntPtr hWnd,       // handle to destination window 
            int msg,            // message 
            IntPtr wParam,      // first message parameter 
            IntPtr lParam        // second message parameter 
            );

        [DllImport("User32.DLL", CharSet = CharSet.Ansi)]
        public static extern IntPtr FindWindow(
           string lpClassName,
           string lpWindowName
            );

        //发送字节
        public static int SendCopyData(IntPtr hWnd, int dwData, byte[] lpdata)
        {
            COPYDATASTRUCT data = new COPYDATASTRUCT();
            data.dwData = (IntPtr)dwData;
            data.cbData = lpdata.Length;
            data.lpData = Marshal.AllocHGlobal(lpdata.Length);
            Marshal.Copy(lpdata, 0, data.lpData, lpdata.Length);
            IntPtr copydataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(data));
            Marshal.StructureToPtr(data, copydataPtr, true);
            int result = 0;
            try
            {
                // SendMessage waits until the target window has handled the message, which is why
                // both buffers can be freed right after it. result is the value the receiver put
                // in m.Result, which is 0 when the receiver used ReceivCopyData.
                result = SendMessage(hWnd, WindowsSendMessage.WM_COPYDATA, IntPtr.Zero, copydataPtr);
            }
            finally
            {
                Marshal.FreeHGlobal(data.lpData);
                Marshal.DestroyStructure(copydataPtr, typeof(COPYDATASTRUCT));
                Marshal.FreeHGlobal(copydataPtr);
            }
            return result;
        }

        //接受字节
        public static void ReceivCopyData(ref Message m, out int dwData, out byte[] lpdata)
        {
            // lpData points into memory that is valid only while the message is being handled, so
            // the bytes are copied before returning. A cbData of 0 gives an empty array.
            COPYDATASTRUCT mystr = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));//取得dwData数据
            dwData = mystr.dwData.ToInt32();

            lpdata = new byte[mystr.cbData];//复制数据内容
            Marshal.Copy(mystr.lpData, lpdata, 0, mystr.cbData);
            m.Result = IntPtr.Zero;
        }
    }
}
