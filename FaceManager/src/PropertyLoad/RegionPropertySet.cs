/*
 * Builds a polygon from "x,y;x,y;…" text and sets it as a Region, typically to give a control a
 * non-rectangular shape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FaceManager.PropertyLoad
{
    class RegionPropertySet : IPropertySet
    {
        #region IPropertySet 成员

        public void SetProperty(Control control, PropertyInfo property, SkinInfo skinInfo, XmlNode propertyNode)
        {
            string[] pdatas = propertyNode.InnerText.Split(';');
            Point[] points = new Point[pdatas.Length];
            for (int i = 0; i < pdatas.Length; i++)
			{
                // Entries without a comma stay at the default Point(0,0). A trailing ';' in
                // "0,0;10,0;10,10;" adds a fourth point at the origin.
                if (pdatas[i].Contains(','))
                {
                    string[] datas = pdatas[i].Split(',');
                    points[i] = new Point(Convert.ToInt32(datas[0]), Convert.ToInt32(datas[1]));
                }
			}
            GraphicsPath graph = new GraphicsPath();
            graph.AddPolygon(points);
            Region region = new Region(graph);
            // The region keeps its own copy of the path.
            graph.Dispose();
            property.SetValue(control, region, null);
            
        }

        #endregion
    }
}
