/*
 * Describes native record layouts and the marshalling helpers that read them. A tagProfile carries
 * a pointer to configItemsNum tagConfigItem records, a tagConfigItem carries a pointer to
 * listItemNum ListItem records, and GroupProfile pairs a profile pointer with profileNum.
 * MarshalPtrToStructArray turns such a pointer and count into a managed list. StructToBytes and
 * BytesToStuct convert a struct to and from its unmanaged byte image through a temporary HGlobal
 * buffer, so a struct can travel as a plain byte payload.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PublicUntility
{
   public static class UtilityHelper
    {
        #region dllImport
        //此文件用于调取dll库的文件
        public const string praseXmlH = "";

        #region for praseXML
        public const int TTS_INI = 1;
        public const int TTS_CHAR = 2;
        public const int TTS_DOUBLE = 3;
        public const int TTS_LIST = 20;
        public const int TTS_INPUT = 21;
        public const int TTS_CHECKBOX = 22;
        /// <summary>
        /// Fixes the length of every per-language pointer array below (label, desc, langName,
        /// displayName, groupName, m_strName). Each is an inline array of LANGCOUNT pointer-sized
        /// entries, so ten addresses and 80 bytes in a 64-bit process. Changing it changes every
        /// struct size, which must still match the native layout.
        /// </summary>
        public const int LANGCOUNT = 10;
        public const int LISTCOUNT = 20;
        /// <summary>
        /// The inline string widths derive from this. OUTLEN / 2 gives 512-character fields such as
        /// names and values, and OUTLEN / 8 gives 128-character fields such as group, format and
        /// extName.
        /// </summary>
        public const int OUTLEN = 1024;

        public const int TYPE_VIDEO = 0;
        public const int TYPE_AUDIO = 1;
        public const int TYPE_VIDEO_ONLY = 2;

        public const int MAX_BTN_VIDEO = 12;

        /// <summary>
        /// This is the one struct here that declares CharSet.Unicode, but it has no string fields,
        /// so the setting leaves its layout unchanged. profile can be read with
        /// MarshalPtrToStructArray&lt;tagProfile&gt;(profile, profileNum).
        /// </summary>
        [StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode)]
        public struct GroupProfile
        {
            public IntPtr profile;//point to array of profile
            public int profileNum;
        }

        public struct ListItem
        {
             /// <summary>
             /// Only the addresses are copied into the struct; the texts they point to stay in
             /// native memory and are read from there per language index.
             /// </summary>
             [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.SysUInt, SizeConst = LANGCOUNT)]
            public IntPtr[] m_strName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OUTLEN / 2)]
            public string m_strValue;
            public IntPtr configItem;
        }

        /// <summary>
        /// With no StructLayout attribute the struct still marshals sequentially with the default
        /// Ansi character set, so its ByValTStr fields take one byte per character inline.
        /// </summary>
        public struct tagConfigItem
        {
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=OUTLEN / 2)]
            public string name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OUTLEN /  8)]
            public string group;
            public int readyOnly;
            public int displayType;
            public int valueType;

           [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.SysUInt, SizeConst = LANGCOUNT)]
            public IntPtr[] label;

           [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.SysUInt, SizeConst = LANGCOUNT)]
            public IntPtr[] desc;
            public IntPtr listItems;//point to ListItem
            public int listItemNum;
            public int defaultListIndex;

           [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OUTLEN / 2)]
            public string defaultValue;
            public IntPtr profile;
        }

        public struct tagProfile
        {
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=OUTLEN / 2)]
            public string fileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OUTLEN / 2)]
            public string name;
            public int langCount;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.SysUInt, SizeConst = LANGCOUNT)]
            public IntPtr[] langName;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.SysUInt, SizeConst = LANGCOUNT)]
            public IntPtr[] displayName;

            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.SysUInt, SizeConst = LANGCOUNT)]
            public IntPtr[] desc;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OUTLEN / 8)]
            public string format;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = OUTLEN / 8)]
            public string extName;
            public int isSysProfile;

            public int type;
            public int device;
            public int groupId;
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.SysUInt, SizeConst = LANGCOUNT)]
            public IntPtr[] groupName;

            public IntPtr configItems;//point to tagConfigItem
            public int configItemsNum;
        }
        #endregion
        #endregion


        /// <summary>
        /// Reads count consecutive structs of type T starting at p; the address arithmetic is 64-bit,
        /// so it holds for any pointer of a 64-bit process.
        /// </summary>
        public static List<T> MarshalPtrToStructArray<T>(IntPtr p, int count)
        {
            // Each step reads one T at p and moves p forward by Marshal.SizeOf(T), the unmanaged
            // size. For a 40-byte T and count 3 the reads are at p, p+40 and p+80. A count of zero
            // or below returns an empty list, and the native memory stays owned by the caller.
            List<T> list = new List<T>();
            for (int i = 0; i < count; i++)
            {
                T item = (T)Marshal.PtrToStructure(p, typeof(T));
                list.Add(item);
                p = new IntPtr(p.ToInt64() + Marshal.SizeOf(typeof(T)));
            }
            return list;
        }

        //struct to byte[]

        public static byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //byte数组长度大小==结构体大小
            byte[] bytes = new byte[size];
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将结构体拷到分配好的内存空间
            Marshal.StructureToPtr(structObj, structPtr, false);
            //从内存空间拷到byte数组
            Marshal.Copy(structPtr, bytes, 0, size);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回byte数组
            return bytes;
        }


        /// <summary>
        /// Inverse of StructToBytes. Only the first Marshal.SizeOf(type) bytes are used and extra
        /// bytes are ignored; an array shorter than that size returns null instead of a struct.
        /// </summary>
        public static object BytesToStuct(byte[] bytes, Type type)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(type);
            //byte数组长度小于结构体的大小
            if (size > bytes.Length)
            {
                //返回空
                return null;
            }
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将byte数组拷到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            object obj = Marshal.PtrToStructure(structPtr, type);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }


    }
}
