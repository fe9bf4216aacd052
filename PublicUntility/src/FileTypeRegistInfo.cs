using ProjectInfoManager;

namespace PublicUntility
{
    /// <summary>
    /// 文件类型注册
    /// </summary>
    public class FileTypeRegistInfo
    {
        /// <summary>
        /// 文件的扩展名 建议以.开头
        /// </summary>
        public string FileExtentName;

        /// <summary>
        /// 文件类型的描述
        /// </summary>
        public string Description;

        /// <summary>
        /// 显示的图标
        /// </summary>
        public string IcoPath;

        /// <summary>
        /// 打开的程序路径 完整的路径 后面可以+{0} 表示 打开的文件，比如aa.exe bb.exe “{0}，单引号是为了防止路径有空格
        /// </summary>
        public string ExePath;

        /// <summary>
        /// Every field stays null until the caller sets it.
        /// </summary>
        public FileTypeRegistInfo()
        {
        }

        /// <param name="fileExtentName">文件的扩展名 建议以.开头</param>
        public FileTypeRegistInfo(string fileExtentName)
        {
            // The extension is stored as given; no leading dot is added or checked.
            this.FileExtentName = fileExtentName;
        }
    }
}
