/*
 * Holds one video entry's dimensions, download URL, extension, length, size, title and image URL.
 */
using System;
using System.Runtime.InteropServices;


namespace PublicUntility
{
    /// <summary>
    /// Sequential layout, Pack=1 and Unicode strings fix field order and string format when
    /// marshalled to native code.
    /// </summary>
    [StructLayout(  LayoutKind.Sequential,Pack=1,CharSet = CharSet.Unicode)]
    public struct VideoQuality
    {
        public Int32 DimensionWidth; //视频尺寸
        public Int32 DimensionHeight; //视频尺寸
        public String DownloadUrl; //文件地址;
        public String Extention;//文件类型
        public Int64 Length; //时长
        public Int64 VideoSize; //文件大小
        public String VideoTitle; //标题

        public IntPtr Next;

        public String ImageURL;
    }
}
