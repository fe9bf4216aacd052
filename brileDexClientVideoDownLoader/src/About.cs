/*
 * Shows the product's name, version and company from ReleaseInfo in a fixed dialog centred on its
 * parent; OK returns DialogResult.OK and is the AcceptButton, so Enter closes it too.
 */
using System.Windows.Forms;

using ProjectInfoManager;

namespace brileDex.Client.VideoDownLoader
{
    /// <summary>
    /// The About dialog shows the product's name, version and company.
    /// </summary>
    public class About : Form
    {
        private Label ProductLab;
        private Label VersionLab;
        private Label CompanyLab;
        private Button OKBtn;

        public About()
        {
            // Must come first, because the labels set below are null until it creates them.
            InitializeComponent();
            this.Text = "About " + ReleaseInfo.ProductName;
            this.ProductLab.Text = ReleaseInfo.CompanyName + " " + ReleaseInfo.ProductName;
            this.VersionLab.Text = "Version " + ReleaseInfo.Version;
            this.CompanyLab.Text = "Company: " + ReleaseInfo.CompanyName;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ProductLab = new System.Windows.Forms.Label();
            this.VersionLab = new System.Windows.Forms.Label();
            this.CompanyLab = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProductLab
            // 
            this.ProductLab.AutoSize = true;
            this.ProductLab.Location = new System.Drawing.Point(20, 20);
            this.ProductLab.Name = "ProductLab";
            // 
            // VersionLab
            // 
            this.VersionLab.AutoSize = true;
            this.VersionLab.Location = new System.Drawing.Point(20, 46);
            this.VersionLab.Name = "VersionLab";
            // 
            // CompanyLab
            // 
            this.CompanyLab.AutoSize = true;
            this.CompanyLab.Location = new System.Drawing.Point(20, 72);
            this.CompanyLab.Name = "CompanyLab";
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(185, 104);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 25);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            // 
            // About
            // 
            this.AcceptButton = this.OKBtn;
            this.ClientSize = new System.Drawing.Size(280, 141);
            this.Controls.Add(this.ProductLab);
            this.Controls.Add(this.VersionLab);
            this.Controls.Add(this.CompanyLab);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
