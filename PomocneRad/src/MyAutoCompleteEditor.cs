using System.Data.SqlClient;
using System.Windows.Forms;

using Telerik;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;


namespace PomocneRad
{
    /// <summary>
    /// Custom editor based on RadTextBoxControlEditor that uses an autocomplete box element
    /// and ignores key presses while the autocomplete dropdown is open.
    /// </summary>
    public class MyAutoCompleteEditor : RadTextBoxControlEditor
    {
        /// <summary>
        /// Supplies an autocomplete box element instead of the default text box element, so the
        /// editor's EditorElement is always a RadAutoCompleteBoxElement.
        /// </summary>
        protected override RadElement CreateEditorElement()
        {
            return new RadAutoCompleteBoxElement();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            RadAutoCompleteBoxElement autoCompleteBoxElement = this.EditorElement as RadAutoCompleteBoxElement;

            // While the suggestion list is open the key is dropped, so the grid does not act on
            // keys meant for the list.
            if (autoCompleteBoxElement.IsAutoCompleteDropDownOpen)
            {
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
    }
}
