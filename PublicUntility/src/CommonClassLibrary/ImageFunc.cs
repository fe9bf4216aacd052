using System.Drawing;

namespace CommonClassLibrary
{
    /// <summary>
    /// Cuts skin sheets into the pieces the controls show.
    /// </summary>
    public static class ImageFunc
    {
        /// <summary>
        /// 截取图片的一个矩形区域
        /// </summary>
        public static Image GetImageByImage(Image image, int x, int y, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, new Rectangle(0, 0, width, height), new Rectangle(x, y, width, height), GraphicsUnit.Pixel);
            }
            return result;
        }

        /// <summary>
        /// Cuts the image into count equal pieces, side by side, or stacked when isVertical is true.
        /// </summary>
        public static Image[] GetImagesByImage(Image image, int count, bool isVertical)
        {
            Image[] images = new Image[count];
            int width = isVertical ? image.Width : image.Width / count;
            int height = isVertical ? image.Height / count : image.Height;
            for (int i = 0; i < count; i++)
            {
                images[i] = isVertical ? GetImageByImage(image, 0, i * height, width, height)
                                       : GetImageByImage(image, i * width, 0, width, height);
            }
            return images;
        }

        /// <summary>
        /// Makes the colour of the image's top-left pixel transparent.
        /// </summary>
        public static Image SetTransparentForImage(Image image)
        {
            Bitmap result = new Bitmap(image);
            result.MakeTransparent(result.GetPixel(0, 0));
            return result;
        }
    }
}
