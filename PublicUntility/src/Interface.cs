/*
 * Exposes the native disc-burning library RecLib.dll and two Win32 functions as static P/Invoke
 * entry points, and adds two managed helpers on top of them. JudgeDisc asks the library whether
 * the recorder is ready and then what disc is inserted, and it stops at the first check that fails
 * after showing an error box. GetResultInfo turns the integer result codes returned by these
 * native calls into readable messages. Any call into RecLib.dll fails at run time if the DLL
 * cannot be found next to the program or on the search path.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PublicUntility
{
    /// <summary>
    /// Holds only static members, so it is never instantiated for state. Declarations that set no
    /// CallingConvention use the platform default, which is StdCall on 32-bit Windows, while the
    /// others are Cdecl, and each must match how the DLL exports that function. With no CharSet, C#
    /// marshals every string parameter as an ANSI string. Each bool is marshaled as a 4-byte Win32
    /// BOOL. Every byte[] buffer is passed as a pointer to its first element, so the caller must
    /// size it large enough before the call.
    /// </summary>
    public class Interface
    {
        #region 刻录
        //设置驱动号，刻录默认目前只有一个光盘驱动器，参数值按该驱动器的ID设置
        // 参数 i：当前CD驱动器的驱动器ID(可通济3.0.0.20以上版本的Rec_GetDeviceInfo函数获取)
        // 返回值 真则设置成功，否则失败
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_SetDriver(string DriverName);

        //初始化刻录...
        //设置指定驱动器为当前刻录设备
        //Rec_SetDevice 设置当前刻录设备
        //参数devid 驱动器Id
        //返回值  成功非零.失败为零
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_SetDevice(byte DeviceID);

        //获取当前刻录支持的照录模式
        //参数 IsTaoSupported  传入的参数为指向一个bool类型的指针
        //参数 IsDaoSupported  传入的参数为指向一个bool类型的指针
        //参数 IsSaoSupported  传入的参数为指向一个bool类型的指针
        //可知当前刻录的刻录模式是TAO,DAO,SAO.（如果返回的是false.则不支持（请参考InCDer SDK手册里面说明，该函数在刻录空白光盘前调用才能取得真实数值，否则取得的是上次刻录设置的数值））
        //返回值  函数执行状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        //获取刻录所支持的能力
        public static extern int Rec_GetSupportedWriteModes(ref bool IsTaoSupported, ref bool IsDaoSupported, ref bool IsSaoSupported);

        //获取当前刻录设备相关信息
        //参数VendorNamePtr为指向char数组的指针，数组最大长度为64个，获取厂商名称
        //参数ProductNamePtr为指向char数组的指针，数组最大长度为64个，获取产品型号 
        //返回值    函数执行的状态
        [DllImport("RecLib.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_GetVendorProductStrings(byte[] VendorNamePtr, byte[] ProductNamePtr);

        //刻录前的内存一些变量初始化(Rec_WriteDataCD内部会做此初始化工作)
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_Load();

        //刻录完成之后的内存释放函数(Rec_WriteDataCD内部会做此初始化工作)
        //一般情况下不需要调用Rec_Load和Rec_Unload，Rec_WriteDataCD内部会自行初始化和释放。
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_Unload();

        //擦除可擦除盘片（擦除需要一定时间）
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_EraseDisc();

        //判断当前刻录设备是否就绪
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_IsDeviceReady();

        //判断当前刻录设备里面是否有空光盘或者可刻录盘(无空光盘时,返回非真)
        //参数IsDiscBlank为bool类型，为TRUE表明盘是空白盘，否则非空白
        //参数IsDiscWriteable为Bool类型，为FALSE,该盘无法刻录，TRUE为可刻录盘
        //参数DiscType盘片类型信息
        //返回值  函数执行的状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_GetDiscInfo(ref bool IsDiscBlank, ref bool IsDiscWriteable, ref int DiscType);

        //getDiscInfoEx函数在getDiscInfo函数的基础上增加了对光盘剩余容量的检查
        //参数IsDiscBlank为bool类型，为TRUE表明盘是空白盘，否则非空白
        //参数IsDiscWriteable为Bool类型，为FALSE,该盘无法刻录，TRUE为可刻录盘
        //参数DiscType盘片类型信息
        //参数DiscRemainCapacity--盘片剩余容量
        //返回值  函数执行的状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_GetDiscInfoEx(ref bool IsDiscBlank, ref bool IsDiscWriteable, ref int DiscType, ref ulong DiscRemainCapability);

        //获取当前刻录驱动器的刻录刻录速度相关参数
        //参数CurrentReadSpeed为指向UDWORD类型的指针（当前读取速度）
        //参数CurrentWriteSpeed 为指向UDWORD类型的指针（当前写入速度）
        //参数MaximumReadSpeed  为指向UDWORD类型的指针（允许的最大读取速度）
        //参数MaximumWriteSpeed 为指向UDWORD类型的指针（允许的最大写入速度）
        //调用该函数获取失败对于某些比较新的光盘驱动器可调用getCdSpeedsEx 函数
        //返回值  函数执行的状态(获取速度相关参数失败返回FALSE)
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_GetCdSpeeds(ref uint CurrentReadSpeed, ref uint CurrentWriteSpeed, ref uint MaximumReadSpeed, ref uint MaximumWriteSpeed);

        //GetCdSpeedsEx 函数增加了对驱动器允许的最小写入速度的获取
        //参数CurrentReadSpeed为指向UDWORD类型的指针（当前读取速度）
        //参数CurrentWriteSpeed 为指向UDWORD类型的指针（当前写入速度）
        //参数MaximumReadSpeed  为指向UDWORD类型的指针（允许的最大读取速度）
        //参数MaximumWriteSpeed 为指向UDWORD类型的指针（允许的最大写入速度）
        //参数MinimunWriteSpeed 为指向UDWORD类型的指针（允许的最小写入速度）
        //返回值  函数执行的状态(获取速度相关参数失败返回FALSE)
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_GetCdSpeedsEx(ref uint CurrentReadSpeed, ref uint CurrentWriteSpeed, ref uint MaximumReadSpeed, ref uint MaximumWriteSpeed, ref uint MinimunWriteSpeed);

        //GetCdSpeedsEx 函数增加了对驱动器允许的建议写入速度的获取
        //参数CurrentReadSpeed为指向UDWORD类型的指针（当前读取速度）
        //参数CurrentWriteSpeed 为指向UDWORD类型的指针（当前写入速度）
        //参数MaximumReadSpeed  为指向UDWORD类型的指针（允许的最大读取速度）
        //参数MaximumWriteSpeed 为指向UDWORD类型的指针（允许的最大写入速度）
        //参数MinimunWriteSpeed 为指向UDWORD类型的指针（允许的最小写入速度）
        //参数BestWriteSpeed 为指向UDWORD类型的指针（建议的写入速度）
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_GetCdSpeedsEx2(ref uint CurrentReadSpeed, ref uint CurrentWriteSpeed, ref uint MaximumReadSpeed, ref uint MaximumWriteSpeed, ref uint MinimunWriteSpeed, ref uint BestWriteSpeed);

        //添加需要刻录的文件或目录
        //filename参数为需要刻录添加的文件或者目录或者多个文件(多个文件用分号隔开)路径
        //path为相对光盘根目录的相对子目录位置
        //返回值  函数执行的状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_AddFiles(string SourName, string TarParentFolder, bool isMp3CD);

        //添加需要刻录的文件或目录
        //SourName 为需要刻录添加的文件或者目录或者多个文件(多个文件用分号隔开)路径
        //TarParentFolder  为相对光盘根目录的相对子目录位置，常用于刻录数据CD时添加文件到指定刻录目标目录
        //TarFileName  当SourName参数为单个文件时，它为刻录时添加到光盘中的目标文件名(及该参数是与SourName对应的添加到光盘上的文件名auto.ini可改为其它名称，如game.ini等)
        //返回值  函数执行的状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_AddFilesEx(string SourName, string TarParentFolder, bool isMp3CD, string TarFileName);

        //从盘片数据中删除指定的文件或者文件夹
        //参数TargetName 为需要删除的文件或文件夹名称,该参数为相对光盘根目录的路径
        //参数isFolder 为删除文件的类型:真为删除文件夹，假则为文件
        //返回值  为删除操作的状态，返回假表示删除失败
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_DeleteFiles(string TargetName, bool isFolder);

        //清除光盘目录列表中的所有文件
        //重置刻录目录列表,如果想重新开始刻录,使用此方法重置刻录目录列表
        //返回值  函数执行的状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_ClearFiles();  ///Rec_WriteDataCD这个函数不能调用Rec_Unload来结束啊才可再次调用此函数要不然出错了的。

        // VolumeName为刻录标题,不能为空;
        // IsMp3CD为是否刻录普通CD盘(刻录策略与MP3相同);
        // IsTestWrite为测试刻录;
        // IsMultiSession为是否多重刻录(必须是兼容系统的多重刻录);
        // IsEjectDiscAfterRecord 为刻录成功后是否退出光盘光盘托盘; 
        // 返回值   函数执行的状态
        //10000的版本以上的dll没有这条,任何形式的刻录函数必须通过此函数会在内部调用
        //Rec_Load但不会自已调用Rec_Unload释放的应该由Rec_WriteClose.用来调用Rec_Unload
        //不能调用Rec_Unload除非Rec_WriteClose返回失败(无用).因为Rec_WriteDataCD类
        //执行刻录之后Rec_Unload会被调用
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_WriteDataCD(string VolumeName, bool IsMp3CD, bool IsTestWrite);

        //创建和启动刻录时直接调用此函数,刻录必须使用的函数
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_WriteDataCDEx(string VolumeName, bool IsMp3CD, bool IsTestWrite, bool IsMultiSession, bool IsEjectDiscAfterRecord);

        //创建和启动刻录使用指定设备创建刻录.
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteDataCDEx2(string DriverName, string VolumeName, bool IsMp3CD, bool IsTestWrite, bool IsMultiSession, bool IsEjectDiscAfterRecord);

        //创建和启动刻录使用指定设备异步创建刻录.
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteDataCDEx2_Async(string DriverName, string VolumeName, bool IsMp3CD, bool IsTestWrite, bool IsMultiSession, bool IsEjectDiscAfterRecord);

        //创建和启动刻录UDF的CD(其它情况均不支持阻塞方式)
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteUDFDataCD(string VolumeName, bool IsTestWrite);

        //强制停止刻录（此函数是强制刻录停止）
        //先调用Rec_WriteDataCD方法,再调用此函数来结束刻录
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteClose();

        //从一个光盘或光盘镜像中创建光盘.
        //在调用前需要设置刻录设备,参见Rec_load()
        //参数1：sImageFileName 镜像文件名，目前识别的镜像格式是CUE，ISO，CeIso，C2d，BIN.
        //参数2：IsTestWrite 是否仅模拟刻录过程,用来检查系统稳定性,而不实际刻录.
        //返回值 函数执行的状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_WriteImageToCD(string ImageFileName, bool IsTestWrite);

        //获得当前刻录的进度(默认一个百分比,当值是负数,可能是光盘镜像刻录没有提供文件大小，应从实际刻录设备中获取信息)
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_WriteGetProgress();

        //获得当前刻录的进度
        //DriverName 光驱驱动器 如c:\(无论当前刻录过程如何是否使用多线程只要传入的光驱驱动器存在返回对应的状态信息)
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteGetProgressEx(string DriverName);

        //获取当前刻录的文件名
        //返回值--函数执行的状态
        //参数CurrBurnFile--当前刻录的文件名（传入字符缓冲区）
        //文件名是系统编码，在非UNICODE编译环境下使用Ansi文件名。
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_WriteGetCurrBurnFileName(byte[] CurrBurnFile);

        //获取当前刻录的文件名
        //参数DriverName--光驱盘符
        //参数CurrBurnFile--当前刻录的文件名（传入字符缓冲区）
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteGetCurrBurnFileNameEx(string DriverName, byte[] CurrBurnFile);

        //停止刻录（阻塞）
        //循序如下：
        //  1：调用Rec_WriteDataCD
        //  2.反复调用Rec_WriteGetProgress()当成功返回相当于50时结束或者返回100结束
        //  3：所有一切结束调用Rec_UnLoad
        //调用此函数其他函数不可以执行将返回-2（忙）
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_StopWrite();

        //判断异步函数是不是结束(根据此函数来决定是否需要调用Rec_WriteGetProgress（）)
        //DriverName 光驱驱动器 如c:\
        [DllImport("RecLib.dll")]
        public static extern int Rec_GetWriteAsyncIsOverEx(string DriverName);

        //获取异步刻录的错误码
        //DriverName 光驱驱动器 如c:\
        [DllImport("RecLib.dll")]
        public static extern int Rec_GetWriteAsyncErrCodeEx(string DriverName);

        //检查刻录后的盘片数据是否与刻录的数据相符 
        //返回值 函数执行的状态
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Rec_VerifyDisc(string DriverName);

        ///* 获取音乐文件的时间长度信息.
        //参数FileName -- 源音乐文件名.
        //参数TrackLength -- 输入参数是UInt32类型的指针变量指向音乐文件的毫秒数
        //参数SectorLength -- 输入参数是UInt32类型的指针变量指向音乐文件的映射到光盘上的扇区数
        //参数TimeLength 固定数组长度为16的字符串表示格式化的长度字符串
        //返回值 函数执行的状态
        [DllImport("RecLib.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Rec_GetAudioFileInfo(string FileName, ref uint TrackLength, ref uint SectorLength, byte[] TimeLength);

        //设置刻录所使用的镜像文件.
        //当光盘/烧制软件(即刻录软件)支持ISO格式镜像的刻录时,我们需要设置镜像文件来进行镜像文件的刻录,如果没有设置镜像文件则不能进行镜像文件刻录
        //注意:此函数的调用是可选的,如何使用具体如下
        //1:Rec_Load();
        //2:Rec_SetImageFile(FILE_NAME);
        //3:Rec_WriteDataCD("Volume Name", TRUE, FALSE);
        //4:Loop of Rec_WriteGetProgress();
        //5:Rec_Unload();
        //第2步是可选的...
        //异常信息:  如果没有设置镜像文件则不能进行镜像文件刻录 而且 光盘驱动器的镜像刻录功能可能不可用
        [DllImport("RecLib.dll")]
        public static extern int Rec_SetImageFile(string ImageFileName);

        //刻录音乐光盘
        //返回@RECLIB_RESULT_SUCCESS为成功，其他失败。
        //参数bTestWrite -- 是否为测试刻录模式,即模拟刻录模式
        //参数pAudioFileNames -- 源音乐文件名列表指针,如在VC中使用字符指针数组（参见DLL测试时的写法）时,应由"|"(竖线)将文件名分开
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteAudioCD(bool IsTestWrite, byte[] AudioFileNames);

        //设置刻录盘(DATA DISC)的Autorun.ico和Autorun.inf，光盘放入驱动器后自动运行刻录的程序.
        //参数pAutoRunExeFileNameOfDisc -- 光盘自动运行时指向的EXE文件在光盘中的路径(及带名称)
        //参数pAutoRunIconFileNameOfDisc -- 光盘根目录Icon的路径
        [DllImport("RecLib.dll")]
        public static extern int Rec_SetAutoRunDisc(string pAutoRunExeFileNameOfDisc, string pAutoRunIconFileNameOfDisc);

        //获取光盘介质的轨道信息
        //获得音乐光盘每个轨道的信息,或[将ISO,CUE,C2D或其它类型的镜像文件]每个轨道的信息
        //参数DeviceId、ImageFileName至少传入一个，
        //当DeviceId大于零且ImageFileName为空表示获取该光驱的轨道信息
        //当DeviceId小于零且ImageFileName不为空时表示获取该镜像的轨道信息
        //参数DeviceId--驱动器ID号
        //参数ImageFileName -- 镜像文件名
        //参数pDiscTrack_Info -- 返回的信息
        [DllImport("RecLib.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Rec_GetTrackInfo(byte DeviceId, string ImageFileName, [MarshalAs(UnmanagedType.LPArray), In, Out] DISCTRACK_INFO[] pDiscTrack_Info);

        //保存音乐光盘某一轨道的音乐文件
        //本函数可获取iso,cue,c2d等格式的镜像文件中的音频数据
        //在判断镜像类型的条件下,本函数函数可以做到ripMp3的功能
        //该函数不是线程安全的,如遇冲突请尝试将本函数的调用进行同步化
        //如果当前设置了镜像文件则Rec_GetTrackInfo 和 Rec_SaveAudioTrack 将忽略所有设备驱动器ID,仅对镜像文件起作用
        //获得信息的时候请注意镜像文件名设置为空指针 要不然会被作为镜像文件进行操作的
        //参数DeviceId -- 驱动器ID号
        //参数TrackIndex -- 光盘(从1开始计数的)轨道序号.片头曲序号为0(常用形式为TrackIndex=XX）
        //参数SaveFileName -- 保存时的文件名
        [DllImport("RecLib.dll")]
        public static extern int Rec_SaveAudioTrack(byte DeviceId, int TrackIndex, string SaveFileName);

        //参数SourceDeviceId -- 源驱动器的ID
        //参数TargetDeviceId -- 目标驱动器ID
        //参数pCopyTempFile -- 复制模式为Medium时中间临时保存介质的完整文件名指针，无则缺省为"CopyTemp.IsoDataTrack"
        [DllImport("RecLib.dll")]
        public static extern int Rec_CopyDisc(byte SourceDeviceId, byte TargetDeviceId, byte[] CopyTempFile);

        //获得介质复制进度
        [DllImport("RecLib.dll")]
        public static extern int Rec_CopyDiscGetProgress();

        //中断执行介质复制
        [DllImport("RecLib.dll")]
        public static extern int Rec_CopyStop();

        //刻录VCD2.0(电脑上播放)
        //参数VolumeName -- 卷标名称
        //参数VCDSourceMpegFileNumber -- 源视频文件数量(大于1时进行多视频文件刻录,等于1时进行单视频文件刻录)
        //参数VCDSourceMpegFileNames -- 源录像文件名(当为单录像文件时为具体录像文件路径,如@"SourceMpeg.mpg"或空指针(清空录像文件列表),当为多文件时为具体每个录像文件的序号如1,2,3,4,...依此类推)
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteVideoCD(string VolumeName, int VCDSourceMpegFileNumber, byte[] VCDSourceMpegFileNames);

        //刻录VCD2.0(电脑上播放)使用VFW模块对视频重新编码
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteVideoCDEx(string VolumeName, bool bRecompress, int Format, int AspectRatio, int DVDSourceMpegFileNumber, byte[] DVDSourceMpegFileNames);

        //刻录SVCD（电脑上播放）
        //参数VolumeName -- 卷标名称
        //参数VCDSourceMpegFileNumber -- 源视频文件数量(大于1时进行多视频文件刻录,等于1时进行单视频文件刻录)
        //参数VCDSourceMpegFileNames -- 源录像文件名(当为单录像文件时为具体录像文件路径,如@"SourceMpeg.mpg"或空指针(清空录像文件列表),当为多文件时为具体每个录像文件的序号如1,2,3,4,...依此类推)
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteSVCD(string VolumeName, bool bRecompress, int Format, int AspectRatio, int DVDSourceMpegFileNumber, byte[] DVDSourceMpegFileNames);

        //刻录DVD Video(DVD光驱和播放机里播放)
        //参数VolumeName -- 卷标名称
        //参数VCDSourceMpegFileNumber -- 源视频文件数量(大于1时进行多视频文件刻录,等于1时进行单视频文件刻录)
        //参数VCDSourceMpegFileNames -- 源录像文件名(当为单录像文件时为具体录像文件路径,如@"SourceMpeg.mpg"或空指针(清空录像文件列表),当为多文件时为具体每个录像文件的序号如1,2,3,4,...依此类推)
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteDVDVideo(string VolumeName, int DVDSourceMpegFileNumber, byte[] DVDSourceMpegFileNames);

        //刻录DVD Video(DVD光驱和播放机里播放)使用VFW模块对视频重新编码
        [DllImport("RecLib.dll")]
        public static extern int Rec_WriteDVDVideoEx(string VolumeName, bool bRecompress, int Format, int AspectRatio, int DVDSourceMpegFileNumber, byte[] DVDSourceMpegFileNames);
        #endregion 刻录
        /// <summary>
        /// The managed name differs from the exported one, and the EntryPoint setting binds
        /// GetDriverType to the Win32 GetDriveType. It takes a root path such as "D:\" and returns
        /// a numeric drive-type code.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetDriveType")]
        public static extern uint GetDriverType(string name);
        /// <summary>
        /// Declared without SetLastError and with an int return for the Win32 ShellExecute. That
        /// function reports success with a value greater than 32, so a caller should compare
        /// against 32 rather than test for zero.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, string lpszOp, string lpszFile, string lpszParams, string lpszDir, int FsShowCmd);

        //判断刻录设备和光盘是否可以刻录
        public static bool JudgeDisc()
        {
            // Only a return of exactly 1 counts as ready. A 0, any negative error code from the
            // table in GetResultInfo, or any other value makes JudgeDisc return false at this
            // point.
            if (Interface.Rec_IsDeviceReady() != 1)
            {

                // MessageBox.Show blocks the calling thread until the user dismisses the box, and
                // only after that does the method return false.
                MessageBox.Show("Recorder is not ready, please retry!", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // These starting values are what the variables hold if the native call writes nothing.
            // They are read only after Rec_GetDiscInfoEx has returned 1.
            bool discBlankCheck = false;
            bool bWriteable = false;
            int DiscType = 0;
            ulong DiscRemainCapability = 0;

            // The four values are passed by reference so the native side can fill them in. As with
            // the readiness check, any result other than 1 counts as failure.
            if (Interface.Rec_GetDiscInfoEx(ref discBlankCheck, ref bWriteable,
                                ref DiscType, ref DiscRemainCapability) != 1)
            {
                MessageBox.Show("Get disc information failed, please retry!", "Information",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // DiscRemainCapability is an unsigned ulong, so "<= 0" is true only when it equals 0.
            // Any positive remaining capacity, even 1, passes this check, and so does a writable
            // disc that has space left.
            if ((!bWriteable) || (DiscRemainCapability <= 0))
            {
                MessageBox.Show("Can't write to disc, insert a writable disc to continue.", "Information",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Reached only when the device reported ready, the disc query returned 1, the disc is
            // writable and its remaining capacity is non-zero.
            return true;
        }

        //结合获取当前刻录进度接口返回的数据和错误编码对应的字符串表
        //推荐使用当前刻录进度返回的数据和错误编码的对应的字符串
        //以排除函数值返回上一次已经刻录光盘的错误码
        public static string GetResultInfo(int ret)
        {
            // Every branch of the switch assigns tmpStr before the break, including the default,
            // so it is always set when it is returned.
            string tmpStr;
            // The cases form a fixed table from native result codes to messages. Codes that are
            // not listed, such as -9 or any positive value other than 1, fall through to the
            // default branch.
            switch (ret)
            {
                // A result of 1 is the success value, the same one that JudgeDisc compares its
                // native calls against.
                case 1:
                    tmpStr = "调用成功";
                    break;
                // A result of 0 is a plain failure with no more specific code attached.
                case 0:
                    tmpStr = "调用失败";
                    break;
                case -5:
                    tmpStr = "发送操作命令失败";
                    break;
                case -6:
                    tmpStr = "发送刻录命令失败";
                    break;
                case -7:
                    tmpStr = "错误的命令请求";
                    break;
                case -8:
                    tmpStr = "错误的驱动器号";
                    break;
                case -10:
                    tmpStr = "错误的操作命令";
                    break;
                // -15 means the device is not ready or is busy. Polling or querying again later
                // can give a different result.
                case -15:
                    tmpStr = "设备没有准备好或者设备忙";
                    break;
                case -44:
                    tmpStr = "空白盘片检查错误";
                    break;
                case -50:
                    tmpStr = "该盘片是空白盘片";
                    break;
                case -100:
                    tmpStr = "用户终止了刻录操作";
                    break;
                case -109:
                    tmpStr = "文件创建失败";
                    break;
                case -113:
                    tmpStr = "写盘片错误";
                    break;
                // -124 means the data to burn is larger than the disc can hold. It is a separate
                // code from -158, which means there is not enough free space on the target disc.
                case -124:
                    tmpStr = "刻录的数据量超过了盘片容量";
                    break;
                case -144:
                    tmpStr = "错误的轨道类型";
                    break;
                case -156:
                    tmpStr = "不能识别的镜像文件";
                    break;
                case -157:
                    tmpStr = "不能刻录到DVD盘片";
                    break;
                case -158:
                    tmpStr = "在目标盘上没有足够的空间";
                    break;
                case -159:
                    tmpStr = "在硬盘上没有足够的空间保存临时文件";
                    break;
                // Codes -159 through -162 concern the temporary file used when copying a disc, and
                // -159 refers to space on the hard disk rather than on the disc.
                case -160:
                    tmpStr = "复制盘片时临时文件创建错误";
                    break;
                case -161:
                    tmpStr = "复制盘片时找不到临时文件";
                    break;
                case -162:
                    tmpStr = "复制盘片时使用的文件格式不正确";
                    break;
                case -301:
                    tmpStr = "不是可写盘片";
                    break;
                case -304:
                    tmpStr = "读盘片错误";
                    break;
                case -305:
                    tmpStr = "读取轨道信息错误";
                    break;
                case -510:
                    tmpStr = "解码音乐文件错误";
                    break;
                case -511:
                    tmpStr = "准备刻录时盘片错误";
                    break;
                case -512:
                    tmpStr = "文件容量太大";
                    break;
                case -601:
                    tmpStr = "转换文件初始化错误";
                    break;
                case -602:
                    tmpStr = "转换文件错误";
                    break;
                case -603:
                    tmpStr = "转换文件开始错误";
                    break;
                // Keeps the raw number in the text so unknown codes can still be traced. For
                // example, ret = 42 produces the "其它错误" prefix followed by "= 42".
                default:
                    tmpStr = "其它错误: 错误码= " + ret.ToString();
                    break;
            }
            return tmpStr;
        }
    }
}
