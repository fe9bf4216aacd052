/*
 * Describes one disc track: an audio-track flag plus start and end sector numbers.
 */
using System;
using System.Windows.Forms;

namespace PublicUntility
{
    public struct DISCTRACK_INFO
    {
        public bool bAudioTrack; //轨道格式
        public UInt32 ulongStartSector; //起始扇区
        public UInt32 ulongEndSector; //结束扇区
    }
}
