// Stands in for the commercial UI suite (Telerik.WinControls): drop-down lists and their items.
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>A list entry: the value kept, the text shown.</summary>
    public class RadListDataItem
    {
        internal Action Changed;
        private string text = "";
        public RadListDataItem() { }
        public RadListDataItem(string text) { this.text = text; }
        public RadListDataItem(string text, object value) { this.text = text; Value = value; }
        public object Value { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; Changed?.Invoke(); } }
        public override string ToString() { return Text; }
    }

    public class RadCheckedListDataItem : RadListDataItem
    {
        private bool isChecked;
        public bool Checked { get { return isChecked; } set { isChecked = value; Changed?.Invoke(); } }
    }

    /// <summary>The items of a list; every change is shown by the list that owns them.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        private readonly Action changed;
        internal RadListDataItemCollection(Action changed) { this.changed = changed; }
        public void Add(string text) { Add(new RadListDataItem(text)); }
        public void AddRange(params RadListDataItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, RadListDataItem item) { item.Changed = changed; base.InsertItem(index, item); changed(); }
        protected override void SetItem(int index, RadListDataItem item) { item.Changed = changed; base.SetItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    /// <summary>A drop-down list on a ComboBox holding RadListDataItems.</summary>
    public class RadDropDownList : UserControl, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        private readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        private bool syncing;
        public event PositionChangedEventHandler SelectedIndexChanged;

        public RadDropDownList()
        {
            Items = new RadListDataItemCollection(Sync);
            Controls.Add(combo);
            Size = new Size(125, 20);
            combo.SelectedIndexChanged += (s, e) => { if (!syncing) SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(combo.SelectedIndex)); };
            combo.TextChanged += (s, e) => OnTextChanged(e);
        }

        private void Sync()
        {
            int old = combo.SelectedIndex;
            object sel = combo.SelectedItem;
            syncing = true;
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.Items.AddRange(Items.Cast<object>().ToArray());
            combo.EndUpdate();
            combo.SelectedIndex = sel == null ? -1 : Items.IndexOf((RadListDataItem)sel);
            syncing = false;
            if (combo.SelectedIndex != old) SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(combo.SelectedIndex));
        }

        public RadListDataItemCollection Items { get; }
        public RadDropDownStyle DropDownStyle
        {
            get { return combo.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
        /// <summary>
        /// In this stub both values are only stored, and nothing reads them; Telerik's
        /// RadDropDownList uses them to choose the member its auto-complete matches and fills in.
        /// </summary>
        public string AutoCompleteDisplayMember { get; set; }
        public string AutoCompleteValueMember { get; set; }
        public int SelectedIndex { get { return combo.SelectedIndex; } set { combo.SelectedIndex = value; } }
        /// <summary>The highlighted part of the text in the editor, not the selected item's text.</summary>
        public string SelectedText => combo.SelectedText;
        public RadListDataItem SelectedItem { get { return (RadListDataItem)combo.SelectedItem; } set { combo.SelectedItem = value; } }
        /// <summary>The selected item's value; setting it selects the first item with an equal value.</summary>
        public object SelectedValue
        {
            get { return SelectedItem?.Value; }
            set { SelectedIndex = Items.ToList().FindIndex(i => Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString())); }
        }
        public override string Text { get { return combo.Text; } set { combo.Text = value; } }
    }

    /// <summary>A drop-down of check boxes: a text box showing the checked texts and a CheckedListBox that drops down.</summary>
    public class RadCheckedDropDownList : UserControl, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        private readonly TextBox box = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        private readonly Button arrow = new Button { Dock = DockStyle.Right, Width = 18 };
        private readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true, Visible = false, IntegralHeight = false };
        private bool syncing;

        public RadCheckedDropDownList()
        {
            Items = new RadListDataItemCollection(Sync);
            Controls.Add(box);
            Controls.Add(arrow);
            Size = new Size(125, 20);
            arrow.Click += (s, e) => { if (list.Visible) list.Hide(); else ShowDropDown(); };
            list.LostFocus += (s, e) => list.Hide();
            arrow.Paint += (s, e) => ControlPaint.DrawComboButton(e.Graphics, arrow.ClientRectangle, ButtonState.Normal);
            list.ItemCheck += (s, e) =>
            {
                if (syncing) return;
                var item = (RadCheckedListDataItem)list.Items[e.Index];
                BeginInvoke((Action)(() => item.Checked = e.NewValue == CheckState.Checked));
            };
        }

        /// <summary>Shows the check boxes under the control, over the rest of its form, until they lose the focus.</summary>
        public void ShowDropDown()
        {
            var form = FindForm();
            if (form == null) return;
            if (list.Parent != form) form.Controls.Add(list);
            list.Bounds = new Rectangle(form.PointToClient(PointToScreen(new Point(0, Height))), new Size(Width, Math.Max(20, Math.Min(10, Items.Count) * list.ItemHeight + 6)));
            list.Visible = true;
            list.BringToFront();
            list.Focus();
        }

        private void Sync()
        {
            syncing = true;
            list.Items.Clear();
            foreach (var i in Items) list.Items.Add(i, (i as RadCheckedListDataItem)?.Checked == true);
            box.Text = string.Join(";", Items.OfType<RadCheckedListDataItem>().Where(i => i.Checked).Select(i => i.Text));
            syncing = false;
        }

        public RadListDataItemCollection Items { get; }
        public override string Text { get { return box.Text; } set { } }
    }
}
