// Stands in for the commercial UI suite (Telerik.WinControls): RadPivotGrid on a DataGridView.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telerik.WinControls.Localization;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Sums the aggregate fields of a DataTable by the values of the row fields (down) and column fields (across),
    /// with grand totals; the layout is the three field lists.
    /// </summary>
    public class RadPivotGrid : UserControl, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        private DataTable source;

        public RadPivotGrid()
        {
            Controls.Add(grid);
            grid.BindingContext = new BindingContext();
        }

        public List<string> RowGroupDescriptions { get; } = new List<string>();
        public List<string> ColumnGroupDescriptions { get; } = new List<string>();
        public List<string> AggregateDescriptions { get; } = new List<string>();
        /// <summary>
        /// Here DataSource takes only a DataTable and the three lists hold field-name strings;
        /// Telerik's RadPivotGrid takes other data sources too, and its group and aggregate
        /// descriptions are description objects.
        /// </summary>
        public DataTable DataSource { get { return source; } set { source = value; UpdatePivot(); } }

        private static string Say(string id) { return LocalizationProvider<PivotGridLocalizationProvider>.CurrentProvider.GetLocalizedString(id); }

        /// <summary>Recomputes the table shown from the data and the field lists.</summary>
        public void UpdatePivot()
        {
            var result = new DataTable();
            if (source == null) { grid.DataSource = result; return; }
            Func<DataRow, IEnumerable<string>, string> key = (r, fields) => string.Join(" ", fields.Select(f => Convert.ToString(r[f])));
            var data = source.Rows.Cast<DataRow>().ToList();
            var colKeys = ColumnGroupDescriptions.Count == 0 ? new List<string>() : data.Select(r => key(r, ColumnGroupDescriptions)).Distinct().OrderBy(k => k).ToList();
            foreach (var f in RowGroupDescriptions) result.Columns.Add(f);
            foreach (var a in AggregateDescriptions)
            {
                foreach (var ck in colKeys) result.Columns.Add(ck + " " + Say("Sum") + " " + a, typeof(decimal));
                result.Columns.Add(Say("GrandTotal") + " " + Say("Sum") + " " + a, typeof(decimal));
            }
            Action<string[], IEnumerable<DataRow>> addRow = (labels, rows) =>
            {
                var values = new List<object>(labels);
                foreach (var a in AggregateDescriptions)
                {
                    // Every aggregate field is summed and null cells are skipped; in Telerik each
                    // aggregate description carries its own aggregate function, such as sum, count
                    // or average.
                    Func<IEnumerable<DataRow>, decimal> sum = rs => rs.Where(r => r[a] != DBNull.Value).Sum(r => Convert.ToDecimal(r[a]));
                    values.AddRange(colKeys.Select(ck => (object)sum(rows.Where(r => key(r, ColumnGroupDescriptions) == ck))));
                    values.Add(sum(rows));
                }
                result.Rows.Add(values.ToArray());
            };
            foreach (var g in data.GroupBy(r => key(r, RowGroupDescriptions)).OrderBy(g => g.Key))
                addRow(RowGroupDescriptions.Select(f => Convert.ToString(g.First()[f])).ToArray(), g);
            addRow(RowGroupDescriptions.Select((f, i) => i == 0 ? Say("GrandTotal") : "").ToArray(), data);
            grid.DataSource = result;
        }

        public void SaveLayout(Stream stream)
        {
            Func<string, List<string>, XElement> list = (name, fields) => new XElement(name, fields.Select(f => new XElement("Field", f)));
            new XElement("RadPivotGrid", list("RowGroupDescriptions", RowGroupDescriptions), list("ColumnGroupDescriptions", ColumnGroupDescriptions),
                list("AggregateDescriptions", AggregateDescriptions)).Save(stream);
        }

        public void LoadLayout(Stream stream)
        {
            var x = XElement.Load(stream);
            foreach (var pair in new[] { Tuple.Create("RowGroupDescriptions", RowGroupDescriptions), Tuple.Create("ColumnGroupDescriptions", ColumnGroupDescriptions),
                                         Tuple.Create("AggregateDescriptions", AggregateDescriptions) })
            {
                pair.Item2.Clear();
                pair.Item2.AddRange(x.Element(pair.Item1).Elements("Field").Select(f => f.Value));
            }
            UpdatePivot();
        }
    }
}
