/*
 * Cuts one image out of a cached sheet image named in the skin XML and assigns it to an Image
 * property. ImageListPropertySet reuses the same cutting step.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using CommonClassLibrary;

namespace FaceManager.PropertyLoad
{
    class ImagePropertySet : IPropertySet
    {
        /// <summary>
        /// 通过XML配置节点获取图片
        /// </summary>
        /// <param name="skinInfo"></param>
        /// <param name="propertyNode"></param>
        /// <returns></returns>
        protected static Image GetImageByXml(SkinInfo skinInfo, XmlNode propertyNode)
        {
            
            XmlNode pictureNode = propertyNode.SelectSingleNode("PictureName");
            // PictureName is relative to the skin directory and must name an existing file.
            // Otherwise the method throws, and the caller shows a message box.
            if (pictureNode == null || string.IsNullOrEmpty(pictureNode.InnerText) || !System.IO.File.Exists(skinInfo.Directory + "\\" + pictureNode.InnerText))
            {
                throw new Exception("Skin File Error.");
            }
            Image bigImage;
            lock (skinInfo.SkinImages)
            {
                // Each sheet file is loaded once per skin and then shared by every control and
                // property that names it.
                if (!skinInfo.SkinImages.ContainsKey(pictureNode.InnerText))
                {
                    bigImage = Image.FromFile((skinInfo.Directory + "\\" + pictureNode.InnerText).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    skinInfo.SkinImages.Add(pictureNode.InnerText, bigImage);
                }
                // Read under the lock too, as another thread may be adding to the dictionary.
                bigImage = skinInfo.SkinImages[pictureNode.InnerText];
            }
            XmlNode rectNode = propertyNode.SelectSingleNode("Rectangle");
            if (rectNode == null || string.IsNullOrEmpty(rectNode.InnerText))
            {
                throw new Exception("Skin File Error.");
            }
            // Rectangle must hold at least four comma-separated integers. "0,0,16,16" passes 0, 0,
            // 16 and 16 in that order.
            string[] rectStr = rectNode.InnerText.Split(',');
            Image resultImage = ImageFunc.GetImageByImage(bigImage
                                                          , Convert.ToInt32(rectStr[0])
                                                          , Convert.ToInt32(rectStr[1])
                                                          , Convert.ToInt32(rectStr[2])
                                                          , Convert.ToInt32(rectStr[3]));
            XmlNode isTranparentNode = propertyNode.SelectSingleNode("NeedTransparent");
            // Only the text "true", in any case, enables transparency. A missing or empty node
            // leaves the image as cut.
            if (isTranparentNode != null && !string.IsNullOrEmpty(isTranparentNode.InnerText) && isTranparentNode.InnerText.ToLower() == "true")
            {
                resultImage = ImageFunc.SetTransparentForImage(resultImage);
            }
            return resultImage;
        }

        #region IPropertySet 成员

        /// <summary>
        /// Virtual so that ImageListPropertySet can replace how the image is assigned.
        /// </summary>
        public virtual void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
            property.SetValue(control, GetImageByXml(skinInfo, propertyNode), null);
        }

        #endregion
    }
}
