/*
 * Sets a Color property from the node text via ColorTranslator.FromHtml, so both "#FF0000" and
 * named colors such as "Red" are accepted.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FaceManager.PropertyLoad
{
    class ColorPropertySet : IPropertySet
    {
        #region IPropertySet 成员

        public void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
            Color c = ColorTranslator.FromHtml(propertyNode.InnerText);
            property.SetValue(control, c, null);
        }

        #endregion
    }
}
