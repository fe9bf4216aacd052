/*
 * Fills several image properties of one object from a single sheet. The sheet is divided into one
 * image per Sort group, and each image is assigned to the property names listed in its group.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using CommonClassLibrary;

namespace FaceManager.PropertyLoad
{
    class ImageListPropertySet : ImagePropertySet
    {
        public override void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
            // The property's object must exist before its own image properties can be set. If it
            // is null, one is created with a parameterless constructor, or the method stops when
            // there is none.
            object objProperty = property.GetValue(control, null);
            if (objProperty == null)
            {
                ConstructorInfo cInfo = property.PropertyType.GetConstructor(System.Type.EmptyTypes);
                if (cInfo == null)
                {
                    return;
                }
                objProperty = cInfo.Invoke(null);
                property.SetValue(control, objProperty, null);
            }

            Image bigImage = GetImageByXml(skinInfo, propertyNode);
            XmlNode isVerticalNode = propertyNode.SelectSingleNode("IsVertical");
            bool isVertical = false;
            if (isVerticalNode != null)
            {
                isVertical = System.Convert.ToBoolean(isVerticalNode.InnerText);
            }
            XmlNode sortNode = propertyNode.SelectSingleNode("Sort");
            // Groups are split on ';' and names within a group on ','. "Normal;Hover,Focus;Down"
            // asks for three images and gives the second one to both Hover and Focus.
            string[] sorts = sortNode.InnerText.Split(';');
            Image[] images = ImageFunc.GetImagesByImage(bigImage, sorts.Length, isVertical);
            for (int i = 0; i < images.Length; i++)
            {
                string[] pDatas = sorts[i].Split(',');
                foreach (string pData in pDatas)
                {
                    // Names are looked up on the property's declared type, and unknown names are
                    // skipped.
                    PropertyInfo imageListPropertyItem = property.PropertyType.GetProperty(pData);
                    if (imageListPropertyItem != null)
                    {
                        imageListPropertyItem.SetValue(objProperty, images[i], null);
                    }
                }
            }
        }
    }
}
