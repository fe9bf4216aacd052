/*
 * Builds a new Font from the control's current font, changing only the parts that child elements
 * name, and assigns it to the property.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FaceManager.PropertyLoad
{
    class FontPropertySet : IPropertySet
    {
        #region IPropertySet 成员

        public void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
            // The starting values always come from control.Font, whichever property is being set.
            FontFamily fontFamily = control.Font.FontFamily;
            Single size = control.Font.Size;
            FontStyle fontStyle = control.Font.Style;
            foreach (XmlNode node in propertyNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "FontFamily":
                        fontFamily = new FontFamily(node.InnerText.Trim());
                        break;
                    case "Size":
                        // The size text is parsed with the current culture's number format.
                        size = System.Convert.ToSingle(node.InnerText.Trim());
                        break;
                    // Any other element name must be a FontStyle member holding true or false.
                    // Starting from Regular, <Bold>true</Bold> adds Bold, while
                    // <Italic>false</Italic> clears Italic.
                    default:
                        bool isSet = System.Convert.ToBoolean(node.InnerText.Trim());
                        FontStyle fTypy = (FontStyle)Enum.Parse(typeof(FontStyle), node.Name.Trim());
                        if (isSet)
                        {
                            fontStyle |= fTypy;
                        }
                        else
                        {
                            fontStyle &= ~fTypy;
                        }
                        break;
                }
            }
            Font font = new Font(fontFamily, size, fontStyle);
            property.SetValue(control, font, null);
        }

        #endregion
    }
}
