// Stands in for the commercial UI suite (Telerik.WinControls): the filter, painting and layout-export helpers the grid uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Telerik.WinControls.Data
{
    /// <summary>"Field contains value", as a DataView row filter expression.</summary>
    public class FilterDescriptor
    {
        public string PropertyName { get; set; }
        public string Value { get; set; }
        public string Expression => string.Format("Convert([{0}], 'System.String') LIKE '%{1}%'", PropertyName.Replace("]", "\\]"),
            Regex.Replace((Value ?? "").Replace("'", "''"), @"[\[\]\*%]", "[$0]"));
    }
}

namespace Telerik.WinControls.Primitives
{
    /// <summary>Paints a text in a rectangle.</summary>
    public class TextPrimitive
    {
        public string Text { get; set; }
        public void Paint(Graphics g, Font font, Color color, Rectangle bounds) { TextRenderer.DrawText(g, Text, font, bounds, color); }
    }
}

namespace Telerik.WinControls.UI.Export
{
    /// <summary>One column of a saved grid layout.</summary>
    public class GridColumnLayout
    {
        public string Name, FieldName, HeaderText;
        public int Width, DisplayIndex;
        public bool IsVisible;
    }

    /// <summary>The XML a grid layout is saved as: &lt;RadGridView&gt;&lt;Columns&gt;&lt;Column Name= FieldName= HeaderText= Width= IsVisible= DisplayIndex= /&gt;…</summary>
    public static class GridLayoutXml
    {
        public static void Save(Stream stream, IEnumerable<GridColumnLayout> columns)
        {
            new XElement("RadGridView", new XElement("Columns", columns.Select(c => new XElement("Column",
                new XAttribute("Name", c.Name), new XAttribute("FieldName", c.FieldName ?? ""), new XAttribute("HeaderText", c.HeaderText ?? ""),
                new XAttribute("Width", c.Width), new XAttribute("IsVisible", c.IsVisible), new XAttribute("DisplayIndex", c.DisplayIndex))))).Save(stream);
        }

        public static List<GridColumnLayout> Load(Stream stream)
        {
            return XElement.Load(stream).Element("Columns").Elements("Column").Select(x => new GridColumnLayout
            {
                Name = (string)x.Attribute("Name"), FieldName = (string)x.Attribute("FieldName"), HeaderText = (string)x.Attribute("HeaderText"),
                Width = (int)x.Attribute("Width"), IsVisible = (bool)x.Attribute("IsVisible"), DisplayIndex = (int)x.Attribute("DisplayIndex")
            }).ToList();
        }
    }
}
