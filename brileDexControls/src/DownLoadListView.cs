/*
 * A WinForms control that stacks download rows (DownLoadListItem) in one vertical column backed by
 * the BindingList _itemsList. AddItem builds a row and adds it to the list. The ListChanged
 * handler, subscribed on Load, then adds or removes the child control, mirrors its URL in
 * ParamLists.videoList, restacks the rows and recomputes a shared left offset that reaches every
 * row through a data binding. Selection is single and kept through SelectedItem, and the context
 * menu acts on it or on all rows. AddToXML saves rows that are downloading or paused to task.xml
 * with their thumbnails, and GetFromXML feeds them back through AddItem as paused rows, which must
 * happen after Load for them to be placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using PublicUntility;
using System.Drawing;
using System.IO;
using ShowMessage;

namespace brileDex.Controls
{
    public class DownLoadListView : UserControl
    {
        /// <summary>
        /// Row size in pixels: itemWidth centres rows horizontally, itemHeight decides when the
        /// column outgrows the control.
        /// </summary>
        private const int itemWidth = 733; // image width 733
        private const int itemHeight = 83; // image height 83

        //支持DataBinding变量
        private CurrencyManager _currencyManager;
        /// <summary>
        /// Anything added here, from inside or outside the class, goes through
        /// _itemsList_ListChanged, which keeps this.Controls and ParamLists.videoList index-aligned
        /// with this list.
        /// </summary>
        public BindingList<DownLoadListItem> _itemsList;
        /// <summary>
        /// A one-element list used as the data source of every row's Left binding, so changing
        /// element 0 and refreshing _currencyManager moves all rows at once.
        /// </summary>
        private List<int> _lstColumnSpancing;

        /// <summary>
        /// Vertical gap in pixels above the first row and between rows; a new value is used only by
        /// later adds and deletes, existing rows are not moved.
        /// </summary>
        private int _elementLineSpacing = 2;
        private DownLoadListItem selectItem;
        private int itemCount = 0;  //item total
        /// <summary>
        /// Holds the row being built by AddItem so its catch can remove that row from the list.
        /// </summary>
        private DownLoadListItem newItem;

        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteAllToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem pauseToolStripMenuItem;
        private ToolStripMenuItem resumeToolStripMenuItem;
        private ToolStripMenuItem copyURLToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// 行间距
        /// </summary>
        public int ElementLineSpacing
        {
            get { return _elementLineSpacing; }
            set
            {
                _elementLineSpacing = value;
            }
        }

        /// <summary>
        /// 列间距
        /// </summary>
        public int ElementColumnSpancing
        {
            // Reads and writes element 0 of _lstColumnSpancing; rows pick up a new value only when
            // _currencyManager.Refresh runs in the ListChanged handler.
            get { return _lstColumnSpancing[0]; }
            set
            {
                _lstColumnSpancing[0] = value;
            }
        }

        /// <summary>
        /// 选择项
        /// </summary>
        public DownLoadListItem SelectedItem
        {
            get { return selectItem; }
            set
            {
                // Deselects the old row before selecting the new one so only one row is
                // highlighted; assigning null just clears the selection.
                if (selectItem != value)  // if select another item
                {
                    if (selectItem != null) // if not first time
                    {
                        selectItem.IsSelected = false;  // backcolor set to default
                    }

                    selectItem = value;
                    if (selectItem != null)
                    {
                        selectItem.IsSelected = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// 行总数
        /// </summary>
        public int ItemCount
        {
            get
            {
                return _itemsList.Count;
            }
        }

        /// <summary>
        /// Raised at the end of every ListChanged event, whatever its type, not only when the count
        /// changes.
        /// </summary>
        public event EventHandler ItemCountChange;
        protected virtual void OnItemCountChange(EventArgs e)
        {
            if (ItemCountChange != null)
                ItemCountChange(this, e);
        }

        /// <summary>
        /// 构造
        /// </summary>
        public DownLoadListView()
        {
            InitializeComponent();
            if (_itemsList == null)
            {
                _itemsList = new BindingList<DownLoadListItem>(); // list of element
            }
            BackgroundImageLayout = ImageLayout.Tile;
            DoubleBuffered = true;
            _lstColumnSpancing = new List<int>();
            // Seed left offset used by rows bound before the first layout pass replaces it.
            _lstColumnSpancing.Add(2);
        }

        /// <summary>
        /// 主窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownLoadListView_Load(object sender, EventArgs e)
        {
            // Rows added before Load are not placed, mirrored or counted, because nothing listens
            // yet.
            this._itemsList.ListChanged += new ListChangedEventHandler(_itemsList_ListChanged);
        }

        /// <summary>
        /// All values arrive as strings because GetFromXML passes the task.xml fields straight
        /// through; any exception, such as an unparsable number, removes the row and shows the
        /// message.
        /// </summary>
        public void AddItem(string url, bool isLoadByXml, string DownLoadUrl = "", string FileSize = "", string index = "", string path = "", string FileTitle = "", string FileEx = "", string FileLength = "")
        {
            // Cleared first, so that the catch never takes the previous row for this one.
            newItem = null;
            try
            {
                newItem = new DownLoadListItem();
                if (isLoadByXml)//应用程序重启后，重新加载列表项
                {
                    newItem.LoadByXML = true;
                    // Thumbnail name is the save path's base name plus .png under Thumbnail, the
                    // same name AddToXML writes.
                    if (File.Exists(ParamLists.DefaultDownSavePath + "Thumbnail\\" + Path.GetFileNameWithoutExtension(path) + ".png"))
                    {
                        Image img = Image.FromFile((ParamLists.DefaultDownSavePath + "Thumbnail\\" + Path.GetFileNameWithoutExtension(path) + ".png").Replace('\\', Path.DirectorySeparatorChar));
                        // A same-size thumbnail serves as an in-memory copy, so the file-backed
                        // image can be disposed on the next line.
                        Image thumbnail = img.GetThumbnailImage(img.Width, img.Height,
                            new Image.GetThumbnailImageAbort(() => true), IntPtr.Zero);
                        // Disposed so the png is not held open once the copy is made.
                        img.Dispose();
                        newItem.ThumbnailImage = thumbnail;
                    }
                    VideoQuality vq = new VideoQuality();
                    vq.DownloadUrl = DownLoadUrl;
                    // Throws on empty or non-numeric text; the catch below reports the error. An
                    // empty length falls back to 0.
                    vq.VideoSize = long.Parse(FileSize);
                    vq.Extention = FileEx;
                    vq.Length = long.Parse(FileLength == "" ? "0" : FileLength);
                    vq.VideoTitle = FileTitle;
                    newItem.VideoInfo = vq;

                    // Restored progress is the length reported for the saved file against the
                    // recorded total, e.g. 300 of 1000.
                    long lengthpath = ParamLists.getFileStreamLength(path);
                    newItem.VideoSize = lengthpath.ToString();
                    newItem.progressBar.Value = lengthpath;
                    newItem.progressBar.MaxValue = vq.VideoSize;
                }
                else
                { 
                    newItem.LoadByXML = false;
                }
                newItem.DeleteItem += new EventHandler(newItem_DeleteItem);
                newItem.SelectChange += new EventHandler(newItem_SelectChange);
                // Binds Left to element 0 of _lstColumnSpancing; update mode Never keeps a row's
                // Left from writing back into the shared list.
                newItem.DataBindings.Add("Left", _lstColumnSpancing, "", false, DataSourceUpdateMode.Never); // data spancing between videoname and buttons "DONOLOAD NOW" "CONVERT"
                newItem.MouseClick += new MouseEventHandler(newItem_MouseClick); // add mouseclick on itme
                // BindingContext hands back the manager for _lstColumnSpancing, so every add
                // assigns the same list's manager, which the ListChanged handler refreshes.
                _currencyManager = (CurrencyManager)BindingContext[_lstColumnSpancing];
                newItem.VideoUrl = url;
                // Fires ItemAdded, which reads VideoUrl into videoList, so VideoUrl must be set
                // before this line.
                _itemsList.Add(newItem);
                if (!string.IsNullOrEmpty(index))
                {
                    newItem.IsLoad = true;
                    // A non-numeric index throws here, after Add, so the catch takes the row back
                    // out.
                    newItem.ListIndex = Convert.ToInt32(index);
                }
                if (!string.IsNullOrEmpty(path))
                {
                    newItem.VideoSavePath = path;
                }
                // URLs over 50 characters show the first 45 plus five dots, e.g. a 60-character
                // URL shows as 50 characters.
                newItem.UrlLink.Text = url.Length > 50 ? url.Substring(0, 45) + "....." : url; //set string lenth 
                newItem.UrlLink.Visible = true;
                if (isLoadByXml)
                {
                    // Restored rows wait paused for Resume; new rows start parsing straight away.
                    newItem.DownStatus = ParamLists.DownloadStatus.Paused;
                }
                else
                {
                    newItem.BeginParse(); // parse the video
                }                
            }
            catch (Exception ex)
            {
                // A row that failed after Add leaves the list again, half-initialised as it is.
                _itemsList.Remove(newItem);
                MsgBox.Show("Message", ex.Message, ShowMessage.MsgBtn.MsgOK, MsgPicBox.MsgPicError);
            }
        }

        public void newItem_MouseClick(object sender, MouseEventArgs e) // when mouse click item, set select status
        {
            // Any other sender is ignored, and re-clicking the selected row does nothing.
            DownLoadListItem item = sender as DownLoadListItem;
            if (item != null && SelectedItem != item)
            {
                SelectedItem = item;
            }
        }

        public void newItem_SelectChange(object sender, EventArgs e)
        {
            // A sender that is not a DownLoadListItem clears the selection, since the cast gives
            // null.
            SelectedItem = sender as DownLoadListItem;  // convert the parameter
        }

        //_itemsList列表项绑定事件
        private void _itemsList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Assumes the row was appended: e.g. third row, height 83, spacing 2 gives
                // (3-1)*85+2 = 172, offset by DisplayRectangle.Top, which is negative when
                // scrolled.
                DownLoadListItem item = _itemsList[e.NewIndex];
                ParamLists.videoList.Add(item.VideoUrl);
                this.Controls.Add(item);
                int top = (_itemsList.Count - 1) * (item.Height + ElementLineSpacing) + ElementLineSpacing;
                item.Top = top + DisplayRectangle.Top;
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // NewIndex is the removed position; the same index is dropped from videoList and
                // Controls, which holds only when both are aligned with _itemsList.
                ParamLists.videoList.RemoveAt(e.NewIndex);
                this.Controls.RemoveAt(e.NewIndex);
                if (e.NewIndex < _itemsList.Count)
                {
                    // Rows after the removed one move up one slot, e.g. the row now at index 1
                    // goes to 1*85+2 = 87.
                    for (int i = e.NewIndex; i < _itemsList.Count; i++)
                    {
                        DownLoadListItem item = _itemsList[i];  // handle BindingList,
                        int top = (i) * (item.Height + ElementLineSpacing) + ElementLineSpacing;
                        item.Top = top + DisplayRectangle.Top;
                    }
                }
            }

            // When the stacked rows reach the control's height the left offset drops to 1,
            // otherwise rows are centred: width 933 gives (933-733)/2 = 100.
            if ((ItemCount) * (itemHeight + ElementLineSpacing) >= this.Height)
            {
            	//if height of all controls exceed panel height,column spancing = 1
                ElementColumnSpancing = 1;
            }
            else
            {
                //else column spancing = (panel width - control width) / 2
                ElementColumnSpancing = (Width - itemWidth) / 2;
            }
            // Pushes the new offset to every row's bound Left; _currencyManager is assigned in
            // AddItem, so this relies on rows entering through AddItem.
            _currencyManager.Refresh();
            OnItemCountChange(EventArgs.Empty);
        }

        //列表项UI事件
        protected override void OnMouseClick(MouseEventArgs e)  // click panel and no item selected
        {
            // Clears the highlight on every row, then the stored selection; base.OnMouseClick is
            // not called, so MouseClick subscribers are not raised.
            foreach (DownLoadListItem item in _itemsList)
            {
                item.IsSelected = false;
            }
            SelectedItem = null;
        }

        public void newItem_DeleteItem(object sender, EventArgs e)
        {
            // Removing raises ItemDeleted, which removes the control and restacks the remaining
            // rows.
            DownLoadListItem item = sender as DownLoadListItem;
            if (item != null)
            {
                _itemsList.Remove(item);
                // A removed row is no longer the selection that Delete and Copy URL act on.
                if (SelectedItem == item)
                    SelectedItem = null;
            }
        }

        public void AddToXML()
        {
            try
            {
                // Rebuilds task.xml from scratch, and errors anywhere in the save are swallowed.
                XmlHelper.DeleteAllNode(ParamLists.DefaultDownSavePath + "task.xml", "Task");
                if (_itemsList != null && _itemsList.Count > 0)
                {
                    try
                    {
                        // The thumbnail folder is emptied on every save, so only current rows keep
                        // a png; folder errors are ignored.
                        if (Directory.Exists(ParamLists.DefaultDownSavePath + "Thumbnail"))
                        {
                            Directory.Delete(ParamLists.DefaultDownSavePath + "Thumbnail", true);
                        }
                        Directory.CreateDirectory(ParamLists.DefaultDownSavePath + "Thumbnail");
                    }
                    catch { }
                    // Task numbers run 1, 2, 3… over saved rows only, skipping rows in other
                    // states, because GetFromXML reads Task1 to TaskN by node count.
                    int index = 1;
                    for (int i = 0; i < _itemsList.Count; i++)
                    {
                        if (_itemsList[i].DownStatus == ParamLists.DownloadStatus.Downloading || _itemsList[i].DownStatus == ParamLists.DownloadStatus.Paused)
                        {
                            // Two rows whose save paths share a base name share one png, and the
                            // first row's image is kept.
                            if (_itemsList[i].ThumbnailImage != null && !File.Exists(ParamLists.DefaultDownSavePath + "Thumbnail\\" + Path.GetFileNameWithoutExtension(_itemsList[i].VideoSavePath) + ".png"))
                            {
                                _itemsList[i].ThumbnailImage.Save((ParamLists.DefaultDownSavePath + "Thumbnail\\" + Path.GetFileNameWithoutExtension(_itemsList[i].VideoSavePath) + ".png").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                            }
                            // The literal "True" is the flag GetFromXML parses to decide whether
                            // to restore the task.
                            XmlHelper.AddNode(ParamLists.DefaultDownSavePath + "task.xml", "Task", "Task" + index, "", "", _itemsList[i].VideoUrl,
                                _itemsList[i].ListIndex.ToString(), _itemsList[i].VideoSavePath, "True", _itemsList[i].VideoInfo.DownloadUrl,
                                _itemsList[i].VideoInfo.VideoSize.ToString(), _itemsList[i].VideoInfo.VideoTitle, _itemsList[i].VideoInfo.Extention, _itemsList[i].VideoInfo.Length.ToString());
                            index++;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        //将上次退出时，下载状态正在"下载中"的或者"解析取消"的项显示在视频下载列表
        public void GetFromXML()
        {
            // Reused across iterations; GetNode overwrites each one through ref.
            string VideoUrl = string.Empty, ListIndex = string.Empty,
            VideoSavePath = string.Empty, DownloadUrl = string.Empty,
            VideoSize = string.Empty, VideoTitle = string.Empty,
            VideoExtention = string.Empty, VideoLength = string.Empty, isLoad = "";
            int nodeCount = XmlHelper.getCount(ParamLists.DefaultDownSavePath + "task.xml", "Task");
            for (int i = 0; i < nodeCount; i++)
            {
                XmlHelper.GetNode(ParamLists.DefaultDownSavePath + "task.xml", "Task", "Task" + (i + 1),
                    ref DownloadUrl, ref VideoSize, ref ListIndex, ref VideoUrl, ref VideoSavePath, ref VideoTitle, ref VideoExtention, ref VideoLength, ref isLoad);
                // bool.Parse throws on anything but true or false text, and nothing here catches
                // it, so the caller gets the exception.
                if (bool.Parse(isLoad))
                {
                    AddItem(VideoUrl, true, DownloadUrl, VideoSize, ListIndex, VideoSavePath, VideoTitle, VideoExtention, VideoLength);
                }
            }
        }

        private void deleteAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends only if DelItem removes the row from _itemsList before returning, through
            // DeleteItem and newItem_DeleteItem; otherwise row 0 never changes.
            while (_itemsList.Count > 0)
            {
                SelectedItem = _itemsList[0];
                deleteToolStripMenuItem_Click(SelectedItem, e);  // use delete to delete line by line
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                SelectedItem.DelItem();
            }
        }

        private void pauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DownLoadListItem item in _itemsList)
                {
                    if (item != null)
                    {
                        // Only rows that parsed successfully or have no parse state are paused,
                        // and only if downloading.
                        if (item.ParseState == ParamLists.ParseStatus.Success || item.ParseState == ParamLists.ParseStatus.None)
                        {
                            if (item.DownStatus == ParamLists.DownloadStatus.Downloading)
                            {
                                item.PauseBtn_Click(sender, e);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void resumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DownLoadListItem item in _itemsList)
                {
                    if (item != null)
                    {
                        if (item.ParseState == ParamLists.ParseStatus.Success || item.ParseState == ParamLists.ParseStatus.None)
                        {
                            // Broken-off tasks are resumed as well as paused ones.
                            if (item.DownStatus == ParamLists.DownloadStatus.Paused || item.DownStatus == ParamLists.DownloadStatus.Break_off)
                            {
                                item.PlayBtn_Click(null, e);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void copyURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                // With copy set to true the URL stays on the clipboard after the application
                // exits.
                Clipboard.SetDataObject(SelectedItem.VideoUrl, true);
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // All-row commands need at least one row; Delete and Copy URL need a selection.
            if (_itemsList.Count > 0)
            {
                this.deleteAllToolStripMenuItem.Enabled = true;
                this.pauseToolStripMenuItem.Enabled = true;
                this.resumeToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.deleteAllToolStripMenuItem.Enabled = false;
                this.pauseToolStripMenuItem.Enabled = false;
                this.resumeToolStripMenuItem.Enabled = false;
            }
            if (SelectedItem != null)
            {
                this.deleteToolStripMenuItem.Enabled = true;
                this.copyURLToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.deleteToolStripMenuItem.Enabled = false;
                this.copyURLToolStripMenuItem.Enabled = false;
            }
        }

        private void DownLoadListView_MouseClick(object sender, MouseEventArgs e)
        {

        }

        public void ShowSelectedItem(Control item)
        {
            if (item == null)
            {
                return;
            }
            int value = -1;
            // Negative Top means the row is above the view: scroll value 300 and Top -50 scroll to
            // 250.
            if (item.Top < 0)
            {
                value = VerticalScroll.Value + item.Top;
            }
            else if (item.Top + item.Height > Height)
            {
                // Row below the view: Top 780, height 83, scroll 0, control height 800 give
                // 780+83-0-800 = 63, bringing its bottom edge into view.
                value = item.Top + item.Height - DisplayRectangle.Top - Height;
            }
            else
            {
                return;
            }
            // Clamps to the scroll bar's range before scrolling.
            if (value > VerticalScroll.Maximum)
            {
                value = VerticalScroll.Maximum;
            }
            else if (value < VerticalScroll.Minimum)
            {
                value = VerticalScroll.Minimum;
            }
            // fix autoscroll bug
            AutoScrollPosition = new Point(0, value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and wires Opening, the five click handlers, Load and MouseClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteAllToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.pauseToolStripMenuItem,
            this.resumeToolStripMenuItem,
            this.toolStripSeparator2,
            this.copyURLToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 148);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // deleteAllToolStripMenuItem
            // 
            this.deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
            this.deleteAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteAllToolStripMenuItem.Text = "Delete All";
            this.deleteAllToolStripMenuItem.Click += new System.EventHandler(this.deleteAllToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pauseToolStripMenuItem.Text = "Pause All";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.pauseToolStripMenuItem_Click);
            // 
            // resumeToolStripMenuItem
            // 
            this.resumeToolStripMenuItem.Name = "resumeToolStripMenuItem";
            this.resumeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.resumeToolStripMenuItem.Text = "Resume All";
            this.resumeToolStripMenuItem.Click += new System.EventHandler(this.resumeToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // copyURLToolStripMenuItem
            // 
            this.copyURLToolStripMenuItem.Name = "copyURLToolStripMenuItem";
            this.copyURLToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyURLToolStripMenuItem.Text = "Copy URL";
            this.copyURLToolStripMenuItem.Click += new System.EventHandler(this.copyURLToolStripMenuItem_Click);
            // 
            // DownLoadListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "DownLoadListView";
            this.Load += new System.EventHandler(this.DownLoadListView_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DownLoadListView_MouseClick);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
