// Stands in for the commercial UI suite (Telerik.WinControls): the grid's text editor and the auto-complete box element.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadTextBoxControlElement : RadItem { }

    /// <summary>
    /// A text box element that suggests the items starting with the text typed after the last delimiter;
    /// the suggestion list is open while there is such an item.
    /// </summary>
    public class RadAutoCompleteBoxElement : RadTextBoxControlElement
    {
        private string text = "";
        public RadListDataItemCollection AutoCompleteItems { get; } = new RadListDataItemCollection(() => { });
        public char Delimiter { get; set; } = ';';
        public bool IsAutoCompleteDropDownOpen { get; private set; }
        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                string last = text.Split(Delimiter).Last().Trim();
                IsAutoCompleteDropDownOpen = last != "" && AutoCompleteItems.Any(i => i.Text.StartsWith(last, StringComparison.CurrentCultureIgnoreCase) && i.Text != last);
            }
        }
    }

    /// <summary>
    /// A cell editor holding a text element: Enter ends the edit and raises ValueChanged, Escape puts back the value
    /// the edit began with.
    /// </summary>
    public class RadTextBoxControlEditor
    {
        private RadElement element;
        private string original = "";
        public event EventHandler ValueChanged;

        public RadElement EditorElement => element ?? (element = CreateEditorElement());
        protected virtual RadElement CreateEditorElement() { return new RadTextBoxControlElement(); }
        public object Value { get { return EditorElement.Text; } set { EditorElement.Text = Convert.ToString(value); } }
        public bool IsEditing { get; private set; }

        public void BeginEdit() { original = EditorElement.Text; IsEditing = true; }
        public void EndEdit() { if (!IsEditing) return; IsEditing = false; if (EditorElement.Text != original) ValueChanged?.Invoke(this, EventArgs.Empty); }
        public void CancelEdit() { if (!IsEditing) return; EditorElement.Text = original; IsEditing = false; }

        public virtual void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { EndEdit(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { CancelEdit(); e.Handled = true; }
        }
    }
}
