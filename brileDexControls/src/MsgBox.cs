/*
 * Defines the button and icon choices and a modal message form built from them. The private
 * constructor lets the designer code create the controls, then sets the caption, text, system icon
 * and button captions from the two enums. The static Show is the only way to create the form, and
 * it returns whether the dialog closed with OK. A call from another thread is first moved onto the
 * UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ShowMessage;

namespace ShowMessage
{
    /// <summary>
    /// 消息框按钮
    /// </summary>
    public enum MsgBtn
    {
        MsgOK,
        MsgYesNo,
        MsgOKCancel,
    }

    /// <summary>
    /// 消息框图标
    /// </summary>
    public enum MsgPicBox
    {
        MsgPicInfo,
        MsgPicWarning,
        MsgPicError,
    }
}

namespace brileDex.Controls
{
    /// <summary>
    /// A modal box with a caption, a text, an icon and OK, Yes/No or OK/Cancel.
    /// </summary>
    public class MsgBox : Form
    {
        private PictureBox picIcon;
        private Label lblText;
        private Button btnYes;
        private Button btnNo;

        private MsgBox(string caption, string text, MsgBtn msgBtn, MsgPicBox msgPic)
        {
            // This must run first because it creates the controls that the lines below set.
            InitializeComponent();
            this.Text = caption;
            this.lblText.Text = text;
            switch (msgPic)
            {
                case MsgPicBox.MsgPicWarning:
                    this.picIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case MsgPicBox.MsgPicError:
                    this.picIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                // MsgPicInfo and any value outside the enum get the information icon.
                default:
                    this.picIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
            }
            switch (msgBtn)
            {
                case MsgBtn.MsgYesNo:
                    // btnYes keeps the designer's DialogResult OK and btnNo keeps Cancel, so Yes
                    // reads as true and No as false, just as OK and Cancel do.
                    this.btnYes.Text = "Yes";
                    this.btnNo.Text = "No";
                    break;
                case MsgBtn.MsgOKCancel:
                    // btnYes keeps the designer text "OK".
                    this.btnNo.Text = "Cancel";
                    break;
                default:
                    this.btnNo.Visible = false;
                    // With a single button, OK takes the right-hand place that the hidden button
                    // held, at (265, 84).
                    this.btnYes.Location = this.btnNo.Location;
                    break;
            }
        }

        /// <summary>
        /// Shows the box modally and returns true for OK or Yes. Called from a worker thread, it
        /// runs on the thread of the program's first open form and waits for the answer there.
        /// </summary>
        public static bool Show(string caption, string text, MsgBtn msgBtn, MsgPicBox msgPic)
        {
            // When no form is open, the box is shown on the calling thread with no switch of
            // thread.
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner != null && owner.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has run the call. In that nested
                // call InvokeRequired is false, so it falls through and shows the box.
                return (bool)owner.Invoke(new Func<bool>(() => Show(caption, text, msgBtn, msgPic)));
            }
            using (MsgBox box = new MsgBox(caption, text, msgBtn, msgPic))
            {
                // Closing from the title bar gives Cancel, so it returns false.
                return box.ShowDialog() == DialogResult.OK;
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(16, 16);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.TabStop = false;
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(60, 16);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(280, 60);
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnYes.Location = new System.Drawing.Point(184, 84);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 25);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "OK";
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.Location = new System.Drawing.Point(265, 84);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 25);
            this.btnNo.TabIndex = 1;
            // 
            // MsgBox
            // 
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(356, 121);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MsgBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
