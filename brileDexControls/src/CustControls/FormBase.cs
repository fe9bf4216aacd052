/*
 * Builds a borderless form whose minimise and close buttons sit on pic_main, anchored top-right,
 * so they stay at the right edge when a derived form changes the 284-pixel width.
 */
using System.Windows.Forms;

using brileDex.Controls;

namespace CustControls
{
    /// <summary>
    /// The borderless base form. pic_main fills the form and carries the skin's background;
    /// derived forms parent their controls to it. The fields are protected so that the derived
    /// forms' designer code and FaceOption's reflection reach them.
    /// </summary>
    public class FormBase : Form
    {
        protected PictureBox pic_main;
        protected ImageButton btn_min;
        protected ImageButton btn_close;

        public FormBase()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pic_main = new System.Windows.Forms.PictureBox();
            this.btn_min = new brileDex.Controls.ImageButton();
            this.btn_close = new brileDex.Controls.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            this.pic_main.SuspendLayout();
            this.SuspendLayout();
            // 
            // pic_main
            // 
            this.pic_main.Controls.Add(this.btn_min);
            this.pic_main.Controls.Add(this.btn_close);
            this.pic_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_main.Location = new System.Drawing.Point(0, 0);
            this.pic_main.Name = "pic_main";
            this.pic_main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_main.TabIndex = 0;
            this.pic_main.TabStop = false;
            // 
            // btn_min
            // 
            this.btn_min.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_min.BackColor = System.Drawing.Color.Transparent;
            this.btn_min.Location = new System.Drawing.Point(226, 4);
            this.btn_min.Name = "btn_min";
            this.btn_min.Size = new System.Drawing.Size(24, 24);
            this.btn_min.TabStop = false;
            // 
            // btn_close
            // 
            this.btn_close.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.Location = new System.Drawing.Point(254, 4);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(24, 24);
            this.btn_close.TabStop = false;
            // 
            // FormBase
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.pic_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormBase";
            ((System.ComponentModel.ISupportInitialize)(this.pic_main)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            this.pic_main.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
