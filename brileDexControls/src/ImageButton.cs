/*
 * Paints a picture box as a skinnable button. Each mouse event picks the image for its state
 * through a Get…Image method and stores it in ButtonState, whose setter repaints. OnPaint
 * stretches that image over the client area and centers Text on top. Each getter tries
 * BackControlImage first, then the button's own property, then falls back: the hover and down
 * images fall back to the normal image, and the up image falls back to hover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brileDex.Controls
{
    /// <summary>
    /// A picture box that paints the image of its state (normal, hover, pressed, released) and its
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

        /// <summary>
        /// Backing field for ButtonState; it stays null until the first mouse event.
        /// </summary>
        private Image buttonState;

        public ImageType BackControlImage { get; set; }
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image DownImage { get; set; }
        public Image UpImage { get; set; }
        public Image DisabledImage { get; set; }
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// The image painted now, chosen by the last mouse event; while null the normal image is
        /// painted.
        /// </summary>
        public Image ButtonState
        {
            get { return buttonState; }
            set
            {
                buttonState = value;
                // Every state change repaints, so a mouse event shows its image without any other
                // trigger.
                Invalidate();
            }
        }

        public ImageButton()
        {
            this.Cursor = Cursors.Hand;
            // Any part of the control that the image leaves uncovered shows what lies behind the
            // button.
            this.BackColor = Color.Transparent;
        }

        #region 各状态图片
        private Image GetNormalImage()
        {
            // BackControlImage may be null or only partly filled, so each getter checks the set
            // and the single image before using it.
            if (BackControlImage != null && BackControlImage.NormalImage != null)
            {
                return BackControlImage.NormalImage;
            }
            // This can return null when neither source has a normal image, and then OnPaint draws
            // only the text.
            return NormalImage;
        }

        private Image GetHoverImage()
        {
            if (BackControlImage != null && BackControlImage.HoverImage != null)
            {
                return BackControlImage.HoverImage;
            }
            if (HoverImage != null)
            {
                return HoverImage;
            }
            return GetNormalImage();
        }

        private Image GetDownImage()
        {
            if (BackControlImage != null && BackControlImage.DownImage != null)
            {
                return BackControlImage.DownImage;
            }
            if (DownImage != null)
            {
                return DownImage;
            }
            return GetNormalImage();
        }

        private Image GetUpImage()
        {
            if (BackControlImage != null && BackControlImage.UpImage != null)
            {
                return BackControlImage.UpImage;
            }
            if (UpImage != null)
            {
                return UpImage;
            }
            // A missing up image falls to the hover chain, which itself ends at the normal image.
            return GetHoverImage();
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
            // Only the left button shows the pressed image, but a release of any button switches
            // to the up image in OnMouseUp.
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

        protected override void OnTextChanged(EventArgs e)
        {
            // The text is drawn in this class's OnPaint, so a text change has to invalidate before
            // it shows.
            Invalidate();
            base.OnTextChanged(e);
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // A null state means no mouse event has happened yet.
            Image image = ButtonState;
            if (image == null)
            {
                image = GetNormalImage();
            }
            if (image != null)
            {
                // Drawing into ClientRectangle scales the image to the control's size.
                pe.Graphics.DrawImage(image, ClientRectangle);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                // The text is centered both across and down, over whatever image was drawn.
                TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
