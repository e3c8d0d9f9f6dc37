using System;
using System.Windows.Forms;

namespace Pomocne
{
    /// <summary>
    /// This column always uses DataGridViewComboCell as its cell template, so new rows get that
    /// cell type.
    /// </summary>
    public class DataGridViewComboColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboColumn() {
            this.CellTemplate = new DataGridViewComboCell();
        }
    }

    /// <summary>
    /// The editing control type is the standard DataGridViewComboBoxEditingControl, so the grid
    /// reuses its normal combo editor.
    /// </summary>
    public class DataGridViewComboCell : DataGridViewComboBoxCell
    {
        // Return the type of the editing control that this cell uses.
        public override Type EditType {
            get {
                return typeof(DataGridViewComboBoxEditingControl);
            }
        }

        // Called when the editing control is prepared for the cell.
        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            // The base call sets up the items and the selected value from the formatted value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);
        }
    }

}
