// Stands in for the commercial UI suite (Telerik.WinControls): RadGridView on a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Localization;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Localization;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public class GridViewCellEventArgs : EventArgs
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewDataColumn column, int rowIndex) { Row = row; Column = column; RowIndex = rowIndex; }
        public GridViewRowInfo Row { get; }
        public GridViewDataColumn Column { get; }
        public int RowIndex { get; }
        public int ColumnIndex => Column.Index;
        public object Value => Row.Cells[Column.Index].Value;
    }
    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public class GridViewRowEventArgs : EventArgs
    {
        public GridViewRowEventArgs(GridViewRowInfo row) { Row = row; }
        public GridViewRowInfo Row { get; }
    }
    public delegate void GridViewRowEventHandler(object sender, GridViewRowEventArgs e);

    public class GridViewDataColumn
    {
        internal readonly DataGridViewColumn Column;
        internal GridViewDataColumn(DataGridViewColumn column) { Column = column; }
        public string Name { get { return Column.Name; } set { Column.Name = value; } }
        public string FieldName { get { return Column.DataPropertyName; } set { Column.DataPropertyName = value; } }
        public string HeaderText { get { return Column.HeaderText; } set { Column.HeaderText = value; } }
        public bool IsVisible { get { return Column.Visible; } set { Column.Visible = value; } }
        public int Width { get { return Column.Width; } set { Column.Width = value; } }
        public bool ReadOnly { get { return Column.ReadOnly; } set { Column.ReadOnly = value; } }
        public int Index => Column.Index;
    }

    public class GridViewColumnCollection : IEnumerable<GridViewDataColumn>
    {
        private readonly RadGridView grid;
        internal GridViewColumnCollection(RadGridView grid) { this.grid = grid; }
        public int Count => grid.Grid.Columns.Count;
        public GridViewDataColumn this[int index] => grid.Wrap(grid.Grid.Columns[index]);
        public GridViewDataColumn this[string name] => grid.Grid.Columns.Contains(name) ? grid.Wrap(grid.Grid.Columns[name]) : null;
        public IEnumerator<GridViewDataColumn> GetEnumerator() { return grid.Grid.Columns.Cast<DataGridViewColumn>().Select(grid.Wrap).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridViewCellInfo
    {
        private readonly DataGridViewCell cell;
        internal GridViewCellInfo(DataGridViewCell cell) { this.cell = cell; }
        public object Value { get { return cell.Value; } set { cell.Value = value; } }
    }

    public class GridViewCellInfoCollection
    {
        private readonly DataGridViewRow row;
        internal GridViewCellInfoCollection(DataGridViewRow row) { this.row = row; }
        public int Count => row.Cells.Count;
        public GridViewCellInfo this[int index] => new GridViewCellInfo(row.Cells[index]);
        public GridViewCellInfo this[string name] => new GridViewCellInfo(row.Cells[name]);
    }

    /// <summary>A row of the grid; the same DataGridViewRow always gives the same GridViewRowInfo.</summary>
    public class GridViewRowInfo
    {
        internal readonly DataGridViewRow Row;
        internal GridViewRowInfo(DataGridViewRow row) { Row = row; }
        public GridViewCellInfoCollection Cells => new GridViewCellInfoCollection(Row);
        public int Index => Row.Index;
        public object DataBoundItem => Row.DataBoundItem;
        public bool IsSelected { get { return Row.Selected; } set { Row.Selected = value; } }
        /// <summary>Making a row current keeps the rows already selected.</summary>
        public bool IsCurrent
        {
            get { return Row.DataGridView != null && Row.DataGridView.CurrentRow == Row; }
            set
            {
                var dgv = Row.DataGridView;
                if (!value || dgv == null) return;
                var cell = Row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell == null) return;
                var keep = dgv.SelectedRows.Cast<DataGridViewRow>().ToList();
                dgv.CurrentCell = cell;
                foreach (var r in keep) r.Selected = true;
                Row.Selected = true;
            }
        }
    }

    public class GridViewRowCollection : IReadOnlyList<GridViewRowInfo>
    {
        private readonly RadGridView grid;
        internal GridViewRowCollection(RadGridView grid) { this.grid = grid; }
        private IEnumerable<DataGridViewRow> Data => grid.Grid.Rows.Cast<DataGridViewRow>();
        public int Count => Data.Count();
        public GridViewRowInfo this[int index] => grid.Wrap(grid.Grid.Rows[index]);
        public IEnumerator<GridViewRowInfo> GetEnumerator() { return Data.Select(grid.Wrap).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The grid's main template; its settings are the grid's.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly RadGridView grid;
        internal GridViewTemplate(RadGridView grid) { this.grid = grid; }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return grid.Grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None; }
            set { grid.Grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }
        public bool MultiSelect { get { return grid.MultiSelect; } set { grid.MultiSelect = value; } }
        public bool AllowAddNewRow { get { return grid.AllowAddNewRow; } set { grid.AllowAddNewRow = value; } }
        public bool EnableFiltering { get { return grid.EnableFiltering; } set { grid.EnableFiltering = value; } }
        /// <summary>
        /// Both are empty in this stub, while Telerik's template uses BeginInit and EndInit to hold
        /// back its work during designer setup.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A grid on a DataGridView bound to a DataTable or BindingSource. Above it: the group panel, the search row,
    /// the filter row and the new row (one box per column, under the columns); its texts come from the current
    /// RadGridLocalizationProvider. The new row is the grid's own: Enter adds its values to the data source.
    /// </summary>
    public class RadGridView : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            BackgroundColor = SystemColors.Window, AllowUserToResizeRows = false, AllowUserToAddRows = false
        };
        private readonly Label groupPanel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlLight };
        private readonly Panel searchRow = new Panel { Dock = DockStyle.Top, Height = 24, Visible = false };
        private readonly TextBox searchBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Label searchResult = new Label { Dock = DockStyle.Right, Width = 90, TextAlign = ContentAlignment.MiddleCenter };
        private readonly FlowLayoutPanel filterRow = Strip();
        private readonly Panel newRow = new Panel { Dock = DockStyle.Top, Height = 24 };
        private readonly Label newRowHint = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };
        private readonly FlowLayoutPanel newRowBoxes = Strip();
        private readonly ConditionalWeakTable<DataGridViewRow, GridViewRowInfo> rows = new ConditionalWeakTable<DataGridViewRow, GridViewRowInfo>();
        private readonly ConditionalWeakTable<DataGridViewColumn, GridViewDataColumn> columns = new ConditionalWeakTable<DataGridViewColumn, GridViewDataColumn>();
        private bool allowAddNewRow = true;
        private MemoryStream keptLayout;

        public event GridViewCellEventHandler CellEndEdit;
        public event GridViewRowEventHandler UserAddedRow;

        private static FlowLayoutPanel Strip() { return new FlowLayoutPanel { Dock = DockStyle.Top, Height = 24, Visible = false, WrapContents = false, Padding = Padding.Empty }; }

        public RadGridView()
        {
            MasterTemplate = new GridViewTemplate(this);
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            searchRow.Controls.Add(searchBox);
            searchRow.Controls.Add(searchResult);
            newRowBoxes.Dock = DockStyle.Fill;
            newRow.Controls.Add(newRowBoxes);
            newRow.Controls.Add(newRowHint);
            Controls.Add(Grid);
            Controls.Add(newRow);
            Controls.Add(filterRow);
            Controls.Add(searchRow);
            Controls.Add(groupPanel);
            Grid.BindingContext = new BindingContext();
            Grid.Paint += PaintNoData;
            // Mono's grid binds again when its handle is created and regenerates its bound columns, so the
            // headers, widths, visibility and order set before that are kept here and put back after it.
            Grid.HandleCreated += (s, e) => { if (Grid.DataSource != null) { keptLayout = new MemoryStream(); SaveLayout(keptLayout); keptLayout.Position = 0; } };
            Grid.DataBindingComplete += (s, e) =>
            {
                Grid.AutoSizeColumnsMode = Grid.AutoSizeColumnsMode;
                var kept = keptLayout;
                keptLayout = null;
                if (kept != null) LoadLayout(kept); else BuildStrips();
            };
            Grid.ColumnWidthChanged += (s, e) => SizeStrips();
            Grid.ColumnStateChanged += (s, e) => BuildStrips();
            Grid.ColumnDisplayIndexChanged += (s, e) => BuildStrips();
            Grid.CellEndEdit += (s, e) => CellEndEdit?.Invoke(this, new GridViewCellEventArgs(Wrap(Grid.Rows[e.RowIndex]), Wrap(Grid.Columns[e.ColumnIndex]), e.RowIndex));
            newRowHint.Click += (s, e) => EditNewRow(true);
            searchBox.TextChanged += (s, e) => Search();
            LocalizationProvider<RadGridLocalizationProvider>.CurrentProviderChanged += ProviderChanged;
            ShowTexts();
            ShowNewRow();
        }

        private void ProviderChanged(object sender, EventArgs e) { if (!IsDisposed) ShowTexts(); }
        protected override void Dispose(bool disposing)
        {
            LocalizationProvider<RadGridLocalizationProvider>.CurrentProviderChanged -= ProviderChanged;
            base.Dispose(disposing);
        }

        private static string Say(string id) { return LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider.GetLocalizedString(id); }

        private void ShowTexts()
        {
            groupPanel.Text = Say(RadGridStringId.GroupingPanelDefaultMessage);
            newRowHint.Text = Say(RadGridStringId.AddNewRowString);
            Search();
            Grid.Invalidate();
        }

        private void PaintNoData(object sender, PaintEventArgs e)
        {
            if (Rows.Count > 0) return;
            var top = Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0;
            new TextPrimitive { Text = Say(RadGridStringId.NoDataText) }.Paint(e.Graphics, Font, ForeColor, new Rectangle(0, top, Grid.Width, 30));
        }

        internal GridViewRowInfo Wrap(DataGridViewRow r) { return rows.GetValue(r, x => new GridViewRowInfo(x)); }
        internal GridViewDataColumn Wrap(DataGridViewColumn c) { return columns.GetValue(c, x => new GridViewDataColumn(x)); }

        public GridViewTemplate MasterTemplate { get; }
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public int RowCount => Rows.Count;
        public int ColumnCount => Grid.ColumnCount;
        public object DataSource { get { return Grid.DataSource; } set { Grid.DataSource = value; ShowNewRow(); } }
        public GridViewRowInfo CurrentRow => Grid.CurrentRow == null ? null : Wrap(Grid.CurrentRow);
        public ReadOnlyCollection<GridViewRowInfo> SelectedRows =>
            Grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(Wrap).ToList().AsReadOnly();
        public bool MultiSelect { get { return Grid.MultiSelect; } set { Grid.MultiSelect = value; } }
        public bool ReadOnly { get { return Grid.ReadOnly; } set { Grid.ReadOnly = value; ShowNewRow(); } }
        public bool AllowAddNewRow { get { return allowAddNewRow; } set { allowAddNewRow = value; ShowNewRow(); } }
        /// <summary>
        /// Only a label with the panel's text is shown here; columns cannot be dragged onto it to
        /// group the rows, as they can onto Telerik's group panel.
        /// </summary>
        public bool ShowGroupPanel { get { return groupPanel.Visible; } set { groupPanel.Visible = value; } }
        /// <summary>Shows the filter row; hiding it drops the filter.</summary>
        public bool EnableFiltering
        {
            get { return filterRow.Visible; }
            set { filterRow.Visible = value; if (!value) { foreach (Control c in filterRow.Controls) c.Text = ""; } }
        }
        /// <summary>Shows the search row; text typed there makes the first matching row current.</summary>
        public bool AllowSearchRow { get { return searchRow.Visible; } set { searchRow.Visible = value; if (!value) searchBox.Text = ""; } }

        private IBindingList List => ListBindingHelper.GetList(Grid.DataSource, Grid.DataMember) as IBindingList;

        private void ShowNewRow()
        {
            newRow.Visible = allowAddNewRow && !Grid.ReadOnly && List != null && List.AllowNew;
            EditNewRow(false);
        }

        private void EditNewRow(bool edit)
        {
            newRowHint.Visible = !edit;
            newRowBoxes.Visible = edit;
            foreach (Control c in newRowBoxes.Controls) { c.Text = ""; if (c is CheckBox cb) cb.Checked = false; }
            if (edit) newRowBoxes.Controls.OfType<Control>().FirstOrDefault(c => c.Enabled && c.Name != "")?.Focus();
        }

        /// <summary>One box per column, in display order, under the columns; boxes of unbound columns are disabled.</summary>
        private void BuildStrips()
        {
            foreach (var strip in new[] { filterRow, newRowBoxes })
            {
                strip.Controls.Clear();
                strip.Controls.Add(new Label { Margin = Padding.Empty, Text = strip == filterRow ? "=" : "*", TextAlign = ContentAlignment.MiddleCenter });
                foreach (var c in Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
                {
                    bool check = strip == newRowBoxes && c.ValueType == typeof(bool);
                    Control box = check ? (Control)new CheckBox { CheckAlign = ContentAlignment.MiddleCenter } : new TextBox();
                    box.Name = c.Name;
                    box.Margin = Padding.Empty;
                    box.Enabled = c.DataPropertyName != "" && (strip == filterRow || !c.ReadOnly);
                    if (strip == filterRow) box.TextChanged += (s, e) => Filter();
                    else box.KeyDown += (s, e) =>
                    {
                        if (e.KeyCode == Keys.Enter) { AddNewRow(); e.Handled = true; }
                        else if (e.KeyCode == Keys.Escape) EditNewRow(false);
                    };
                    strip.Controls.Add(box);
                }
            }
            SizeStrips();
        }

        private void SizeStrips()
        {
            foreach (var strip in new[] { filterRow, newRowBoxes })
                foreach (Control box in strip.Controls)
                    box.Width = box.Name == "" ? (Grid.RowHeadersVisible ? Grid.RowHeadersWidth : 0) : Grid.Columns[box.Name]?.Width ?? box.Width;
        }

        /// <summary>Adds the new row's values to the data source, then raises UserAddedRow with the grid's row for it.</summary>
        private void AddNewRow()
        {
            var list = List;
            var values = newRowBoxes.Controls.Cast<Control>().Where(b => b.Name != "" && b.Enabled && (b is CheckBox || b.Text != ""))
                .ToDictionary(b => Grid.Columns[b.Name].DataPropertyName, b => b is CheckBox cb ? (object)cb.Checked : b.Text);
            object item;
            var view = list as DataView ?? (list as BindingSource)?.List as DataView;
            if (view != null)
            {
                // A row added to the table directly: Mono's grid shows a row added through DataView.AddNew twice.
                var row = view.Table.NewRow();
                foreach (var v in values) row[v.Key] = Convert.ChangeType(v.Value, view.Table.Columns[v.Key].DataType);
                view.Table.Rows.Add(row);
                item = row;
            }
            else
            {
                item = list.AddNew();
                var props = ListBindingHelper.GetListItemProperties(list);
                foreach (var v in values)
                {
                    var p = props.Find(v.Key, true);
                    p.SetValue(item, Convert.ChangeType(v.Value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
                }
                (list as ICancelAddNew)?.EndNew(list.IndexOf(item));
            }
            EditNewRow(false);
            var added = Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Equals(r.DataBoundItem, item) || (r.DataBoundItem as DataRowView)?.Row == item);
            if (added != null) UserAddedRow?.Invoke(this, new GridViewRowEventArgs(Wrap(added)));
        }

        private void Filter()
        {
            string expr = string.Join(" AND ", filterRow.Controls.Cast<Control>().Where(b => b.Name != "" && b.Text != "")
                .Select(b => new FilterDescriptor { PropertyName = Grid.Columns[b.Name].DataPropertyName, Value = b.Text }.Expression));
            var source = Grid.DataSource;
            if (source is BindingSource bs) bs.Filter = expr == "" ? null : expr;
            else if (source is DataTable dt) dt.DefaultView.RowFilter = expr;
            else if (source is DataView dv) dv.RowFilter = expr;
        }

        private void Search()
        {
            string text = searchBox.Text;
            if (text == "") { searchResult.Text = ""; return; }
            var found = Rows.Where(r => r.Row.Cells.Cast<DataGridViewCell>().Any(c => c.Visible &&
                Convert.ToString(c.Value).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToList();
            // The count always names the first match as the current one, and the user cannot step
            // to the next match, unlike Telerik's search row with its previous and next buttons.
            searchResult.Text = string.Format("{0} {1} {2}", found.Count > 0 ? 1 : 0, Say(RadGridStringId.SearchRowResultsOfLabel), found.Count);
            if (found.Count > 0) found[0].IsCurrent = true;
        }

        /// <summary>Writes the columns (name, field, header, width, visibility, order) as XML.</summary>
        public void SaveLayout(Stream stream)
        {
            // Only the columns are written here, while Telerik's SaveLayout also stores more of
            // the grid's settings, such as its sorting, grouping and filtering.
            GridLayoutXml.Save(stream, Grid.Columns.Cast<DataGridViewColumn>().Select(c => new GridColumnLayout
            { Name = c.Name, FieldName = c.DataPropertyName, HeaderText = c.HeaderText, Width = c.Width, IsVisible = c.Visible, DisplayIndex = c.DisplayIndex }));
        }

        /// <summary>Gives the columns named in the layout its header, width, visibility and order; a column the grid lacks is added.</summary>
        public void LoadLayout(Stream stream)
        {
            var layout = GridLayoutXml.Load(stream);
            foreach (var l in layout)
            {
                if (!Grid.Columns.Contains(l.Name))
                    Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = l.Name, DataPropertyName = l.FieldName });
                var c = Grid.Columns[l.Name];
                c.HeaderText = l.HeaderText;
                c.Width = l.Width;
                c.Visible = l.IsVisible;
            }
            foreach (var l in layout.OrderBy(l => l.DisplayIndex))
                Grid.Columns[l.Name].DisplayIndex = Math.Min(l.DisplayIndex, Grid.Columns.Count - 1);
            BuildStrips();
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
