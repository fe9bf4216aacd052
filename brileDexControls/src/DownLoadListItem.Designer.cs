namespace brileDex.Controls
{
    partial class DownLoadListItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ThumbnailPic = new System.Windows.Forms.PictureBox();
            this.TitleLab = new CustControls.DRMLabel();
            this.UrlLink = new System.Windows.Forms.LinkLabel();
            this.progressBar = new brileDex.Controls.DownLoadProgressBar();
            this.SizeLab = new CustControls.DRMLabel();
            this.StatusLab = new CustControls.DRMLabel();
            this.PlayBtn = new brileDex.Controls.ImageButton();
            this.PauseBtn = new brileDex.Controls.ImageButton();
            this.DelBtn = new brileDex.Controls.ImageButton();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ThumbnailPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlayBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PauseBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // ThumbnailPic
            // 
            this.ThumbnailPic.BackColor = System.Drawing.Color.Black;
            this.ThumbnailPic.Location = new System.Drawing.Point(6, 6);
            this.ThumbnailPic.Name = "ThumbnailPic";
            this.ThumbnailPic.Size = new System.Drawing.Size(120, 71);
            this.ThumbnailPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ThumbnailPic.TabStop = false;
            this.ThumbnailPic.Click += new System.EventHandler(this.Item_Click);
            // 
            // TitleLab
            // 
            this.TitleLab.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.TitleLab.Location = new System.Drawing.Point(136, 8);
            this.TitleLab.Name = "TitleLab";
            this.TitleLab.Click += new System.EventHandler(this.Item_Click);
            // 
            // UrlLink
            // 
            this.UrlLink.AutoSize = true;
            this.UrlLink.Location = new System.Drawing.Point(136, 30);
            this.UrlLink.Name = "UrlLink";
            this.UrlLink.Visible = false;
            this.UrlLink.Click += new System.EventHandler(this.Item_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(136, 54);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(380, 14);
            this.progressBar.Click += new System.EventHandler(this.Item_Click);
            // 
            // SizeLab
            // 
            this.SizeLab.Location = new System.Drawing.Point(524, 54);
            this.SizeLab.Name = "SizeLab";
            this.SizeLab.Click += new System.EventHandler(this.Item_Click);
            // 
            // StatusLab
            // 
            this.StatusLab.Location = new System.Drawing.Point(524, 30);
            this.StatusLab.Name = "StatusLab";
            this.StatusLab.Click += new System.EventHandler(this.Item_Click);
            // 
            // PlayBtn
            // 
            this.PlayBtn.Location = new System.Drawing.Point(630, 28);
            this.PlayBtn.Name = "PlayBtn";
            this.PlayBtn.Size = new System.Drawing.Size(44, 26);
            this.PlayBtn.TabStop = false;
            this.PlayBtn.Click += new System.EventHandler(this.PlayBtn_Click);
            // 
            // PauseBtn
            // 
            this.PauseBtn.Location = new System.Drawing.Point(630, 28);
            this.PauseBtn.Name = "PauseBtn";
            this.PauseBtn.Size = new System.Drawing.Size(44, 26);
            this.PauseBtn.TabStop = false;
            this.PauseBtn.Visible = false;
            this.PauseBtn.Click += new System.EventHandler(this.PauseBtn_Click);
            // 
            // DelBtn
            // 
            this.DelBtn.Location = new System.Drawing.Point(680, 28);
            this.DelBtn.Name = "DelBtn";
            this.DelBtn.Size = new System.Drawing.Size(44, 26);
            this.DelBtn.TabStop = false;
            this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 300;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // DownLoadListItem
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ThumbnailPic);
            this.Controls.Add(this.TitleLab);
            this.Controls.Add(this.UrlLink);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.SizeLab);
            this.Controls.Add(this.StatusLab);
            this.Controls.Add(this.PlayBtn);
            this.Controls.Add(this.PauseBtn);
            this.Controls.Add(this.DelBtn);
            this.Name = "DownLoadListItem";
            this.Size = new System.Drawing.Size(733, 83);
            this.Click += new System.EventHandler(this.Item_Click);
            ((System.ComponentModel.ISupportInitialize)(this.ThumbnailPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlayBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PauseBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelBtn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox ThumbnailPic;
        private CustControls.DRMLabel TitleLab;
        public System.Windows.Forms.LinkLabel UrlLink;
        public brileDex.Controls.DownLoadProgressBar progressBar;
        private CustControls.DRMLabel SizeLab;
        private CustControls.DRMLabel StatusLab;
        private brileDex.Controls.ImageButton PlayBtn;
        private brileDex.Controls.ImageButton PauseBtn;
        private brileDex.Controls.ImageButton DelBtn;
        private System.Windows.Forms.Timer progressTimer;
    }
}
