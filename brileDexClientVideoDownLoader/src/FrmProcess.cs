/*
 * A borderless white 360×60 box whose public label fills it with centred text; StartPosition
 * Manual leaves the placement to the caller.
 */
using System.Windows.Forms;

namespace brileDex.Client.VideoDownLoader
{
    /// <summary>
    /// A small borderless dialog with one line of text; whoever shows it closes it.
    /// </summary>
    public class FrmProcess : Form
    {
        public Label lblLoad;

        public FrmProcess()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblLoad = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLoad
            // 
            this.lblLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoad.Name = "lblLoad";
            this.lblLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmProcess
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 60);
            this.Controls.Add(this.lblLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
