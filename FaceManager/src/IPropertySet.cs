/*
 * Contract for the typed setters that PropertyFactory creates when a skin property element carries
 * a type attribute.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FaceManager
{
    interface IPropertySet
    {
        void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode);
    }
}
