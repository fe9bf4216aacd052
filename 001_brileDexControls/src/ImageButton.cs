using System;
using System.Drawing;
using System.Windows.Forms;

namespace brileDex.Controls
{
    /// <summary>
    /// 图片按钮: paints the image of its state (normal, hover, pressed, released, disabled) and its
    /// Text over it. The images come from BackControlImage, which the skin's ImageList setter
    /// fills, else from the button's own image properties.
    /// </summary>
    public class ImageButton : PictureBox
    {
        /// <summary>
        /// 按钮各状态的图片
        /// </summary>
        public class ImageType
        {
            public Image NormalImage { get; set; }
            public Image HoverImage { get; set; }
            public Image DownImage { get; set; }
            public Image UpImage { get; set; }
            public Image DisableImage { get; set; }
        }

        private Image buttonState;

        public ImageType BackControlImage { get; set; }
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image DownImage { get; set; }
        public Image UpImage { get; set; }
        public Image DisabledImage { get; set; }
        /// <summary>
        /// Given to the form when the button is clicked, unless None.
        /// </summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// The image painted now, chosen by the last mouse or Enabled change; while null the normal
        /// (or disabled) image is painted.
        /// </summary>
        public Image ButtonState
        {
            get { return buttonState; }
            set
            {
                buttonState = value;
                Invalidate();
            }
        }

        public ImageButton()
        {
            this.Cursor = Cursors.Hand;
            this.BackColor = Color.Transparent;
        }

        #region 各状态图片
        private Image GetNormalImage()
        {
            return BackControlImage?.NormalImage ?? NormalImage;
        }

        private Image GetHoverImage()
        {
            return BackControlImage?.HoverImage ?? HoverImage ?? GetNormalImage();
        }

        private Image GetDownImage()
        {
            return BackControlImage?.DownImage ?? DownImage ?? GetNormalImage();
        }

        private Image GetUpImage()
        {
            return BackControlImage?.UpImage ?? UpImage ?? GetHoverImage();
        }

        private Image GetDisabledImage()
        {
            return BackControlImage?.DisableImage ?? DisabledImage ?? GetNormalImage();
        }
        #endregion

        #region 鼠标与状态事件
        protected override void OnMouseEnter(EventArgs e)
        {
            ButtonState = GetHoverImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            ButtonState = GetNormalImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ButtonState = GetDownImage();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ButtonState = GetUpImage();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ButtonState = Enabled ? GetNormalImage() : GetDisabledImage();
            base.OnEnabledChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (DialogResult != DialogResult.None && form != null)
            {
                form.DialogResult = DialogResult;
            }
            base.OnClick(e);
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Image image = ButtonState ?? (Enabled ? GetNormalImage() : GetDisabledImage());
            if (image != null)
            {
                pe.Graphics.DrawImage(image, ClientRectangle);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
