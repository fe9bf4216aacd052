using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using FaceManager;
using PublicUntility;

namespace brileDex.Controls
{
    /// <summary>
    /// One row of DownLoadListView. It parses its URL on a worker thread, then
    /// downloads the chosen quality through Down, showing the state and the bytes received.
    /// </summary>
    public partial class DownLoadListItem : UserControl
    {
        /// <summary>
        /// The status texts, one per ParamLists.DownloadStatus value in its order.
        /// </summary>
        private static readonly string[] statusTexts = { "", "Downloading", "Paused", "Success", "Failed", "Canceled", "Broken off", "Waiting" };

        private VideoQuality videoInfo;
        private string videoSize = "0";
        private bool isSelected;
        private ParamLists.DownloadStatus downStatus = ParamLists.DownloadStatus.None;
        private ParamLists.ParseStatus parseState = ParamLists.ParseStatus.None;
        private Thread parseThread;
        private Down down;

        public event EventHandler DeleteItem;
        public event EventHandler SelectChange;

        public DownLoadListItem()
        {
            InitializeComponent();
            FaceOption.SetSkin(this);
        }

        #region 属性
        /// <summary>
        /// 视频页面地址
        /// </summary>
        public string VideoUrl { get; set; }

        /// <summary>
        /// The chosen video quality; the row shows its title.
        /// </summary>
        public VideoQuality VideoInfo
        {
            get { return videoInfo; }
            set
            {
                videoInfo = value;
                TitleLab.Text = value.VideoTitle;
            }
        }

        /// <summary>
        /// 保存路径
        /// </summary>
        public string VideoSavePath { get; set; }

        public int ListIndex { get; set; }

        public bool IsLoad { get; set; }

        /// <summary>
        /// True for a row restored from task.xml.
        /// </summary>
        public bool LoadByXML { get; set; }

        /// <summary>
        /// Bytes received so far, as text; the size label shows them out of VideoInfo.VideoSize.
        /// </summary>
        public string VideoSize
        {
            get { return videoSize; }
            set
            {
                videoSize = value;
                SizeLab.Text = FormatSize(Convert.ToInt64(value)) + " / " + FormatSize(VideoInfo.VideoSize);
            }
        }

        public Image ThumbnailImage
        {
            get { return ThumbnailPic.Image; }
            set { ThumbnailPic.Image = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                BackColor = value ? Color.LightSteelBlue : Color.White;
            }
        }

        public ParamLists.ParseStatus ParseState
        {
            get { return parseState; }
            set
            {
                parseState = value;
                if (value == ParamLists.ParseStatus.Parsing)
                {
                    StatusLab.Text = "Parsing...";
                }
                else if (value == ParamLists.ParseStatus.Failed)
                {
                    StatusLab.Text = "No video found";
                }
                else if (value == ParamLists.ParseStatus.Success)
                {
                    StatusLab.Text = "Ready";
                }
            }
        }

        public ParamLists.DownloadStatus DownStatus
        {
            get { return downStatus; }
            set
            {
                downStatus = value;
                StatusLab.Text = statusTexts[(int)value];
                PauseBtn.Visible = value == ParamLists.DownloadStatus.Downloading || value == ParamLists.DownloadStatus.Waiting;
                PlayBtn.Visible = !PauseBtn.Visible && value != ParamLists.DownloadStatus.Success;
                if (!PauseBtn.Visible)
                {
                    progressTimer.Stop();
                    UpdateProgress();
                }
            }
        }
        #endregion

        #region 解析
        /// <summary>
        /// Parses VideoUrl on a worker thread; the result reaches the row on the UI thread.
        /// </summary>
        public void BeginParse()
        {
            ParseState = ParamLists.ParseStatus.Parsing;
            parseThread = new Thread(new ThreadStart(ParseVideo));
            parseThread.IsBackground = true;
            parseThread.Start();
        }

        private void ParseVideo()
        {
            List<VideoQuality> qualities = null;
            Image thumbnail = null;
            try
            {
                int webSiteId = Parse.getIndentity(VideoUrl);
                string url = Parse.IsJump(VideoUrl, webSiteId);
                qualities = Parse.parseUrl(url, webSiteId);
                thumbnail = Parse.parseImageUrl(url, webSiteId);
            }
            catch (Exception)
            {
                qualities = null;
            }
            this.BeginInvoke(new Action(() => EndParse(qualities, thumbnail)));
        }

