/*
 * Sets a Rectangle property from "left,top,width,height" text.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FaceManager.PropertyLoad
{
    class RectanglePropertySet : IPropertySet
    {
        #region IPropertySet 成员
        /// <summary>
        /// 设置控件矩形
        /// </summary>
        /// <param name="control"></param>
        /// <param name="property"></param>
        /// <param name="propertyNode"></param>
        public void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
            string[] datas = propertyNode.InnerText.Trim().Split(',');
            // For "10,20,100,30" this gives Rectangle(10, 20, 100, 30). Spaces around a number are
            // tolerated, and entries beyond the fourth are ignored.
            int left = Convert.ToInt32(datas[0]);
            int top = Convert.ToInt32(datas[1]);
            int width = Convert.ToInt32(datas[2]);
            int height = Convert.ToInt32(datas[3]);
            Rectangle rec = new Rectangle(left, top, width, height);
            property.SetValue(control, rec, null);
        }

        #endregion
    }
}
