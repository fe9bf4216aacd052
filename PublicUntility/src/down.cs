/*
 * Downloads one URL into a file with resume support, under a global cap on running downloads kept
 * in ParamLists. BeginDownLoad either marks the task Waiting or takes a slot, fills the per-thread
 * arrays through Group, and starts ParamLists.threadCount background threads on receive. receive
 * takes the file's current length as the resume point, requests the rest with an HTTP Range
 * through getStream and GetResponse, writes blocks of up to 128 bytes, and ends by setting
 * DownLoadState, which raises DownLoadStateChange. The static GetResponse overloads try each
 * user-agent string in turn and keep cookies through CookiesManage; getVideoSize and
 * getVideoFileName use the plain overload to probe a URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace PublicUntility
{
    public class Down
    {
        /// <summary>
        /// Progress in bytes. BeginDownLoad sets it to 0, receive adds the bytes already on disk
        /// and each block read, and receive subtracts the disk bytes again when the server resends
        /// the whole file.
        /// </summary>
        private long sumReadByte = 0;
        public long SumByte { get { return sumReadByte; } set 
        {
               sumReadByte = value;
        } 
        }

        #region source
        private event EventHandler downComplete;

        /// <summary>
        /// 触发ondownComplete事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void ondownComplete(EventArgs e)
        {
            //检查是否有人对此事件进行过注册，是否不为null  
            if (downComplete != null)   
            {
                //对此事件进行引发。this:传递事件源;e:传递参数  
                downComplete(this, e);  
            }
        }
        /// <summary> 
        /// 下载状态改变事件 
        /// </summary> 
        public event EventHandler DownLoadStateChange;

        /// <summary> 
        /// 保护的触发DownLoadStateChange事件的方法 
        /// </summary> 
        protected virtual void OnDownLoadStateChange(EventArgs e)
        {
            //检查是否有人对此事件进行过注册 
            if (DownLoadStateChange != null)
                //对此事件进行引发,this代表此事件的发布源 
                DownLoadStateChange(this, e);
        }


        private ParamLists.DownloadStatus downLoadState;
        /// <summary> 
        /// 下载状态 
        /// </summary> 
        public ParamLists.DownloadStatus DownLoadState
        {
            get { return downLoadState; }
            set
            {
                // Every assignment raises DownLoadStateChange, even when the value does not
                // change, with null event args and on the thread that assigned it. From receive
                // that is a download thread, so form handlers have to marshal to the UI thread
                // themselves.
                downLoadState = value;
                //触发DownLoadStateChange事件 
                OnDownLoadStateChange(null);
            }
        }

        /// <summary>
        /// Holds the threads BeginDownLoad started, one for each of ParamLists.threadCount.
        /// </summary>
        private Thread[] itemThread = null;
        public Thread[] ItemThread { get { return itemThread; } set { itemThread = value; } }

        private string downLoadUrl;
        private string SavePath = null;

        /// <summary>
        /// Expected total length in bytes. receive ends in Failed when it is zero or below, and
        /// treats the download as complete once the file reaches it through fileSize[0].
        /// </summary>
        private long videoSize;
        public long DownVideoSize { get { return videoSize; } set { videoSize = value; } }
        #endregion

        private int threadNum = 0;                 //线程序号  
        private string[] fileName;                 //文件片段列表  
        private long[] startPos;                 //断点列表  
        /// <summary>
        /// Group sets each entry to DownVideoSize, and receive tests completion against these
        /// values.
        /// </summary>
        private long[] fileSize;                 //fileSize：线程要下载的文件长度  

        /// <summary>
        /// Setting Abort to true stops the read loop after its current 128-byte block; receive
        /// resets it to false when it exits.
        /// </summary>
        private bool _abort;
        public bool Abort { get { return _abort; } set { _abort = value; } }

        FileStream fs;
        /// <summary>
        /// One per thread, so getVideoSize and getVideoFileName abort only the request their own
        /// thread made, never another row's parse or download.
        /// </summary>
        [ThreadStatic]
        static HttpWebRequest request = null;

        private object obj_lock = new object();
        /// <summary>
        /// Guards ParamLists.DownloadCount, which the UI thread raises and each download thread lowers.
        /// </summary>
        private static readonly object countLock = new object();
        /// <summary>
        /// Set by getStream: true when the server answered the Range request with the whole file.
        /// </summary>
        private bool wholeFileSent;
        private bool  complete = true;
        public Down()
        {
            
        }
        
        /// <summary> 
        /// 开始下载，下载线程已满时该任务等待 
        /// </summary> 
        /// <param name="savePath"></param> 
        /// <param name="downUrl"></param> 
        /// <param name="size"></param> 
        public void BeginDownLoad(string savePath,string downUrl,long size)
        {
            // Downloading is set first, so when all slots are taken, listeners see two events:
            // Downloading, then Waiting. The Waiting path returns without taking a slot or
            // starting threads, so the task starts only on a later call.
            DownLoadState = ParamLists.DownloadStatus.Downloading;
            if (ParamLists.DownloadCount >= ParamLists.MaxDownCount)
            {
                DownLoadState = ParamLists.DownloadStatus.Waiting;
                return;
            }
            // Counted here, before the thread starts, so that the next call already sees this
            // download; receive's finally gives the slot back.
            lock (countLock) ParamLists.DownloadCount++;
            SumByte = 0;
             downLoadUrl =downUrl;
             SavePath = savePath;
             DownVideoSize = size;
           
             // Group copies SavePath and DownVideoSize into the per-thread arrays, so it has to
             // run after they are assigned above and before any thread starts.
             this.Group();
            this.itemThread = new Thread[ParamLists.threadCount];
            for (int i = 0; i < ParamLists.threadCount; i++)
            {
                threadNum = i;
                this.itemThread[i] = new Thread(new ParameterizedThreadStart(receive));
                // Background threads do not keep the process alive after the last foreground
                // thread exits.
                this.itemThread[i].IsBackground = true;
                this.itemThread[i].ApartmentState = System.Threading.ApartmentState.STA;
                // threadNum is boxed as the start argument, so each thread receives its own index
                // even though the field changes on the next pass.
                this.itemThread[i].Start(threadNum);
            }
        }
        /// <summary>
        /// Every index gets the same file, a start offset of 0 and the full expected size. Example:
        /// with threadCount 1, SavePath a.mp4 and size 1000, the arrays become {a.mp4}, {0} and
        /// {1000}.
        /// </summary>
        public void Group()
        {
            int mysize = ParamLists.threadCount;
            fileName = new string[mysize];
            startPos = new long[mysize];
            fileSize = new long[mysize];

            for (long i = 0; i < mysize; i++)
            {
                fileName[i] = SavePath;
                startPos[i] = 0;  /* every times startpos is zero */
                fileSize[i] = this.DownVideoSize;
            }
        }

        public void receive(object o)
        {
            int threadnum = (int)o;
            byte[] tempBytes = new byte[128];
            int readByteCount = 0;
            FileStream fileStream = null;
            Stream netStream = null;

            long haveDownLoadFileSize = 0; // byte unit
            try
            {

                fileStream = ParamLists.getFileStream(fileName[threadnum]);
                
                // The bytes already on disk are the resume point. Example: with 400 of 1000 bytes
                // on disk, the request asks for bytes from 400 on, and 600 more are expected.
                haveDownLoadFileSize = fileStream.Length;


                SumByte += haveDownLoadFileSize;
                // A complete file ends as Success with no request, and the finally block still
                // runs and releases the slot. A size of 0 skips this check.
                if (haveDownLoadFileSize == fileSize[threadnum] && fileSize[threadnum]!=0)
                {
                    DownLoadState = ParamLists.DownloadStatus.Success;
                    return;
                }

                // The offset is narrowed to int, so it holds positions only up to int.MaxValue,
                // the same bound getVideoSize clamps sizes to. A null stream from a failed request
                // makes the first Read below throw, which ends in Failed, unless Abort is already
                // set.
                netStream = getStream(((int)(startPos[threadnum] + haveDownLoadFileSize)));
                // A server that ignores Range sends the whole file: it replaces the bytes on disk.
                if (wholeFileSent)
                {
                    fileStream.SetLength(0);
                    SumByte -= haveDownLoadFileSize;
                    haveDownLoadFileSize = 0;
                }

                // This check comes after the request, so a size of zero or below still issues one
                // request before failing.
                if (DownVideoSize <= 0)
                    throw new Exception("size<=0.");
                // With the file already at or past the expected size, Abort skips the read loop so
                // only the final state check runs.
                if (haveDownLoadFileSize >= DownVideoSize)
                {
                    this.Abort = true;
                }

                // _abort is tested before each Read, so a pause takes effect between 128-byte
                // blocks without closing the stream early.
                while (!_abort&&(readByteCount = netStream.Read(tempBytes, 0, 128)) != 0)
                {
                    SumByte += readByteCount;
                    //再移到数据之后，防止文件大小不及已下载大小,并最后写入数据若超出读取总长度也只读取剩下的字节  
                    fileStream.Write(tempBytes, 0, readByteCount);
                }
                // A paused download keeps the state it already has. Otherwise a file at or past
                // fileSize[0] becomes Success. A stream that ended early, for example at 700 of
                // 1000 bytes, becomes Break_off, and if SumByte is still 0 the state stays
                // Downloading.
                if (DownLoadState != ParamLists.DownloadStatus.Paused)
                {
                    if (fileStream.Length >= fileSize[0])
                    {
                        DownLoadState = ParamLists.DownloadStatus.Success;
                        // Marks the matching task entry in task.xml as finished by setting its
                        // CanLoad to False.
                        XmlHelper.checkValueExists(ParamLists.DefaultDownSavePath + "task.xml", "Task", fileName[threadnum]);
                    }
                    else
                    {
                        if (SumByte > 0)
                            DownLoadState = ParamLists.DownloadStatus.Break_off;
                    }
                }

            }
            catch (Exception ex)
            {
                // Reached on any failure above, such as a file that cannot be opened, the size
                // check or a read error. The partial file is closed but stays on disk for a later
                // resume.
                DownLoadState = ParamLists.DownloadStatus.Failed;
            }
            finally
            {
                // Runs on every exit, including the early Success return, so the slot taken in
                // BeginDownLoad is given back.
                lock (countLock) ParamLists.DownloadCount--;
                // Resetting Abort lets a later BeginDownLoad on the same object read again.
                Abort = false;
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
                if (netStream != null)
                {
                    netStream.Close();
                }
            }
        }
        /// <summary> 
        /// GetStream:返回线程加载文件时所用的数据流  
        /// </summary> 
        /// <param name="startPos"></param> 
        /// <returns></returns> 
        private Stream getStream(int startPos)
        {
            // Returns null when GetResponse returns null or throws, and records in wholeFileSent
            // whether the server ignored the Range.
            HttpWebResponse response=null;
            Stream netStream = null;
            //服务器请求 
            try
            {
                response = GetResponse(downLoadUrl, startPos);
                if (response != null)
                    netStream = response.GetResponseStream();
            }
            catch
            {
                netStream = null;
            }
            // Example: a server that honours Range answers 206 Partial Content and the flag is
            // false, while one that answers 200 OK sends the whole file and the flag is true. With
            // no stream the flag is false.
            wholeFileSent = netStream != null && response.StatusCode != HttpStatusCode.PartialContent;
            return netStream;
        }

        /// <summary>
        /// Serves as the process-wide certificate check: a server certificate is accepted only when
        /// the SSL policy reports no errors.
        /// </summary>
        public static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None; //只接受有效证书  
        }

        /// <summary>
        /// Tries one request per entry of ParamLists.UserAgent, in order, and returns the first
        /// response that GetResponse produced without throwing. HTTP error statuses throw
        /// WebException and move on to the next string. With an empty list, or when every attempt
        /// fails, it returns null. Cookies come from CookiesManage per URL, and any cookies the
        /// response sets are added and saved back.
        /// </summary>
        private static HttpWebResponse GetResponse(string Url)
        {
            HttpWebResponse response = null;
              CookieContainer cookieContainer = CookiesManage.getCookieContainer(Url);
              foreach (string header in ParamLists.UserAgent)
            {
                //初始化request 
                request = (HttpWebRequest)WebRequest.Create(Url);
                // Assigning ServicePointManager.ServerCertificateValidationCallback replaces the
                // check for every HttpWebRequest in the process, not only this one.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                request.CookieContainer = cookieContainer;

               // 接受
                request.Accept = "text/html, application/xhtml+xml, */*";
                request.UserAgent = header;
              
                //获取对应HTTP网址的响应
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                //如果没有出现异常并且访问成功就退出
                catch (Exception er)
                {
                    //如果有异常则接着再发出新访问请求
                    if (response != null)
                    {
                        response.Close();
                        response = null;
                    }
                    if (request != null)
                    {
                        request.Abort();
                        // Clearing the thread-static field keeps the finally blocks of
                        // getVideoSize and getVideoFileName from aborting a request that already
                        // failed.
                        request = null;
                    }
                    continue ;
                }
                break;
            }
            //检查是否返回的cookeis
            if (response != null && response.Cookies.Count > 0)
            {
                cookieContainer.Add(response.Cookies);
                CookiesManage.saveCookieContainer(cookieContainer, Url);
            }
            return response;
        }

        /// <summary>
        /// Same retry and cookie handling as the plain overload, but without the Accept header and
        /// with a Range header from StartPos to the end; a StartPos of 400 sends bytes=400-.
        /// </summary>
        private static HttpWebResponse GetResponse(string Url, int StartPos)
        {
            HttpWebResponse response = null;
            CookieContainer cookieContainer = CookiesManage.getCookieContainer(Url);
            foreach (string header in ParamLists.UserAgent)
            {
                //初始化request 
                request = (HttpWebRequest)WebRequest.Create(Url);
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                request.CookieContainer = cookieContainer;
                
                request.UserAgent = header;

                //断点续传同时存在
                request.AddRange(StartPos);

                //获取对应HTTP网址的响应
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                //如果没有出现异常并且访问成功就退出
                catch (Exception er)
                {
                    //如果有异常则接着再发出新访问请求
                    if (response != null)
                    {
                        response.Close();
                        response = null;
                    }
                    if (request != null)
                    {
                        request.Abort();
                        request = null;
                    }
                    continue;
                }
                break;
            }
            //检查是否返回的cookeis
            if (response != null && response.Cookies.Count > 0)
            {
                cookieContainer.Add(response.Cookies);
                CookiesManage.saveCookieContainer(cookieContainer, Url);
            }
            return response;
        }

        /// <summary>
        /// Returns the Content-Length, with an unknown length (-1) or anything above int.MaxValue
        /// clamped to int.MaxValue, and 0 when the request fails.
        /// </summary>
        public static long getVideoSize(string url)
        {
            long vSize = 0;
            string fileName = null;
            HttpWebResponse response = null;
            try
            {
                response = GetResponse(url);
                if (response != null)
                {
                    vSize = response.ContentLength;
                    fileName = response.ResponseUri.ToString();
                    string[] urlPath = fileName.Split(new Char[] { '/' });
                    fileName = urlPath[urlPath.Length - 1];
                    vSize = vSize == -1 || vSize > int.MaxValue ? int.MaxValue : vSize;
                }
            }
            catch
            {
                vSize = 0;
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            return vSize;
        }

        /// <summary>
        /// Returns the last path segment of the final URL, after redirects, up to its first dot, or
        /// an empty string on any failure. Example: .../clip.part1.mp4 gives clip, and
        /// .../a.mp4?x=1 gives a. A segment with no dot makes Substring throw, which yields an
        /// empty string.
        /// </summary>
        public static string getVideoFileName(string url)
        {
            HttpWebResponse response = null;
            string fileName = "";
            try
            {
                response = GetResponse(url);
                if (response != null)
                {
                    fileName = response.ResponseUri.ToString();
                    string[] urlPath = fileName.Split(new Char[] { '/' });
                    fileName = urlPath[urlPath.Length - 1].Substring(0, urlPath[urlPath.Length - 1].IndexOf('.'));
                }
            }
            catch
            {
                fileName = "";
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            return fileName;
        }
    }
    }