        private void EndParse(List<VideoQuality> qualities, Image thumbnail)
        {
            parseThread = null;
            if (qualities == null || qualities.Count == 0)
            {
                ParseState = ParamLists.ParseStatus.Failed;
                return;
            }
            // The list is sorted ascending: 1 "Best quality" takes the last entry, 3 "Minimal
            // size" the first, 2 "Optimal parameters" the middle one.
            int index = qualities.Count / 2;
            if (ParamLists.oneKeyIndex == 1)
            {
                index = qualities.Count - 1;
            }
            else if (ParamLists.oneKeyIndex == 3)
            {
                index = 0;
            }
            VideoInfo = qualities[index];
            ThumbnailImage = thumbnail;
            VideoSavePath = ParamLists.renamePath(ParamLists.DefaultDownSavePath + ParamLists.dealWithPath(VideoInfo.VideoTitle) + "." + VideoInfo.Extention);
            VideoSize = "0";
            progressBar.MaxValue = VideoInfo.VideoSize;
            ParseState = ParamLists.ParseStatus.Success;
            if (ParamLists.IsOneKey)
            {
                PlayBtn_Click(this, EventArgs.Empty);
            }
        }
        #endregion

        #region 下载
        /// <summary>
        /// Starts or resumes the download from the bytes already in VideoSavePath.
        /// </summary>
        public void PlayBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(VideoInfo.DownloadUrl))
            {
                return;
            }
            if (down == null)
            {
                down = new Down();
                down.DownLoadStateChange += new EventHandler(down_DownLoadStateChange);
            }
            down.BeginDownLoad(VideoSavePath, VideoInfo.DownloadUrl, VideoInfo.VideoSize);
            progressTimer.Start();
        }

        public void PauseBtn_Click(object sender, EventArgs e)
        {
            if (down != null)
            {
                // Paused first, so that Down.receive, stopped by Abort, keeps it. A waiting row has
                // no receive to stop: Abort would end its next start at once.
                bool waiting = down.DownLoadState == ParamLists.DownloadStatus.Waiting;
                down.DownLoadState = ParamLists.DownloadStatus.Paused;
                down.Abort = !waiting;
            }
        }

        /// <summary>
        /// Down raises its state on its own thread; the row takes it on the UI thread.
        /// </summary>
        private void down_DownLoadStateChange(object sender, EventArgs e)
        {
            ParamLists.DownloadStatus state = down.DownLoadState;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => DownStatus = state));
            }
            else
            {
                DownStatus = state;
            }
        }

        private void UpdateProgress()
        {
            if (down != null)
            {
                progressBar.Value = down.SumByte;
                VideoSize = down.SumByte.ToString();
            }
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            UpdateProgress();
            // A waiting row starts by itself once a download slot is free.
            if (DownStatus == ParamLists.DownloadStatus.Waiting && ParamLists.DownloadCount < ParamLists.MaxDownCount)
            {
                PlayBtn_Click(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Stops the row's parse or download, then asks the list to remove it.
        /// </summary>
        public void DelItem()
        {
            if (parseThread != null)
            {
                parseThread.Abort();
                parseThread = null;
            }
            if (down != null)
            {
                down.DownLoadStateChange -= new EventHandler(down_DownLoadStateChange);
                PauseBtn_Click(this, EventArgs.Empty);
            }
            progressTimer.Stop();
            if (DeleteItem != null)
            {
                DeleteItem(this, EventArgs.Empty);
            }
        }

        private void DelBtn_Click(object sender, EventArgs e)
        {
            DelItem();
        }

        private void Item_Click(object sender, EventArgs e)
        {
            if (SelectChange != null)
            {
                SelectChange(this, EventArgs.Empty);
            }
        }

        private static string FormatSize(long size)
        {
            if (size >= 1024 * 1024)
            {
                return (size / 1048576.0).ToString("0.00") + " MB";
            }
            return (size / 1024.0).ToString("0.00") + " KB";
        }
    }
}
