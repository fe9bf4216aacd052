using System.Drawing;
using System.Windows.Forms;

namespace CustControls
{
    /// <summary>
    /// A label that sizes itself to its text and shows its parent's background.
    /// </summary>
    public class DRMLabel : Label
    {
        public DRMLabel()
        {
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
        }
    }
}
