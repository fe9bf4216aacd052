namespace brileDex.Client.VideoDownLoader.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}

namespace brileDex.Client.VideoDownLoader
{
    partial class settingFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            brileDex.Controls.ImageButton.ImageType imageType1 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType2 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType3 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType4 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType5 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType6 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType7 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType8 = new brileDex.Controls.ImageButton.ImageType();
            brileDex.Controls.ImageButton.ImageType imageType9 = new brileDex.Controls.ImageButton.ImageType();
            this.selBtn1 = new brileDex.Controls.ImageButton();
            this.QualityLab = new CustControls.DRMLabel();
            this.radioLab1 = new CustControls.DRMLabel();
            this.radioLab2 = new CustControls.DRMLabel();
            this.selBtn2 = new brileDex.Controls.ImageButton();
            this.radioLab3 = new CustControls.DRMLabel();
            this.selBtn3 = new brileDex.Controls.ImageButton();
            this.OutputLab = new CustControls.DRMLabel();
            this.PathLab = new CustControls.DRMLabel();
            this.OpenfileBtn = new brileDex.Controls.ImageButton();
            this.YesBtn = new brileDex.Controls.ImageButton();
            this.ExitBtn = new brileDex.Controls.ImageButton();
            this.unselBtn3 = new brileDex.Controls.ImageButton();
            this.unselBtn2 = new brileDex.Controls.ImageButton();
            this.unselBtn1 = new brileDex.Controls.ImageButton();
            this.TitleLab = new CustControls.DRMLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).BeginInit();
            this.pic_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selBtn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selBtn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selBtn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenfileBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YesBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExitBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unselBtn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unselBtn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unselBtn1)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_min
            // 
            this.btn_min.Visible = false;
            // 
            // btn_close
            // 
            this.btn_close.Visible = false;
            // 
            // selBtn1
            // 
            this.selBtn1.BackColor = System.Drawing.Color.Transparent;
            imageType1.DisableImage = null;
            imageType1.DownImage = null;
            imageType1.HoverImage = null;
            imageType1.NormalImage = null;
            imageType1.UpImage = null;
            this.selBtn1.BackControlImage = imageType1;
            this.selBtn1.ButtonState = null;
            this.selBtn1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.selBtn1.DisabledImage = null;
            this.selBtn1.DownImage = null;
            this.selBtn1.HoverImage = null;
            this.selBtn1.Location = new System.Drawing.Point(81, 77);
            this.selBtn1.Name = "selBtn1";
            this.selBtn1.NormalImage = null;
            this.selBtn1.Size = new System.Drawing.Size(37, 32);
            this.selBtn1.TabIndex = 1;
            this.selBtn1.TabStop = false;
            this.selBtn1.UpImage = null;
            this.selBtn1.Click += new System.EventHandler(this.radio1_Click);
            // 
            // QualityLab
            // 
            this.QualityLab.BackColor = System.Drawing.Color.Transparent;
            this.QualityLab.Location = new System.Drawing.Point(12, 73);
            this.QualityLab.Name = "QualityLab";
            this.QualityLab.Size = new System.Drawing.Size(54, 14);
            this.QualityLab.TabIndex = 2;
            this.QualityLab.Text = "Quality:";
            // 
            // radioLab1
            // 
            this.radioLab1.BackColor = System.Drawing.Color.Transparent;
            this.radioLab1.Location = new System.Drawing.Point(167, 77);
            this.radioLab1.Name = "radioLab1";
            this.radioLab1.Size = new System.Drawing.Size(79, 14);
            this.radioLab1.TabIndex = 3;
            this.radioLab1.Text = "Best quality";
            this.radioLab1.Click += new System.EventHandler(this.radio1_Click);
            // 
            // radioLab2
            // 
            this.radioLab2.BackColor = System.Drawing.Color.Transparent;
            this.radioLab2.Location = new System.Drawing.Point(167, 115);
            this.radioLab2.Name = "radioLab2";
            this.radioLab2.Size = new System.Drawing.Size(116, 14);
            this.radioLab2.TabIndex = 5;
            this.radioLab2.Text = "Optimal parameters";
            this.radioLab2.Click += new System.EventHandler(this.radio2_Click);
            // 
            // selBtn2
            // 
            this.selBtn2.BackColor = System.Drawing.Color.Transparent;
            imageType2.DisableImage = null;
            imageType2.DownImage = null;
            imageType2.HoverImage = null;
            imageType2.NormalImage = null;
            imageType2.UpImage = null;
            this.selBtn2.BackControlImage = imageType2;
            this.selBtn2.ButtonState = null;
            this.selBtn2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.selBtn2.DisabledImage = null;
            this.selBtn2.DownImage = null;
            this.selBtn2.HoverImage = null;
            this.selBtn2.Location = new System.Drawing.Point(80, 111);
            this.selBtn2.Name = "selBtn2";
            this.selBtn2.NormalImage = null;
            this.selBtn2.Size = new System.Drawing.Size(37, 32);
            this.selBtn2.TabIndex = 4;
            this.selBtn2.TabStop = false;
            this.selBtn2.UpImage = null;
            this.selBtn2.Click += new System.EventHandler(this.radio2_Click);
            // 
            // radioLab3
            // 
            this.radioLab3.BackColor = System.Drawing.Color.Transparent;
            this.radioLab3.Location = new System.Drawing.Point(167, 153);
            this.radioLab3.Name = "radioLab3";
            this.radioLab3.Size = new System.Drawing.Size(79, 14);
            this.radioLab3.TabIndex = 7;
            this.radioLab3.Text = "Minimal size";
            this.radioLab3.Click += new System.EventHandler(this.radio3_Click);
            // 
            // selBtn3
            // 
            this.selBtn3.BackColor = System.Drawing.Color.Transparent;
            imageType3.DisableImage = null;
            imageType3.DownImage = null;
            imageType3.HoverImage = null;
            imageType3.NormalImage = null;
            imageType3.UpImage = null;
            this.selBtn3.BackControlImage = imageType3;
            this.selBtn3.ButtonState = null;
            this.selBtn3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.selBtn3.DisabledImage = null;
            this.selBtn3.DownImage = null;
            this.selBtn3.HoverImage = null;
            this.selBtn3.Location = new System.Drawing.Point(80, 149);
            this.selBtn3.Name = "selBtn3";
            this.selBtn3.NormalImage = null;
            this.selBtn3.Size = new System.Drawing.Size(37, 32);
            this.selBtn3.TabIndex = 6;
            this.selBtn3.TabStop = false;
            this.selBtn3.UpImage = null;
            this.selBtn3.Click += new System.EventHandler(this.radio3_Click);
            // 
            // OutputLab
            // 
            this.OutputLab.BackColor = System.Drawing.Color.Transparent;
            this.OutputLab.Location = new System.Drawing.Point(19, 206);
            this.OutputLab.Name = "OutputLab";
            this.OutputLab.Size = new System.Drawing.Size(48, 14);
            this.OutputLab.TabIndex = 8;
            this.OutputLab.Text = "Output:";
            // 
            // PathLab
            // 
            this.PathLab.BackColor = System.Drawing.Color.Transparent;
            this.PathLab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PathLab.Location = new System.Drawing.Point(76, 206);
            this.PathLab.Name = "PathLab";
            this.PathLab.Size = new System.Drawing.Size(24, 14);
            this.PathLab.TabIndex = 9;
            // 
            // OpenfileBtn
            // 
            this.OpenfileBtn.BackColor = System.Drawing.Color.Transparent;
            imageType4.DisableImage = null;
            imageType4.DownImage = null;
            imageType4.HoverImage = null;
            imageType4.NormalImage = null;
            imageType4.UpImage = null;
            this.OpenfileBtn.BackControlImage = imageType4;
            this.OpenfileBtn.ButtonState = null;
            this.OpenfileBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OpenfileBtn.DisabledImage = null;
            this.OpenfileBtn.DownImage = null;
            this.OpenfileBtn.HoverImage = null;
            this.OpenfileBtn.Location = new System.Drawing.Point(213, 186);
            this.OpenfileBtn.Name = "OpenfileBtn";
            this.OpenfileBtn.NormalImage = null;
            this.OpenfileBtn.Size = new System.Drawing.Size(37, 32);
            this.OpenfileBtn.TabIndex = 11;
            this.OpenfileBtn.TabStop = false;
            this.OpenfileBtn.UpImage = null;
            this.OpenfileBtn.Click += new System.EventHandler(this.OpenfileBtn_Click);
            // 
            // YesBtn
            // 
            this.YesBtn.BackColor = System.Drawing.Color.Transparent;
            imageType5.DisableImage = null;
            imageType5.DownImage = null;
            imageType5.HoverImage = null;
            imageType5.NormalImage = null;
            imageType5.UpImage = null;
            this.YesBtn.BackControlImage = imageType5;
            this.YesBtn.ButtonState = null;
            this.YesBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.YesBtn.DisabledImage = null;
            this.YesBtn.DownImage = null;
            this.YesBtn.HoverImage = null;
            this.YesBtn.Location = new System.Drawing.Point(213, 224);
            this.YesBtn.Name = "YesBtn";
            this.YesBtn.NormalImage = null;
            this.YesBtn.Size = new System.Drawing.Size(37, 32);
            this.YesBtn.TabIndex = 12;
            this.YesBtn.TabStop = false;
            this.YesBtn.Text = "Confirm";
            this.YesBtn.UpImage = null;
            this.YesBtn.Click += new System.EventHandler(this.YesBtn_Click);
            // 
            // ExitBtn
            // 
            this.ExitBtn.BackColor = System.Drawing.Color.Transparent;
            imageType6.DisableImage = null;
            imageType6.DownImage = null;
            imageType6.HoverImage = null;
            imageType6.NormalImage = null;
            imageType6.UpImage = null;
            this.ExitBtn.BackControlImage = imageType6;
            this.ExitBtn.ButtonState = null;
            this.ExitBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ExitBtn.DisabledImage = null;
            this.ExitBtn.DownImage = null;
            this.ExitBtn.HoverImage = null;
            this.ExitBtn.Location = new System.Drawing.Point(235, 3);
            this.ExitBtn.Name = "ExitBtn";
            this.ExitBtn.NormalImage = null;
            this.ExitBtn.Size = new System.Drawing.Size(37, 32);
            this.ExitBtn.TabIndex = 14;
            this.ExitBtn.TabStop = false;
            this.ExitBtn.UpImage = null;
            this.ExitBtn.Click += new System.EventHandler(this.ExitBtn_Click);
            // 
            // unselBtn3
            // 
            this.unselBtn3.BackColor = System.Drawing.Color.Transparent;
            imageType7.DisableImage = null;
            imageType7.DownImage = null;
            imageType7.HoverImage = null;
            imageType7.NormalImage = null;
            imageType7.UpImage = null;
            this.unselBtn3.BackControlImage = imageType7;
            this.unselBtn3.ButtonState = null;
            this.unselBtn3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.unselBtn3.DisabledImage = null;
            this.unselBtn3.DownImage = null;
            this.unselBtn3.HoverImage = null;
            this.unselBtn3.Location = new System.Drawing.Point(124, 153);
            this.unselBtn3.Name = "unselBtn3";
            this.unselBtn3.NormalImage = null;
            this.unselBtn3.Size = new System.Drawing.Size(37, 32);
            this.unselBtn3.TabIndex = 17;
            this.unselBtn3.TabStop = false;
            this.unselBtn3.UpImage = null;
            this.unselBtn3.Click += new System.EventHandler(this.radio3_Click);
            // 
            // unselBtn2
            // 
            this.unselBtn2.BackColor = System.Drawing.Color.Transparent;
            imageType8.DisableImage = null;
            imageType8.DownImage = null;
            imageType8.HoverImage = null;
            imageType8.NormalImage = null;
            imageType8.UpImage = null;
            this.unselBtn2.BackControlImage = imageType8;
            this.unselBtn2.ButtonState = null;
            this.unselBtn2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.unselBtn2.DisabledImage = null;
            this.unselBtn2.DownImage = null;
            this.unselBtn2.HoverImage = null;
            this.unselBtn2.Location = new System.Drawing.Point(124, 115);
            this.unselBtn2.Name = "unselBtn2";
            this.unselBtn2.NormalImage = null;
            this.unselBtn2.Size = new System.Drawing.Size(37, 32);
            this.unselBtn2.TabIndex = 16;
            this.unselBtn2.TabStop = false;
            this.unselBtn2.UpImage = null;
            this.unselBtn2.Click += new System.EventHandler(this.radio2_Click);
            // 
            // unselBtn1
            // 
            this.unselBtn1.BackColor = System.Drawing.Color.Transparent;
            imageType9.DisableImage = null;
            imageType9.DownImage = null;
            imageType9.HoverImage = null;
            imageType9.NormalImage = null;
            imageType9.UpImage = null;
            this.unselBtn1.BackControlImage = imageType9;
            this.unselBtn1.ButtonState = null;
            this.unselBtn1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.unselBtn1.DisabledImage = null;
            this.unselBtn1.DownImage = null;
            this.unselBtn1.HoverImage = null;
            this.unselBtn1.Location = new System.Drawing.Point(124, 77);
            this.unselBtn1.Name = "unselBtn1";
            this.unselBtn1.NormalImage = null;
            this.unselBtn1.Size = new System.Drawing.Size(37, 32);
            this.unselBtn1.TabIndex = 15;
            this.unselBtn1.TabStop = false;
            this.unselBtn1.UpImage = null;
            this.unselBtn1.Click += new System.EventHandler(this.radio1_Click);
            // 
            // TitleLab
            // 
            this.TitleLab.BackColor = System.Drawing.Color.Transparent;
            this.TitleLab.Location = new System.Drawing.Point(122, 23);
            this.TitleLab.Name = "TitleLab";
            this.TitleLab.Size = new System.Drawing.Size(35, 14);
            this.TitleLab.TabIndex = 18;
            this.TitleLab.Text = "Title";
            // 
            // settingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.TitleLab);
            this.Controls.Add(this.unselBtn3);
            this.Controls.Add(this.unselBtn2);
            this.Controls.Add(this.unselBtn1);
            this.Controls.Add(this.ExitBtn);
            this.Controls.Add(this.YesBtn);
            this.Controls.Add(this.OpenfileBtn);
            this.Controls.Add(this.PathLab);
            this.Controls.Add(this.OutputLab);
            this.Controls.Add(this.radioLab3);
            this.Controls.Add(this.selBtn3);
            this.Controls.Add(this.radioLab2);
            this.Controls.Add(this.selBtn2);
            this.Controls.Add(this.radioLab1);
            this.Controls.Add(this.QualityLab);
            this.Controls.Add(this.selBtn1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "settingFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setting";
            this.Load += new System.EventHandler(this.settingFrm_Load);
            this.Controls.SetChildIndex(this.selBtn1, 0);
            this.Controls.SetChildIndex(this.QualityLab, 0);
            this.Controls.SetChildIndex(this.radioLab1, 0);
            this.Controls.SetChildIndex(this.pic_main, 0);
            this.Controls.SetChildIndex(this.selBtn2, 0);
            this.Controls.SetChildIndex(this.radioLab2, 0);
            this.Controls.SetChildIndex(this.selBtn3, 0);
            this.Controls.SetChildIndex(this.radioLab3, 0);
            this.Controls.SetChildIndex(this.OutputLab, 0);
            this.Controls.SetChildIndex(this.PathLab, 0);
            this.Controls.SetChildIndex(this.OpenfileBtn, 0);
            this.Controls.SetChildIndex(this.YesBtn, 0);
            this.Controls.SetChildIndex(this.ExitBtn, 0);
            this.Controls.SetChildIndex(this.unselBtn1, 0);
            this.Controls.SetChildIndex(this.unselBtn2, 0);
            this.Controls.SetChildIndex(this.unselBtn3, 0);
            this.Controls.SetChildIndex(this.TitleLab, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).EndInit();
            this.pic_main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selBtn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selBtn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selBtn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenfileBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YesBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExitBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unselBtn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unselBtn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unselBtn1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private brileDex.Controls.ImageButton selBtn1;
        private CustControls.DRMLabel QualityLab;
        private CustControls.DRMLabel radioLab1;
        private CustControls.DRMLabel radioLab2;
        private brileDex.Controls.ImageButton selBtn2;
        private CustControls.DRMLabel radioLab3;
        private brileDex.Controls.ImageButton selBtn3;
        private CustControls.DRMLabel OutputLab;
        private CustControls.DRMLabel PathLab;
        private brileDex.Controls.ImageButton OpenfileBtn;
        private brileDex.Controls.ImageButton YesBtn;
        private brileDex.Controls.ImageButton ExitBtn;
        private brileDex.Controls.ImageButton unselBtn3;
        private brileDex.Controls.ImageButton unselBtn2;
        private brileDex.Controls.ImageButton unselBtn1;
        private CustControls.DRMLabel TitleLab;
    }
}
