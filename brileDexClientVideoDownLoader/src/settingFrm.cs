/*
 * A settings dialog for choosing one of three quality options and an output folder, which it
 * stores in the shared static fields of ParamLists. On load it copies the current shared values
 * into a saved pair (tempIndex, tempPath) and a working pair (selectIndex, selectPath). The option
 * handlers and the folder picker change only the working pair and the visible controls. Confirm
 * writes the working pair back, while exit writes the saved pair back, so the shared values end as
 * they were read at load.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using CustControls;
using FaceManager;
using PublicUntility;

namespace brileDex.Client.VideoDownLoader
{
    public partial class settingFrm : FormBase
    {
        /// <summary>
        /// Snapshot taken at load, written back by ExitBtn_Click to undo any changes.
        /// </summary>
        private int tempIndex;
        /// <summary>
        /// Working choice, 1 to 3, set by the radio handlers and written out by YesBtn_Click.
        /// </summary>
        private int selectIndex;
        private string tempPath;
        private string selectPath;

        public settingFrm()
        {
            InitializeComponent();
            FaceOption.LoadFaceForFormBase(this);
            // Must follow InitializeComponent, which creates the controls being reparented.
            this.setControlParent();
            this.Icon = Icon.FromHandle(PublicUntility.ParamLists.ExtractIcon(0, Application.ExecutablePath, 0));
        }

        private void setControlParent()
        {
            // Reparenting onto pic_main makes these transparent-backed controls draw over pic_main
            // rather than the form.
            this.ExitBtn.Parent = this.pic_main;
            this.QualityLab.Parent = this.pic_main;
            this.selBtn1.Parent = this.pic_main;
            this.selBtn2.Parent = this.pic_main;
            this.selBtn3.Parent = this.pic_main;
            this.unselBtn1.Parent = this.pic_main;
            this.unselBtn2.Parent = this.pic_main;
            this.unselBtn3.Parent = this.pic_main;
            this.radioLab1.Parent = this.pic_main;
            this.radioLab2.Parent = this.pic_main;
            this.radioLab3.Parent = this.pic_main;
            this.OutputLab.Parent = this.pic_main;
            this.PathLab.Parent = this.pic_main;
            this.OpenfileBtn.Parent = this.pic_main;
            this.YesBtn.Parent = this.pic_main;
            this.TitleLab.Parent = this.pic_main;
        }

        /// <summary>
        /// Each option has a selected and an unselected image button, and exactly one of each pair
        /// is left visible.
        /// </summary>
        private void radio1_Click(object sender, EventArgs e)
        {
            this.selBtn1.Visible = true;
            this.unselBtn1.Visible = false;
            this.selBtn2.Visible = false;
            this.unselBtn2.Visible = true;
            this.selBtn3.Visible = false;
            this.unselBtn3.Visible = true;
            this.selectIndex = 1;
        }

        private void radio2_Click(object sender, EventArgs e)
        {
            this.selBtn1.Visible = false;
            this.unselBtn1.Visible = true;
            this.selBtn2.Visible = true;
            this.unselBtn2.Visible = false;
            this.selBtn3.Visible = false;
            this.unselBtn3.Visible = true;
            this.selectIndex = 2;
        }

        private void radio3_Click(object sender, EventArgs e)
        {
            this.selBtn1.Visible = false;
            this.unselBtn1.Visible = true;
            this.selBtn2.Visible = false;
            this.unselBtn2.Visible = true;
            this.selBtn3.Visible = true;
            this.unselBtn3.Visible = false;
            this.selectIndex = 3;
        }

        private void settingFrm_Load(object sender, EventArgs e)
        {
            this.selectPath = this.tempPath = this.PathLab.Text = PublicUntility.ParamLists.DefaultDownSavePath;
            PathLab.TextAlign = ContentAlignment.MiddleLeft;
            this.selectIndex = this.tempIndex = PublicUntility.ParamLists.oneKeyIndex;
            // A stored index outside 1 to 3 toggles no button pair, and selectIndex keeps that
            // value.
            if (PublicUntility.ParamLists.oneKeyIndex == 1)
            {
                radio1_Click(sender, e);
            }
            else if (PublicUntility.ParamLists.oneKeyIndex == 2)
            {
                radio2_Click(sender, e);
            }
            else if (PublicUntility.ParamLists.oneKeyIndex == 3)
            {
                radio3_Click(sender, e);
            }
        }

        private void OpenfileBtn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fdlg = new FolderBrowserDialog();
            fdlg.ShowNewFolderButton = true;
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                string tempFile = fdlg.SelectedPath;
                // Only the label is shortened. A 50-character path shows its first 38 characters
                // plus "...", 41 in all.
                if (tempFile.Length > 38)
                {
                    tempFile = (tempFile.Substring(0, 38) + "...");
                }
                this.PathLab.Text = tempFile;
                // The full path is kept with a trailing backslash. If the dialog is cancelled, the
                // label and selectPath stay unchanged.
                this.selectPath = fdlg.SelectedPath + "\\";
            }
            fdlg.Dispose();
        }

        private void ExitBtn_Click(object sender, EventArgs e)
        {
            // Restores the values read at load, discarding the working choice.
            PublicUntility.ParamLists.oneKeyIndex = this.tempIndex;
            PublicUntility.ParamLists.DefaultDownSavePath = this.tempPath;
            this.Close();
        }

        private void YesBtn_Click(object sender, EventArgs e)
        {
            // Commits the working choice, including a folder picked without changing the option.
            PublicUntility.ParamLists.oneKeyIndex = this.selectIndex;
            PublicUntility.ParamLists.DefaultDownSavePath = this.selectPath;
            this.Close();
        }

    }
}
