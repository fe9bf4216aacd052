/*
 * Parses the node text into the property's own enum type. Names are case-sensitive, and flag
 * values may be comma-separated, e.g. "Top, Left" for an AnchorStyles property.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

namespace FaceManager.PropertyLoad
{
    class EnumPropertySet : IPropertySet
    {
        #region IPropertySet 成员

        public void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
            object obj = Enum.Parse(property.PropertyType, propertyNode.InnerText);
            property.SetValue(control, obj, null);
        }

        #endregion
    }
}
