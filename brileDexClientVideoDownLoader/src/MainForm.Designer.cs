namespace brileDex.Client.VideoDownLoader
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (System.Exception)
            { }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            brileDex.Controls.ImageButton.ImageType imageType1 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType2 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType3 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType4 = new brileDex.Controls.ImageButton.ImageType();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TitelLab = new CustControls.DRMLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Update = new System.Windows.Forms.ToolStripMenuItem();
            this.Home = new System.Windows.Forms.ToolStripMenuItem();
            this.Support = new System.Windows.Forms.ToolStripMenuItem();
            this.About = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyrightLab = new CustControls.DRMLabel();
            this.backImagePanel = new System.Windows.Forms.Panel();
            this.OnPic = new System.Windows.Forms.PictureBox();
            this.OffPic = new System.Windows.Forms.PictureBox();
            this.oneKeyLab = new CustControls.DRMLabel();
            this.label1 = new CustControls.DRMLabel();
            this.downLoadListView1 = new brileDex.Controls.DownLoadListView();
            this.Close_Button = new brileDex.Controls.ImageButton();
            this.Min_Button = new brileDex.Controls.ImageButton();
            this.MenuBtn = new brileDex.Controls.ImageButton();
            this.PasteURL_Button = new brileDex.Controls.ImageButton();
            this.oneKeyLab2 = new CustControls.DRMLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).BeginInit();
            this.pic_main.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OnPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Close_Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Min_Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasteURL_Button)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_main
            // 
            this.pic_main.Size = new System.Drawing.Size(121, 45);
            // 
            // btn_min
            // 
            this.btn_min.Visible = false;
            // 
            // btn_close
            // 
            this.btn_close.Visible = false;
            // 
            // TitelLab
            // 
            this.TitelLab.BackColor = System.Drawing.Color.Transparent;
            this.TitelLab.Location = new System.Drawing.Point(270, 10);
            this.TitelLab.Name = "TitelLab";
            this.TitelLab.Size = new System.Drawing.Size(141, 14);
            this.TitelLab.TabIndex = 44;
            this.TitelLab.Text = "brileDex Video Downloader";
            this.TitelLab.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            this.TitelLab.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Label_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Help,
            this.Update,
            this.Home,
            this.Support,
            this.About});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(124, 114);
            // 
            // Help
            // 
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(123, 22);
            this.Help.Text = "Help";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // Update
            // 
            this.Update.Name = "Update";
            this.Update.Size = new System.Drawing.Size(123, 22);
            this.Update.Text = "Update";
            this.Update.Click += new System.EventHandler(this.Update_Click);
            // 
            // Home
            // 
            this.Home.Name = "Home";
            this.Home.Size = new System.Drawing.Size(123, 22);
            this.Home.Text = "Home";
            this.Home.Click += new System.EventHandler(this.Home_Click);
            // 
            // Support
            // 
            this.Support.Name = "Support";
            this.Support.Size = new System.Drawing.Size(123, 22);
            this.Support.Text = "Support";
            this.Support.Click += new System.EventHandler(this.Support_Click);
            // 
            // About
            // 
            this.About.Name = "About";
            this.About.Size = new System.Drawing.Size(123, 22);
            this.About.Text = "About";
            this.About.Click += new System.EventHandler(this.AboutBtn_Click);
            // 
            // CopyrightLab
            // 
            this.CopyrightLab.BackColor = System.Drawing.Color.Transparent;
            this.CopyrightLab.Location = new System.Drawing.Point(344, 399);
            this.CopyrightLab.Name = "CopyrightLab";
            this.CopyrightLab.Size = new System.Drawing.Size(290, 14);
            this.CopyrightLab.TabIndex = 57;
            this.CopyrightLab.Text = "Copyright© 2008-2013 Calvano. All Rights Reserved.";
            // 
            // backImagePanel
            // 
            this.backImagePanel.Location = new System.Drawing.Point(564, 180);
            this.backImagePanel.Name = "backImagePanel";
            this.backImagePanel.Size = new System.Drawing.Size(160, 123);
            this.backImagePanel.TabIndex = 58;
            // 
            // OnPic
            // 
            this.OnPic.BackColor = System.Drawing.Color.Transparent;
            this.OnPic.Location = new System.Drawing.Point(646, 89);
            this.OnPic.Name = "OnPic";
            this.OnPic.Size = new System.Drawing.Size(49, 30);
            this.OnPic.TabIndex = 60;
            this.OnPic.TabStop = false;
            this.OnPic.Click += new System.EventHandler(this.OnPic_Click);
            // 
            // OffPic
            // 
            this.OffPic.BackColor = System.Drawing.Color.Transparent;
            this.OffPic.Location = new System.Drawing.Point(702, 86);
            this.OffPic.Name = "OffPic";
            this.OffPic.Size = new System.Drawing.Size(52, 33);
            this.OffPic.TabIndex = 61;
            this.OffPic.TabStop = false;
            this.OffPic.Click += new System.EventHandler(this.OffPic_Click);
            // 
            // oneKeyLab
            // 
            this.oneKeyLab.BackColor = System.Drawing.Color.Transparent;
            this.oneKeyLab.ForeColor = System.Drawing.Color.White;
            this.oneKeyLab.Location = new System.Drawing.Point(595, 86);
            this.oneKeyLab.Name = "oneKeyLab";
            this.oneKeyLab.Size = new System.Drawing.Size(0, 12);
            this.oneKeyLab.TabIndex = 62;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(580, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 62;
            // 
            // downLoadListView1
            // 
            this.downLoadListView1.AutoScroll = true;
            this.downLoadListView1.BackColor = System.Drawing.Color.Transparent;
            this.downLoadListView1.ElementColumnSpancing = 2;
            this.downLoadListView1.ElementLineSpacing = 2;
            this.downLoadListView1.Location = new System.Drawing.Point(158, 164);
            this.downLoadListView1.Name = "downLoadListView1";
            this.downLoadListView1.SelectedItem = null;
            this.downLoadListView1.Size = new System.Drawing.Size(114, 109);
            this.downLoadListView1.TabIndex = 63;
            // 
            // Close_Button
            // 
            this.Close_Button.BackColor = System.Drawing.Color.Transparent;
            imageType1.DisableImage = null;
            imageType1.DownImage = null;
            imageType1.HoverImage = null;
            imageType1.NormalImage = null;
            imageType1.UpImage = null;
            this.Close_Button.BackControlImage = imageType1;
            this.Close_Button.ButtonState = null;
            this.Close_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Close_Button.DisabledImage = null;
            this.Close_Button.DownImage = null;
            this.Close_Button.HoverImage = null;
            this.Close_Button.Location = new System.Drawing.Point(745, 9);
            this.Close_Button.Name = "Close_Button";
            this.Close_Button.NormalImage = null;
            this.Close_Button.Size = new System.Drawing.Size(37, 35);
            this.Close_Button.TabIndex = 56;
            this.Close_Button.TabStop = false;
            this.Close_Button.UpImage = null;
            this.Close_Button.Click += new System.EventHandler(this.Close_Button_Click);
            // 
            // Min_Button
            // 
            this.Min_Button.BackColor = System.Drawing.Color.Transparent;
            imageType2.DisableImage = null;
            imageType2.DownImage = null;
            imageType2.HoverImage = null;
            imageType2.NormalImage = null;
            imageType2.UpImage = null;
            this.Min_Button.BackControlImage = imageType2;
            this.Min_Button.ButtonState = null;
            this.Min_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Min_Button.DisabledImage = null;
            this.Min_Button.DownImage = null;
            this.Min_Button.HoverImage = null;
            this.Min_Button.Location = new System.Drawing.Point(702, 11);
            this.Min_Button.Name = "Min_Button";
            this.Min_Button.NormalImage = null;
            this.Min_Button.Size = new System.Drawing.Size(37, 35);
            this.Min_Button.TabIndex = 55;
            this.Min_Button.TabStop = false;
            this.Min_Button.UpImage = null;
            this.Min_Button.Click += new System.EventHandler(this.Min_Button_Click);
            // 
            // MenuBtn
            // 
            this.MenuBtn.BackColor = System.Drawing.Color.Transparent;
            imageType3.DisableImage = null;
            imageType3.DownImage = null;
            imageType3.HoverImage = null;
            imageType3.NormalImage = null;
            imageType3.UpImage = null;
            this.MenuBtn.BackControlImage = imageType3;
            this.MenuBtn.ButtonState = null;
            this.MenuBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.MenuBtn.DisabledImage = null;
            this.MenuBtn.DownImage = null;
            this.MenuBtn.HoverImage = null;
            this.MenuBtn.Location = new System.Drawing.Point(659, 11);
            this.MenuBtn.Name = "MenuBtn";
            this.MenuBtn.NormalImage = null;
            this.MenuBtn.Size = new System.Drawing.Size(37, 35);
            this.MenuBtn.TabIndex = 54;
            this.MenuBtn.TabStop = false;
            this.MenuBtn.UpImage = null;
            this.MenuBtn.Click += new System.EventHandler(this.MenuBtn_Click);
            // 
            // PasteURL_Button
            // 
            this.PasteURL_Button.BackColor = System.Drawing.Color.Transparent;
            imageType4.DisableImage = null;
            imageType4.DownImage = null;
            imageType4.HoverImage = null;
            imageType4.NormalImage = null;
            imageType4.UpImage = null;
            this.PasteURL_Button.BackControlImage = imageType4;
            this.PasteURL_Button.ButtonState = null;
            this.PasteURL_Button.DialogResult = System.Windows.Forms.DialogResult.None;
            this.PasteURL_Button.DisabledImage = null;
            this.PasteURL_Button.DownImage = null;
            this.PasteURL_Button.HoverImage = null;
            this.PasteURL_Button.Location = new System.Drawing.Point(58, 29);
            this.PasteURL_Button.Name = "PasteURL_Button";
            this.PasteURL_Button.NormalImage = null;
            this.PasteURL_Button.Size = new System.Drawing.Size(85, 41);
            this.PasteURL_Button.TabIndex = 52;
            this.PasteURL_Button.TabStop = false;
            this.PasteURL_Button.UpImage = null;
            this.PasteURL_Button.Click += new System.EventHandler(this.PasteURL_Button_Click);
            // 
            // oneKeyLab2
            // 
            this.oneKeyLab2.BackColor = System.Drawing.Color.Transparent;
            this.oneKeyLab2.ForeColor = System.Drawing.Color.White;
            this.oneKeyLab2.Location = new System.Drawing.Point(524, 86);
            this.oneKeyLab2.Name = "oneKeyLab2";
            this.oneKeyLab2.Size = new System.Drawing.Size(43, 15);
            this.oneKeyLab2.TabIndex = 64;
            this.oneKeyLab2.Click += new System.EventHandler(this.oneKeyLab_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 471);
            this.Controls.Add(this.oneKeyLab2);
            this.Controls.Add(this.downLoadListView1);
            this.Controls.Add(this.oneKeyLab);
            this.Controls.Add(this.OffPic);
            this.Controls.Add(this.OnPic);
            this.Controls.Add(this.backImagePanel);
            this.Controls.Add(this.CopyrightLab);
            this.Controls.Add(this.Close_Button);
            this.Controls.Add(this.Min_Button);
            this.Controls.Add(this.MenuBtn);
            this.Controls.Add(this.PasteURL_Button);
            this.Controls.Add(this.TitelLab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LoveV Downloader";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            this.Controls.SetChildIndex(this.pic_main, 0);
            this.Controls.SetChildIndex(this.TitelLab, 0);
            this.Controls.SetChildIndex(this.PasteURL_Button, 0);
            this.Controls.SetChildIndex(this.MenuBtn, 0);
            this.Controls.SetChildIndex(this.Min_Button, 0);
            this.Controls.SetChildIndex(this.Close_Button, 0);
            this.Controls.SetChildIndex(this.CopyrightLab, 0);
            this.Controls.SetChildIndex(this.backImagePanel, 0);
            this.Controls.SetChildIndex(this.OnPic, 0);
            this.Controls.SetChildIndex(this.OffPic, 0);
            this.Controls.SetChildIndex(this.oneKeyLab, 0);
            this.Controls.SetChildIndex(this.downLoadListView1, 0);
            this.Controls.SetChildIndex(this.oneKeyLab2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).EndInit();
            this.pic_main.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OnPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Close_Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Min_Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasteURL_Button)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CustControls.DRMLabel TitelLab;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Update;
        private System.Windows.Forms.ToolStripMenuItem Home;
        private System.Windows.Forms.ToolStripMenuItem Support;
        private System.Windows.Forms.ToolStripMenuItem About;
        private brileDex.Controls.ImageButton PasteURL_Button;
        private brileDex.Controls.ImageButton MenuBtn;
        private brileDex.Controls.ImageButton Min_Button;
        private brileDex.Controls.ImageButton Close_Button;
        private CustControls.DRMLabel CopyrightLab;
        private System.Windows.Forms.Panel backImagePanel;
        private System.Windows.Forms.PictureBox OnPic;
        private System.Windows.Forms.PictureBox OffPic;
        private CustControls.DRMLabel oneKeyLab;
        private CustControls.DRMLabel label1;
        private brileDex.Controls.DownLoadListView downLoadListView1;
        private System.Windows.Forms.ToolStripMenuItem Help;
        private CustControls.DRMLabel oneKeyLab2;
    }
}
