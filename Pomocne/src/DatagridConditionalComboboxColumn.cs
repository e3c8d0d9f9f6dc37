/*
 * Adds a DataGrid text column that, when ShowComboBox is set and the cell's TextBox is editable,
 * lays a NoKeyUpCombo over that TextBox while a cell is edited. Edit stores the row and
 * CurrencyManager, raises StartedEditing and then places and focuses the combo. A selection the
 * user commits sets the column's editing flag and notifies the grid. Every index change is passed
 * to the ComboValueChanged callback along with the row. The combo text is written back to the row
 * either by Commit or when the combo loses focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Pomocne
{
    /// <summary>
    /// Receives the row index stored by the last Edit and the combo's SelectedItem, which can be
    /// null when nothing is selected.
    /// </summary>
    public delegate void ComboValueChanged(int changingRow, object newValue);
    
    /// <summary>
    /// DataGridTextBoxColumn - kolumna z opcjonalnym
    /// polem combobox przy edycji
    /// </summary>
    public class DatagridConditionalComboboxColumn: DataGridTextBoxColumn
    {
        public NoKeyUpCombo ColumnComboBox;
        /// <summary>
        /// _source and _rowNum are replaced by each Edit and read by every combo handler, so they
        /// always point at the row that was edited most recently.
        /// </summary>
        private CurrencyManager _source;
        private int _rowNum;
        /// <summary>
        /// Set only by a user-committed selection. Leave and Commit write the combo text back only
        /// while this is true.
        /// </summary>
        private bool _isEditing;
        private ComboValueChanged _valueChanging;
        public event EventHandler StartedEditing;
        private bool _showCombo;
        public bool ShowComboBox { get { return _showCombo; } set { _showCombo = value; } }

        /// <summary>
        /// valueChanging is invoked without a null check on every index change, so a null callback
        /// throws as soon as the selection changes.
        /// </summary>
        public DatagridConditionalComboboxColumn(ComboValueChanged valueChanging) {
            _valueChanging = valueChanging;
            ColumnComboBox = new NoKeyUpCombo();
            ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
            ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
            ColumnComboBox.SelectionChangeCommitted += new EventHandler(ComboStartEditing);
        }

        private void ComboStartEditing(object sender, EventArgs e) {
            _isEditing = true;
            base.ColumnStartedEditing(sender as Control);
        }

        private void ComboIndexChanged(object sender, EventArgs e) {
            _valueChanging(_rowNum, ColumnComboBox.SelectedItem);
        }
        
        /// <summary>
        /// Writes back only after a committed user selection. The combo is hidden on every exit,
        /// even when no value is written.
        /// </summary>
        private void LeaveComboBox(object sender, EventArgs e) {
            if (_isEditing) {
                this.SetColumnValueAtRow(_source, _rowNum, ColumnComboBox.Text);
                _isEditing = false;
                this.Invalidate();
            }

            ColumnComboBox.Hide();
        }

        /// <summary>
        /// The base edit runs first so the TextBox is already positioned and, for a read-only cell,
        /// read-only. The combo is then laid over an editable one with the same location and width.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsReadOnly) {
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsReadOnly);
            this._rowNum = rowNum;
            this._source = source;
            // ShowComboBox is read after this event fires, so a handler can switch the combo on or
            // off for each row or refill its items before it is shown.
            if (StartedEditing != null) {
                StartedEditing(this, EventArgs.Empty);
            }

            if(ShowComboBox && !TextBox.ReadOnly){
                ColumnComboBox.Parent = TextBox.Parent;
                ColumnComboBox.Location = TextBox.Location;
                ColumnComboBox.Size = new Size(TextBox.Size.Width, ColumnComboBox.Size.Height);
                // The handler is detached while the cell text is copied in, so the preset value
                // does not reach the callback as if the user had picked it.
                ColumnComboBox.SelectedIndexChanged -= ComboIndexChanged;
                ColumnComboBox.Text = TextBox.Text;
                ColumnComboBox.SelectedIndexChanged += ComboIndexChanged;
                TextBox.ReadOnly = false;
                ColumnComboBox.Visible = true;
                ColumnComboBox.BringToFront();
                ColumnComboBox.Focus();
            }
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum) {
            // Clearing the flag first means a later Leave does not write the same text a second
            // time. Commit reports success on this path without calling the base validation.
            if (ShowComboBox && _isEditing) {
                _isEditing = false;
                this.SetColumnValueAtRow(dataSource, rowNum, ColumnComboBox.Text);
            } else {
                return base.Commit(dataSource, rowNum);
            }

            return true;
        }
    }
}
