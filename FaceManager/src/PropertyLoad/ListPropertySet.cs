/*
 * Setter for type "List" that accepts the node and leaves both the control and the property
 * unchanged.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FaceManager.PropertyLoad
{
    class ListPropertySet : IPropertySet
    {
        #region IPropertySet 成员

        public void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
        }

        #endregion
    }
}
