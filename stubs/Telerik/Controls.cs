// Stands in for the commercial UI suite (Telerik.WinControls): simple controls on their WinForms counterparts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>Designer code wraps these controls' setup in BeginInit/EndInit, which hold back their layout meanwhile.</summary>
    public class RadForm : Form, ISupportInitialize
    {
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>
        /// The theme name is only stored in this stub and nothing on screen changes, whereas
        /// Telerik restyles the form and its controls with the named theme.
        /// </summary>
        public string ThemeName { get; set; }
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
    }
    /// <summary>The form's root element; with ApplyShapeToControl the form takes the element's shape (here a rectangle).</summary>
    public class RootRadElement : RadElement { public bool ApplyShapeToControl { get; set; } }
    public class RadLabel : Label, ISupportInitialize { public RadLabel() { AutoSize = true; } public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } }
    public class RadPanel : Panel, ISupportInitialize { public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } }
    public class RadTextBox : TextBox, ISupportInitialize { public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } }
    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        public string HeaderText { get { return Text; } set { Text = value; } }
    }

    public class RadButton : Button, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        private DisplayStyle displayStyle = DisplayStyle.ImageAndText;
        private Image image;
        /// <summary>Text, Image or both, as the button shows them.</summary>
        public DisplayStyle DisplayStyle
        {
            get { return displayStyle; }
            set { displayStyle = value; Show(); }
        }
        public new Image Image { get { return image; } set { image = value; Show(); } }
        public ContentAlignment ImageAlignment { get { return ImageAlign; } set { ImageAlign = value; } }
        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }
        private void Show()
        {
            base.Image = displayStyle == DisplayStyle.Text || displayStyle == DisplayStyle.None ? null : image;
            ForeColor = displayStyle == DisplayStyle.Image ? Color.Transparent : SystemColors.ControlText;
        }
    }

    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        public event StateChangedEventHandler ToggleStateChanged;
        public ToggleState ToggleState
        {
            get { return CheckState == CheckState.Checked ? ToggleState.On : CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off; }
            set { CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked; }
        }
        // Mono's CheckBox raises only CheckedChanged when Checked is set; each change of state is raised here once
        // as CheckStateChanged and ToggleStateChanged.
        private ToggleState raised;
        private void Raise()
        {
            if (ToggleState == raised) return;
            raised = ToggleState;
            base.OnCheckStateChanged(EventArgs.Empty);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(raised));
        }
        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); Raise(); }
        protected override void OnCheckStateChanged(EventArgs e) { Raise(); }
    }

    public class RadSpinEditor : NumericUpDown { }
    public class RadMaskedEditBox : MaskedTextBox, ISupportInitialize
    {
        /// <summary>The number typed, else the text; null when empty.</summary>
        public object Value
        {
            get { decimal d; return Text == "" ? null : decimal.TryParse(Text, out d) ? (object)d : Text; }
            set { Text = Convert.ToString(value); }
        }
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
    }
    public class RadDateTimePicker : DateTimePicker, ISupportInitialize
    {
        /// <summary>A text set is read as a date in any form DateTime.Parse takes (Mono's picker takes only its display format).</summary>
        public override string Text { get { return base.Text; } set { DateTime d; if (DateTime.TryParse(value, out d)) Value = d; else base.Text = value; } }
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
    }

    public class RadPageViewPage : TabPage, ISupportInitialize { public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } }
    public class RadPageView : TabControl, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        public TabPageCollection Pages => TabPages;
        public RadPageViewPage SelectedPage { get { return SelectedTab as RadPageViewPage; } set { SelectedTab = value; } }
    }

    public class RadMenuItem : RadItem
    {
        public RadMenuItem() { }
        public RadMenuItem(string text) { Text = text; }
    }
    public class RadMenuSeparatorItem : RadItem { }

    /// <summary>A button that drops down its menu items.</summary>
    public class RadDropDownButton : Button, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); } public void EndInit() { ResumeLayout(); } 
        private readonly ContextMenuStrip menu = new ContextMenuStrip();
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        /// <summary>
        /// DisplayStyle is only stored here and the button keeps showing both its image and its
        /// text, unlike Telerik's drop-down button, where this setting chooses whether the image,
        /// the text or both are shown.
        /// </summary>
        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.ImageAndText;
        public ContentAlignment ImageAlignment { get { return ImageAlign; } set { ImageAlign = value; } }
        public ContentAlignment TextAlignment { get { return TextAlign; } set { TextAlign = value; } }

        public void ShowDropDown()
        {
            menu.Items.Clear();
            foreach (var item in Items)
            {
                if (item is RadMenuSeparatorItem) { menu.Items.Add(new ToolStripSeparator()); continue; }
                var i = item;
                menu.Items.Add(new ToolStripMenuItem(i.Text, i.Image, (s, e) => i.PerformClick()) { Enabled = i.Enabled, Name = i.Name });
            }
            menu.Show(this, new Point(0, Height));
        }
        protected override void OnClick(EventArgs e) { base.OnClick(e); ShowDropDown(); }
    }

    public class RadItemOwnerCollection : System.Collections.ObjectModel.Collection<RadItem>
    {
        public void AddRange(params RadItem[] items) { foreach (var i in items) Add(i); }
    }
}
