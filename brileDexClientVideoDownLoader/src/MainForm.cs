/*
 * Runs the main window of the video downloader and keeps its download list, one-key download
 * switch, update checks and saved list state in step. The constructor moves the visible controls
 * onto pic_main. On the first activation a worker thread sets the work path while the shared
 * Forms.Process dialog blocks, and then the list is read from XML. Closing does the same in
 * reverse: a worker posts the XML save and the dialog close back to the UI thread, and then the
 * process exits. Update checks run asynchronously and hand off to CallUpdateExe on the UI thread
 * through BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PublicUntility;
using System.Diagnostics;
using System.Threading;
using UserSettingInfoManager;
using static PublicUntility.ffPlayer;
using brileDex.Controls;
using ProjectInfoManager;
using PublicUntility.Common;
using FaceManager;
using CustControls;

namespace brileDex.Client.VideoDownLoader
{
    [Designer(typeof(ParentControlDesigner))]
    public partial class MainForm : FormBase
    {
        /// <summary>
        /// Parameterless delegate used only to start CheckUpdateOnStart and UpdateProduct
        /// asynchronously through its BeginInvoke.
        /// </summary>
        private delegate void ReadDelegate();
        /// <summary>
        /// InitializeComponent has to run first so that every control exists before the face is
        /// loaded, the icon is swapped for the one extracted from the executable, and the controls
        /// are given a new parent.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            FaceOption.LoadFaceForFormBase(this);

            // set program icon
            this.Icon = System.Drawing.Icon.FromHandle(ParamLists.ExtractIcon(0, Application.ExecutablePath, 0));
            // The ItemCountChange subscription keeps backImagePanel in step with the list from
            // here on.
            SetControlParent();
            downLoadListView1.ItemCountChange += new EventHandler(downLoadListView_ItemCountChange);
        }
        /// <summary>
        /// 如果Item数量大于0则隐藏backImagePanel 否则显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void downLoadListView_ItemCountChange(object sender, EventArgs e)
        {
            // Three items hide the placeholder panel; removing the last item brings the count back
            // to zero and shows the panel again.
            if (downLoadListView1.ItemCount > 0)
            {
                backImagePanel.Visible = false;
            }
            else
            {
                backImagePanel.Visible = true;
            }
        }

        /// <summary>
        /// 设置控件的父控件
        /// </summary>
        private void SetControlParent()
        {
            // Each control given a new parent keeps its designer Location, which now counts from
            // pic_main's client area, and its transparent background now paints pic_main.
            // backImagePanel and label1 are not moved and stay children of the form.
            PasteURL_Button.Parent = pic_main;
            MenuBtn.Parent = pic_main;
            Min_Button.Parent = pic_main;
            Close_Button.Parent = pic_main;
            downLoadListView1.Parent = pic_main;
            TitelLab.Parent = pic_main;
            OnPic.Parent = pic_main;
            OffPic.Parent = pic_main;
            oneKeyLab.Parent = pic_main;
            oneKeyLab2.Parent = pic_main;
            CopyrightLab.Parent = pic_main;
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            oneKeyLab.Cursor = System.Windows.Forms.Cursors.Default;
            oneKeyLab2.Cursor = System.Windows.Forms.Cursors.Hand; 
            // Centers the title on the form, for example (794 - 141) / 2 = 326. It uses the
            // label's width from before the text is replaced on the next line.
            TitelLab.Location = new System.Drawing.Point((this.Width - TitelLab.Width) / 2, TitelLab.Location.Y);
            TitelLab.Text =ProjectInfoManager.ReleaseInfo.CompanyName+" "+ ProjectInfoManager.ReleaseInfo.ProductName;
            #region 初始化一键下载设置按钮
            // Calling the handler with null arguments puts the switch in its off state:
            // ParamLists.IsOneKey is false, OffPic and oneKeyLab are shown, and oneKeyLab2 is
            // hidden.
            OnPic_Click(null, null);
            #endregion
            // BeginInvoke starts the check without holding up Load. The IAsyncResult is discarded
            // and EndInvoke is never called.
            ReadDelegate d = new ReadDelegate(CheckUpdateOnStart);
            d.BeginInvoke(null, null);
        }
        /// <summary>
        /// The update check at start, run through ReadDelegate off the UI thread.
        /// </summary>
        private void CheckUpdateOnStart()
        {
            // Runs off the UI thread and calls MsgBox.Show from there. If a cached installer
            // exists and its MD5 matches SysUp.UpdateMD5, the user is asked and the installer is
            // started. Any other outcome falls through to CallUpdateExe.
            if (SysUp.NeedUpdate())
            {
                #region
                if (File.Exists(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile))
                {
                    string md5 = ParamLists.GetMD5(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile);

                    if (md5 == SysUp.UpdateMD5)
                    {
                        if (MsgBox.Show("Information", "Your current version is not the latest\r" +
                            "Update now?", ShowMessage.MsgBtn.MsgYesNo,
                            ShowMessage.MsgPicBox.MsgPicInfo))
                        {
                            Process.Start(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile);
                        }
                        return;
                    }
                    else
                    {
                        // A hash mismatch removes the cached file and its .tmp partner, so the
                        // updater started below downloads it again rather than reusing it.
                        File.Delete(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile);
                        File.Delete(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile + ".tmp");
                    }
                }
                #endregion

                // If the form has no window handle yet, nothing is queued and the updater is not
                // started this time. From this worker thread InvokeRequired is true, so
                // CallUpdateExe is posted to the UI thread.
                if (this.IsHandleCreated)
                    if (this.InvokeRequired)
                    {
                        Action action = () =>
                        {
                            CallUpdateExe();
                            return;
                        };
                        this.BeginInvoke(action);
                    }
            }
        }

        /// <summary>
        /// Only a Text or OemText clipboard replaces ParamLists.VideoUrl. Otherwise the URL from
        /// the previous paste stays, and that URL is added again.
        /// </summary>
        private void PasteURL_Button_Click(object sender, EventArgs e)
        {
            // get clipboard data
            IDataObject data = Clipboard.GetDataObject();
            // clipboard accepted Data Format is Text and OemText; Mono gives no data object at all
            // for an empty clipboard
            if (data != null && (data.GetDataPresent(DataFormats.Text) || data.GetDataPresent(DataFormats.OemText)))
            {
                // object to string
                ParamLists.VideoUrl = data.GetData(DataFormats.Text).ToString().Trim();
            }
            string Url = ParamLists.VideoUrl;
            try
            {
                // An empty string only raises the warning. Any other URL is added with false and
                // empty strings for the other AddItem fields.
                if (Url != "")
                {
                    this.downLoadListView1.AddItem(Url, false, "", "", "", "", "","","");
                    // Treats the last child control as the newly added item. The as cast yields
                    // null if that child is not a DownLoadListItem.
                    if (this.downLoadListView1.Controls.Count > 0)
                    {
                        DownLoadListItem downloadItem = this.downLoadListView1.Controls[this.downLoadListView1.Controls.Count - 1] as DownLoadListItem;
                        this.downLoadListView1.SelectedItem = downloadItem;
                        this.downLoadListView1.ShowSelectedItem(this.downLoadListView1.SelectedItem);
                    }

                }
                else
                {
                    brileDex.Controls.MsgBox.Show("Message", "The path cannot be empty.", ShowMessage.MsgBtn.MsgOK, ShowMessage.MsgPicBox.MsgPicWarning);
                }
            }
            catch (Exception EX)
            {
                // Exceptions from AddItem or from selecting and showing the item end up here as an
                // error box.
                brileDex.Controls.MsgBox.Show("Error", EX.Message, ShowMessage.MsgBtn.MsgOK, ShowMessage.MsgPicBox.MsgPicError);
            }
        }
        #region 关于按钮事件
        private void Min_Button_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// SaveData only posts its work with BeginInvoke. That work runs once this thread pumps
        /// messages, which the modal ShowDialog does until the posted action closes the dialog.
        /// </summary>
        private void Close_Button_Click(object sender, EventArgs e)
        {
            Thread t = new Thread(new ThreadStart(SaveData));
            t.SetApartmentState(ApartmentState.STA);
            // set thread name
            t.Name = "InfraServiceThread";
            t.Start();
            try
            {
                Forms.Process = new FrmProcess();
                Forms.Process.lblLoad.Text = "Saving data for you, please hold on.";
                Forms.Process.Location = new Point(125, 150);
                Forms.Process.ShowDialog();
            }
            catch (Exception)
            { }
            // Ends the process once the dialog returns, or after it throws, whatever other threads
            // or windows are still open.
            System.Environment.Exit(0);
        }
        #endregion
        #region 关于窗体拖动
        /// <summary>
        /// 偏移量
        /// </summary>
        private Point mouseOffset;
        /// <summary>
        /// 鼠标是否按下
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// 设置窗口拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Stores the click point negated. For example, a click at (30,10) and a cursor
                // later at screen (530,310) put the form at (500,300).
                mouseOffset = new Point(-e.X, -e.Y);
                isMouseDown = true;
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button MouseDown sets this flag, and only a left-button MouseUp clears
            // it.
            if (isMouseDown)
            {
                //获取当前窗口的位置
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                Location = mousePos;
            }
        }

        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }
        #endregion

        #region LabelDrag
        /// <summary>
        /// Drag origin in label coordinates, shared by the handlers of TitelLab's mouse events.
        /// </summary>
        int startX, StartY;
        private void Label_MouseDown(object sender, MouseEventArgs e)
        {
            //every time when we press down the left button of the mouse, 
            //we just record the lcoation then we can compute the relative position in MouseMove event.
            //记录原始坐标
            if (e.Button == MouseButtons.Left)
            {
                startX = e.X;
                StartY = e.Y;
            }

        }

        private void Label_MouseMove(object sender, MouseEventArgs e)
        {
            //when the mouse moves, and the left button is pressed, we need to reset the form's location.
            //Note that: the x and y are the relative location, not absolute location.
            //当鼠标移动时，但左键为按下状态，移动窗体.
            if (e.Button == MouseButtons.Left)
            {
                // The label moves with the form, so each step is measured against the same grab
                // point. Grabbing at (5,5) and moving to (12,8) shifts the form by (+7,+3), which
                // puts the cursor back at (5,5) on the label.
                this.Left += e.X - startX;
                this.Top += e.Y - StartY;
            }
        }
        #endregion
        #region 工具菜单事件
        private void MenuBtn_Click(object sender, EventArgs e)
        {
            this.PointToScreen((sender as ImageButton).Location);
            // Opens the menu on the button at the point computed from the button's Location,
            // pushed 23 pixels down.
            contextMenuStrip1.Show((sender as ImageButton), (sender as ImageButton).PointToClient(this.PointToScreen((sender as ImageButton).Location)).X, (sender as ImageButton).PointToClient(this.PointToScreen((sender as ImageButton).Location)).Y + 23);
        }

        /// <summary>
        /// 关于按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutBtn_Click(object sender, EventArgs e)
        {
            // Modal, so the main form waits until About is closed.
            About aboutFrm = new About();
            aboutFrm.ShowDialog();
        }
        #endregion
        /// <summary>
        /// Turns one-key download on and shows oneKeyLab2, the hand-cursor label that opens the
        /// settings.
        /// </summary>
        private void OffPic_Click(object sender, EventArgs e)
        {
            OffPic.Visible = false;
            OnPic.Visible = true;
            ParamLists.IsOneKey = true;
            oneKeyLab.Visible = false;
            oneKeyLab2.Visible = true;
        }

        /// <summary>
        /// Turns one-key download off. MainForm_Load also calls it with null arguments to set the
        /// starting state.
        /// </summary>
        private void OnPic_Click(object sender, EventArgs e)
        {
            OnPic.Visible = false;
            OffPic.Visible = true;
            ParamLists.IsOneKey = false;
            oneKeyLab.Visible = true;
            oneKeyLab2.Visible = false;
        }
        

        private void oneKeyLab_Click(object sender, EventArgs e)
        {
            // The visibility test limits the settings dialog to the state in which one-key
            // download is on.
            if (oneKeyLab2.Visible)
            {
                settingFrm frm = new settingFrm();
                frm.ShowDialog();
            }
        }
        protected override void DefWndProc(ref Message m)
        {
            const int WM_NCACTIVATE = 0x0086;
            // Answers WM_NCACTIVATE with 1 without calling the default window procedure, so the
            // system does not redraw the non-client area when activation changes.
            if (m.Msg == WM_NCACTIVATE)
            {
                m.Result = (IntPtr)1;
            }
            else
                base.DefWndProc(ref m);
        }

        private void Home_Click(object sender, EventArgs e)
        {
            // Starts Internet Explorer by name and passes the product page as its argument.
            System.Diagnostics.Process.Start("Iexplore.exe", ProjectInfoManager.ReleaseInfo.ProductPage);
        }

        private void Support_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("Iexplore.exe", ProjectInfoManager.ReleaseInfo.SupportURL);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
        }      
        /// <summary>
        ///更新菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Update_Click(object sender, EventArgs e)
        {
            // Same asynchronous start as in MainForm_Load, so the menu click returns at once.
            ReadDelegate d = new ReadDelegate(UpdateProduct);
            d.BeginInvoke(null, null);

        }
        /// <summary>
        /// The update check of the Update menu, run through ReadDelegate off the UI thread.
        /// </summary>
        private void UpdateProduct()
        {
            #region
            // Unlike CheckUpdateOnStart, a cached file whose hash does not match is not deleted.
            // The updater is started through the same UI-thread hand-off.
            if (SysUp.NeedUpdate())
            {
                if (File.Exists(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile))
                {
                    string md5 = ParamLists.GetMD5(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile);

                    if (md5 == SysUp.UpdateMD5)
                    {
                        if (MsgBox.Show("Information", "Your current version is not the latest Update now?", ShowMessage.MsgBtn.MsgYesNo, ShowMessage.MsgPicBox.MsgPicInfo))
                        {
                            Process.Start(SysUp.tempUpdatePath + "\\" + SysUp.UpdateFile);
                        }
                        return;
                    }
                }
                // GetProcesses includes the current process, so a process with this name is found,
                // the hand-off is queued and the method returns.
                Process[] allprocess = Process.GetProcesses();
                foreach (Process p in allprocess)
                {
                    if (p.ProcessName == Process.GetCurrentProcess().ProcessName)
                    {
                        if (this.IsHandleCreated)
                            if (this.InvokeRequired)
                            {
                                Action action = () =>
                                {
                                    CallUpdateExe();
                                    return;
                                };
                                this.BeginInvoke(action);
                            }
                        return;
                    }
                }
                #endregion
            }
            else
                MsgBox.Show("Information", "Your current version is already the latest.", ShowMessage.MsgBtn.MsgOKCancel, ShowMessage.MsgPicBox.MsgPicWarning);
        }
        /// <summary>
        /// 调用更新程序
        /// </summary>
        private void CallUpdateExe()
        {
            // The updater is expected next to the executable. If it is missing, a message is shown
            // and nothing is started.
            string UpdateExe = Application.StartupPath + "\\DRM.Update.exe";
            if (!File.Exists(UpdateExe))
            {
                MsgBox.Show("Information", "File not found, file name is \"DRM.Update.exe\".", ShowMessage.MsgBtn.MsgOK, ShowMessage.MsgPicBox.MsgPicInfo);
                return;
            }

            // Builds pairs like Key=" value ". Tracing with v, a, f and m gives Version=" v"
            // ServerVersion=" a " IsAbsolutePath=" False " ServerFileName=" f " ServerFileMD5=" m
            // ". So Version gets no trailing space, and the bool shows as False.
            string Parameter = "DownloadFilePath=\" " + SysUp.tempUpdatePath + " \" ReleaseURL=\" " + ProjectInfoManager.ReleaseInfo.ReleaseURL + " \" UpgradeURL=\" " + ProjectInfoManager.ReleaseInfo.UpgradeURL
                + " \" Version=\" " + ProjectInfoManager.ReleaseInfo.Version;
            Parameter += "\" ServerVersion=\" " + SysUp.AutoVersion;
            Parameter += " \" IsAbsolutePath=\" " + false;
            Parameter += " \" ServerFileName=\" " + SysUp.UpdateFile;
            Parameter += " \" ServerFileMD5=\" " + SysUp.UpdateMD5 + " \"";
            try
            {
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = UpdateExe;
                info.Arguments = Parameter;
                // A failure to start is reported in a message box and not thrown.
                Process.Start(info);
            }
            catch (Exception ex)
            {
                MsgBox.Show("Information", "Failed to run DRM.Update.exe, error info:" + ex.Message, ShowMessage.MsgBtn.MsgOK, ShowMessage.MsgPicBox.MsgPicInfo);
            }
        }

        private void Help_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("Iexplore.exe", ProjectInfoManager.ReleaseInfo.ProductHelp);
        }
        /// <summary>
        /// Becomes true only in LoadForm's posted action, so later activations skip the loading
        /// step.
        /// </summary>
        private bool isSetWorkPath = false;
        private void MainForm_Activated(object sender, EventArgs e)
        {
            #region
            if (!isSetWorkPath)
            {
                // The dialog is created before the thread starts, so LoadForm finds Forms.Process
                // non-null and posts the close. ShowDialog then blocks until that happens, and
                // only after that is the list read from XML.
                Forms.Process = new FrmProcess();
                Thread t = new Thread(new ThreadStart(LoadForm));
                t.SetApartmentState(ApartmentState.STA);
                // set thread name
                t.Name = "InfraServiceThread";
                t.Start();
                Forms.Process.lblLoad.Text = "Loading program requisite file, please hold on.";
                Forms.Process.Location = new Point(125, 150);
                Forms.Process.ShowDialog();
                downLoadListView1.GetFromXML();
            }
            #endregion
        }
        private void LoadForm()
        {
            // Runs on the STA worker started by MainForm_Activated, pointing the work path at the
            // temp files directory.
            NativeMethods.SetWorkPath(ProjectInfoManager.SysSettingInfo.TempFilesDirectory);
            if (Forms.Process != null)
            {
                Action action = () =>
                {
                    // Forms.isFinish is true only while the dialog is being closed, and is reset
                    // right after. The flag and the dialog close are posted to the UI thread
                    // because both belong to it.
                    Forms.isFinish = true;
                    Forms.Process.Close();
                    isSetWorkPath = true;
                    Forms.isFinish = false;            
                };
                this.BeginInvoke(action);
            }
        }
        private void SaveData()
        {
            // Does no work on its own thread. Both the XML save and the dialog close are posted to
            // the UI thread that owns the list and the dialog. If Forms.Process is null, nothing
            // is saved.
            if (Forms.Process != null)
            {
                Action action = () =>
                {
                    downLoadListView1.AddToXML();
                    Forms.Process.Close();
                };
                this.BeginInvoke(action);
            }
        }
    }
}
