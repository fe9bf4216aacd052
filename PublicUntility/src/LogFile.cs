/*
 * Exposes native logging from XSwfDec.dll: text copies of the C debug header's macros and severity
 * levels, plus Cdecl imports that create a log file and get or set its handle. The handle travels
 * as a plain int in both directions, so a value returned by GetLogFileHandle can be handed
 * straight to SetLogHandle.
 */
namespace PublicUntility
{
    public static class LogFile
    {
        /// <summary>
        /// The level ints rise with severity: DEBUG 0, INFO 1, WARN 2, ERROR 3. The string members
        /// hold only the macro text and cannot be called from C#.
        /// </summary>
        public class NativeConstants
        {
            public const string XDebug_h_ = "";
            /// EXPORT -> "(type) extern \"C\" type"
            public const string EXPORT = "\"(type) extern \"C\" type\"";
            /// ERROR_LEVEL -> 3
            public const int ERROR_LEVEL = 3;
            /// WARN_LEVEL -> 2
            public const int WARN_LEVEL = 2;
            /// INFO_LEVEL -> 1
            public const int INFO_LEVEL = 1;
            /// DEBUG_LEVEL -> 0
            public const int DEBUG_LEVEL = 0;
            /// DebugLog -> (...)
            public const string DebugLog = "(...)";
             //InfoLog() = WriteLog1(INFO_LEVEL, __VA_ARGS__);
             public const string InfoLog = "() WriteLog1(INFO_LEVEL, __VA_ARGS__);";
             //WarnLog() = WriteLog1(WARN_LEVEL, __VA_ARGS__);
             public const string WarnLog = "() WriteLog1(WARN_LEVEL, __VA_ARGS__);";
             //ErrorLog() = WriteLog1(ERROR_LEVEL, __VA_ARGS__);
             public const string ErrorLog = "() WriteLog1(ERROR_LEVEL, __VA_ARGS__);";
             //PrintError() = WriteLog1(ERROR_LEVEL, "%s:%s\n", str, strerror(errno));
             public const string PrintError = "\"(str) WriteLog1(ERROR_LEVEL, \"%s:%s\\n\", str, strerror(errno));\"";
        }

        /// <summary>
        /// Cdecl means the caller pops the arguments, which has to agree with how the DLL's exports
        /// were compiled.
        /// </summary>
        public class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("XSwfDec.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern void CreateLogFile();

            [System.Runtime.InteropServices.DllImport("XSwfDec.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
            public static extern int GetLogFileHandle();

            [System.Runtime.InteropServices.DllImport("XSwfDec.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
                public static extern void SetLogHandle(int h);
        }
    }
}
