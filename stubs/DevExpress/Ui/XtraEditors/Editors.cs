// Stand-in for the DevExpress WinForms editors (DevExpress.XtraEditors: BaseEdit, TextEdit,
// ButtonEdit, MemoEdit, DateEdit, ComboBoxEdit, CheckedComboBoxEdit, RadioGroup, CheckEdit,
// SpinEdit, ProgressBarControl), their view-info and painter bases (.ViewInfo, .Drawing) and popup
// forms (.Popup). Each editor is a plain control that hosts Windows Forms controls; setting
// EditValue raises EditValueChanged on the editor and on its repository item.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Popup;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>Something that gives several controls one look (a layout control, a style controller).</summary>
    public interface IStyleController
    {
        AppearanceObject Appearance { get; }
    }

    /// <summary>The base of the stand-in's own controls.</summary>
    public class BaseControl : Control, ISupportInitialize
    {
        public BaseControl()
        {
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }

        public string ToolTip { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public virtual void BeginInit() { }

        public virtual void EndInit() { }
    }

    /// <summary>A control with an appearance and an optional style controller.</summary>
    public class BaseStyleControl : BaseControl
    {
        private BaseStyleControlViewInfo viewInfo;

        public BaseStyleControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
        }

        public AppearanceObject Appearance { get; private set; }

        public IStyleController StyleController { get; set; }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        /// <summary>The layout and painting information, made by CreateViewInfo on first use.</summary>
        protected internal BaseStyleControlViewInfo ViewInfo
        {
            get { return viewInfo ?? (viewInfo = CreateViewInfo()); }
        }

        protected virtual BaseStyleControlViewInfo CreateViewInfo()
        {
            return new BaseStyleControlViewInfo(this);
        }

        protected void ResetViewInfo()
        {
            viewInfo = null;
        }
    }

    /// <summary>The base of every editor: a value, its repository item and the change events.</summary>
    public abstract class BaseEdit : BaseStyleControl
    {
        private RepositoryItem properties;
        private object editValue;
        private bool updatingDisplay;

        protected BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            Size = new Size(100, 20);
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        /// <summary>The name under which the editor's repository item type is registered.</summary>
        [Browsable(false)]
        public virtual string EditorTypeName { get { return string.Empty; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }

        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                var changing = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, changing);
                if (changing.Cancel || !properties.RaiseEditValueChanging(this, changing)) return;
                editValue = changing.NewValue;
                OnEditValueChanged();
            }
        }

        /// <summary>
        /// Only this class can set it and nothing here does, so it stays null. In DevExpress it
        /// holds the value the editor had before the current edit.
        /// </summary>
        public object OldEditValue { get; private set; }

        public bool IsModified { get; set; }

        public override string Text
        {
            get { return GetDisplayText(); }
            set { EditValue = value; }
        }

        public virtual bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        /// <summary>Makes the editor use the given item itself (bars and grids share their items).</summary>
        internal void SetSharedProperties(RepositoryItem item)
        {
            if (item == null || item == properties) return;
            properties.PropertiesChanged -= OnPropertiesChanged;
            properties = item;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(this, EventArgs.Empty);
        }

        /// <summary>The item registered under EditorTypeName; a plain item when none is registered.</summary>
        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName) ?? new RepositoryItem();
        }

        protected virtual string GetDisplayText()
        {
            return properties.GetDisplayText(editValue);
        }

        protected virtual void OnEditValueChanged()
        {
            UpdateDisplayGuarded();
            IsModified = true;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Sets the value from the user's input without writing it back to the input control.</summary>
        protected void SetEditValueFromInput(object value)
        {
            if (updatingDisplay) return;
            updatingDisplay = true;
            try { EditValue = value; }
            finally { updatingDisplay = false; }
        }

        private void UpdateDisplayGuarded()
        {
            if (updatingDisplay) return;
            updatingDisplay = true;
            try { UpdateDisplay(); }
            finally { updatingDisplay = false; }
        }

        /// <summary>Shows the current value in the hosted controls.</summary>
        protected virtual void UpdateDisplay()
        {
            Invalidate();
        }

        protected virtual void OnPropertiesChanged(object sender, EventArgs e)
        {
            UpdateDisplayGuarded();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            properties.RaiseClick(this, e);
        }

        public virtual void Reset()
        {
            EditValue = null;
        }

        public virtual void SelectAll()
        {
        }
    }

    /// <summary>A one-line text editor hosting a text box.</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            TextBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            TextBox.TextChanged += (s, e) => SetEditValueFromInput(TextBox.Text);
            Controls.Add(TextBox);
            ApplyTextBoxSettings();
        }

        public override string EditorTypeName { get { return "TextEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties { get { return base.Properties as RepositoryItemTextEdit; } }

        /// <summary>The hosted text box.</summary>
        protected internal TextBox TextBox { get; private set; }

        public override string Text
        {
            get { return TextBox.Text; }
            set { EditValue = value; }
        }

        public int SelectionStart
        {
            get { return TextBox.SelectionStart; }
            set { TextBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return TextBox.SelectionLength; }
            set { TextBox.SelectionLength = value; }
        }

        public override void SelectAll()
        {
            TextBox.SelectAll();
        }

        protected override void UpdateDisplay()
        {
            if (TextBox == null) return;
            object value = EditValue;
            TextBox.Text = value == null ? string.Empty : (Focused ? Convert.ToString(value, CultureInfo.CurrentCulture) : base.GetDisplayText());
        }

        protected override void OnPropertiesChanged(object sender, EventArgs e)
        {
            base.OnPropertiesChanged(sender, e);
            ApplyTextBoxSettings();
        }

        private void ApplyTextBoxSettings()
        {
            if (TextBox == null) return;
            var item = base.Properties as RepositoryItemTextEdit;
            TextBox.ReadOnly = base.Properties.ReadOnly;
            if (item == null) return;
            // A MaxLength of zero or less becomes the Windows Forms text box default of 32767
            // characters, so typing stops there. In DevExpress, zero means no limit.
            TextBox.MaxLength = item.MaxLength > 0 ? item.MaxLength : 32767;
            TextBox.PasswordChar = item.PasswordChar;
            TextBox.CharacterCasing = item.CharacterCasing;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            TextBox.Focus();
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            TextBox.Multiline = true;
            TextBox.ScrollBars = ScrollBars.Vertical;
            TextBox.WordWrap = true;
        }

        public override string EditorTypeName { get { return "MemoEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoEdit Properties { get { return base.Properties as RepositoryItemMemoEdit; } }

        public string[] Lines
        {
            get { return TextBox.Lines; }
            set { EditValue = string.Join(Environment.NewLine, value ?? new string[0]); }
        }
    }

    /// <summary>A text editor with buttons at its side that raise ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            TextBox.BringToFront();
            BuildButtons();
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties { get { return base.Properties as RepositoryItemButtonEdit; } }

        /// <summary>Presses the side button as a click would.</summary>
        public void PerformClick(EditorButton button)
        {
            var item = base.Properties as RepositoryItemButtonEdit;
            if (item == null || button == null || !button.Enabled || !Enabled) return;
            OnClickButton(button);
        }

        protected virtual void OnClickButton(EditorButton button)
        {
            ((RepositoryItemButtonEdit)base.Properties).RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }

        protected override void OnPropertiesChanged(object sender, EventArgs e)
        {
            base.OnPropertiesChanged(sender, e);
            BuildButtons();
        }

        private void BuildButtons()
        {
            if (buttonPanel == null) return;
            buttonPanel.Controls.Clear();
            var item = base.Properties as RepositoryItemButtonEdit;
            if (item == null) return;
            // Any TextEditStyle other than Standard only makes the text box read-only here. In
            // DevExpress, HideTextEditor hides the text altogether so the editor shows just its
            // buttons.
            TextBox.ReadOnly = item.ReadOnly || item.TextEditStyle != TextEditStyles.Standard;
            foreach (EditorButton editorButton in item.Buttons)
            {
                if (!editorButton.Visible) continue;
                EditorButton current = editorButton;
                var button = new Button
                {
                    Text = current.Image == null ? current.DisplayText : string.Empty,
                    Image = current.Image,
                    Enabled = current.Enabled,
                    Width = current.Width > 0 ? current.Width : 22,
                    Height = 20,
                    Margin = Padding.Empty,
                    Tag = current,
                };
                button.Click += (s, e) => PerformClick(current);
                buttonPanel.Controls.Add(button);
            }
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemHyperLinkEdit Properties { get { return base.Properties as RepositoryItemHyperLinkEdit; } }
    }

    /// <summary>A button editor that opens a popup form under itself.</summary>
    public class PopupBaseEdit : ButtonEdit, DevExpress.Utils.Win.IPopupControl
    {
        private PopupBaseForm popupForm;

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }

        public bool IsPopupOpen { get { return popupForm != null && popupForm.Visible; } }

        public PopupBaseForm PopupForm { get { return popupForm; } }

        Control DevExpress.Utils.Win.IPopupControl.PopupWindow { get { return popupForm; } }

        public virtual void ShowPopup()
        {
            if (!Enabled || ReadOnly) return;
            if (popupForm == null || popupForm.IsDisposed)
                popupForm = CreatePopupForm();
            if (popupForm == null) return;
            popupForm.PrepareForShow();
            Point location = Parent != null ? PointToScreen(new Point(0, Height)) : new Point(0, Height);
            popupForm.Location = location;
            popupForm.Show(FindForm());
            ((RepositoryItemPopupBase)base.Properties).RaisePopup(this);
        }

        public virtual void ClosePopup()
        {
            if (popupForm == null || !popupForm.Visible) return;
            popupForm.Hide();
            ((RepositoryItemPopupBase)base.Properties).RaiseCloseUp(this);
        }

        protected virtual PopupBaseForm CreatePopupForm()
        {
            return null;
        }

        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down)
            {
                if (IsPopupOpen) ClosePopup();
                else ShowPopup();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && popupForm != null) popupForm.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A date editor whose popup holds a calendar.</summary>
    public class DateEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "DateEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties { get { return base.Properties as RepositoryItemDateEdit; } }

        public DateTime DateTime
        {
            get
            {
                object value = EditValue;
                if (value is DateTime) return (DateTime)value;
                DateTime parsed;
                return value != null && DateTime.TryParse(value.ToString(), out parsed) ? parsed : DateTime.MinValue;
            }
            set { EditValue = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                DateTime parsed;
                var text = value as string;
                if (text != null && DateTime.TryParse(text, out parsed)) value = parsed;
                base.EditValue = value;
            }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupDateEditForm(this);
        }
    }

    /// <summary>A combo box editor: a text with a list to choose from.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int selectedIndex = -1;

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties { get { return base.Properties as RepositoryItemComboBox; } }

        /// <summary>The index of the value among the items; setting it sets the value.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                var items = ((RepositoryItemComboBox)base.Properties).Items;
                if (value < -1 || value >= items.Count) value = -1;
                EditValue = value < 0 ? null : items[value];
            }
        }

        public object SelectedItem
        {
            get { return selectedIndex < 0 ? null : ((RepositoryItemComboBox)base.Properties).Items[selectedIndex]; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            int oldIndex = selectedIndex;
            selectedIndex = ((RepositoryItemComboBox)base.Properties).Items.IndexOf(EditValue);
            base.OnEditValueChanged();
            if (oldIndex != selectedIndex)
            {
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
                ((RepositoryItemComboBox)base.Properties).RaiseSelectedIndexChanged(this);
            }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupListBoxForm(this);
        }
    }

    public class MRUEdit : ComboBoxEdit
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMRUEdit Properties { get { return base.Properties as RepositoryItemMRUEdit; } }
    }

    /// <summary>A combo box whose popup is a checked list; its value joins the checked values.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckedComboBoxEdit Properties { get { return base.Properties as RepositoryItemCheckedComboBoxEdit; } }

        /// <summary>Writes the value back into the items' check states.</summary>
        protected override void OnEditValueChanged()
        {
            var item = (RepositoryItemCheckedComboBoxEdit)base.Properties;
            string text = Convert.ToString(EditValue) ?? string.Empty;
            var values = text.Split(item.SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
            foreach (CheckedListBoxItem listItem in item.Items)
                listItem.CheckState = values.Contains(Convert.ToString(listItem.Value)) ? CheckState.Checked : CheckState.Unchecked;
            base.OnEditValueChanged();
        }

        public void SetEditValue(object value)
        {
            EditValue = value;
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new CheckedPopupContainerForm(this);
        }
    }

    /// <summary>A group of radio buttons; the value is the checked button's item value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel panel;

        public RadioGroup()
        {
            panel = new TableLayoutPanel { Dock = DockStyle.Fill };
            Controls.Add(panel);
            BuildButtons();
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }

        public event EventHandler SelectedIndexChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRadioGroup Properties { get { return base.Properties as RepositoryItemRadioGroup; } }

        public int SelectedIndex
        {
            get { return Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Items.Count ? Items[value].Value : null; }
        }

        private RadioGroupItemCollection Items
        {
            get
            {
                var item = base.Properties as RepositoryItemRadioGroup;
                return item != null ? item.Items : new RadioGroupItemCollection();
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            if (panel == null) return;
            int index = SelectedIndex;
            for (int i = 0; i < panel.Controls.Count; i++)
                ((RadioButton)panel.Controls[i]).Checked = (int)panel.Controls[i].Tag == index;
        }

        protected override void OnPropertiesChanged(object sender, EventArgs e)
        {
            BuildButtons();
            base.OnPropertiesChanged(sender, e);
        }

        private void BuildButtons()
        {
            if (panel == null) return;
            panel.SuspendLayout();
            panel.Controls.Clear();
            RadioGroupItemCollection items = Items;
            int columns = base.Properties is RepositoryItemRadioGroup && ((RepositoryItemRadioGroup)base.Properties).Columns > 0
                ? ((RepositoryItemRadioGroup)base.Properties).Columns : Math.Max(1, items.Count);
            panel.ColumnCount = columns;
            panel.RowCount = Math.Max(1, (items.Count + columns - 1) / columns);
            panel.ColumnStyles.Clear();
            for (int c = 0; c < columns; c++) panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            for (int i = 0; i < items.Count; i++)
            {
                var radio = new RadioButton { Text = items[i].Description, Tag = i, Enabled = items[i].Enabled, AutoSize = true, AutoCheck = false };
                radio.Click += (s, e) => { if (!ReadOnly) SelectedIndex = (int)((Control)s).Tag; };
                panel.Controls.Add(radio, i % columns, i / columns);
            }
            panel.ResumeLayout();
            UpdateDisplay();
        }
    }

    /// <summary>A check box editor.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox;

        public CheckEdit()
        {
            checkBox = new CheckBox { Dock = DockStyle.Fill, AutoCheck = false };
            checkBox.Click += (s, e) => { if (!ReadOnly) Checked = !Checked; };
            Controls.Add(checkBox);
            EditValue = false;
        }

        public override string EditorTypeName { get { return "CheckEdit"; } }

        public event EventHandler CheckedChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties { get { return base.Properties as RepositoryItemCheckEdit; } }

        public bool Checked
        {
            get
            {
                var item = base.Properties as RepositoryItemCheckEdit;
                return item != null ? Equals(EditValue, item.ValueChecked) : Equals(EditValue, true);
            }
            set
            {
                var item = base.Properties as RepositoryItemCheckEdit;
                EditValue = item != null ? (value ? item.ValueChecked : item.ValueUnchecked) : value;
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            var item = base.Properties as RepositoryItemCheckEdit;
            if (item != null) item.RaiseCheckedChanged(this);
        }

        protected override void UpdateDisplay()
        {
            if (checkBox == null) return;
            checkBox.Checked = Checked;
            var item = base.Properties as RepositoryItemCheckEdit;
            checkBox.Text = item != null ? item.Caption : string.Empty;
        }
    }

    /// <summary>A numeric editor with up and down buttons.</summary>
    public class SpinEdit : ButtonEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties { get { return base.Properties as RepositoryItemSpinEdit; } }

        public decimal Value
        {
            get
            {
                decimal result;
                return EditValue != null && decimal.TryParse(Convert.ToString(EditValue, CultureInfo.CurrentCulture), out result) ? result : 0m;
            }
            set { EditValue = value; }
        }
    }

    /// <summary>A progress bar; its value is the position between Minimum and Maximum.</summary>
    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar bar;

        public ProgressBarControl()
        {
            bar = new ProgressBar { Dock = DockStyle.Fill };
            Controls.Add(bar);
            UpdateDisplay();
        }

        public override string EditorTypeName { get { return "ProgressBarControl"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemProgressBar Properties { get { return base.Properties as RepositoryItemProgressBar; } }

        public int Position
        {
            get { return bar.Value; }
            set { EditValue = value; }
        }

        public void Increment(int value)
        {
            Position = Position + value;
        }

        public void PerformStep()
        {
            var item = base.Properties as RepositoryItemProgressBar;
            Increment(item != null ? item.Step : 10);
        }

        protected override void UpdateDisplay()
        {
            if (bar == null) return;
            var item = base.Properties as RepositoryItemProgressBar;
            int min = item != null ? item.Minimum : 0;
            int max = item != null ? Math.Max(item.Minimum, item.Maximum) : 100;
            bar.Minimum = min;
            bar.Maximum = max;
            int value;
            try { value = EditValue == null ? min : Convert.ToInt32(EditValue, CultureInfo.InvariantCulture); }
            catch (FormatException) { value = min; }
            catch (InvalidCastException) { value = min; }
            bar.Value = Math.Max(min, Math.Min(max, value));
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using System.Drawing;
    using DevExpress.XtraEditors.Repository;

    /// <summary>Layout information of a styled control.</summary>
    public class BaseStyleControlViewInfo
    {
        public BaseStyleControlViewInfo(BaseStyleControl owner)
        {
            OwnerControl = owner;
        }

        public BaseStyleControl OwnerControl { get; private set; }

        public Rectangle Bounds { get; set; }

        public virtual void CalcViewInfo(Graphics g)
        {
            Bounds = OwnerControl == null ? Rectangle.Empty : OwnerControl.ClientRectangle;
        }
    }

    /// <summary>Layout information of an editor for a repository item.</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; private set; }

        public object EditValue { get; set; }

        public Rectangle Bounds { get; set; }
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class PopupBaseEditViewInfo : ButtonEditViewInfo
    {
        public PopupBaseEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class DateEditViewInfo : PopupBaseEditViewInfo
    {
        public DateEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class RadioGroupViewInfo : BaseEditViewInfo
    {
        public RadioGroupViewInfo(RepositoryItem item) : base(item) { }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Paints an editor; the stand-in's editors paint through their hosted controls.</summary>
    public class BaseEditPainter
    {
        public BaseEditPainter() { }
    }

    public class TextEditPainter : BaseEditPainter
    {
        public TextEditPainter() { }
    }

    public class ButtonEditPainter : TextEditPainter
    {
        public ButtonEditPainter() { }
    }

    public class RadioGroupPainter : BaseEditPainter
    {
        public RadioGroupPainter() { }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>The borderless form that a popup editor opens under itself.</summary>
    public class PopupBaseForm : Form
    {
        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            Deactivate += (s, e) => { if (OwnerEdit != null) OwnerEdit.ClosePopup(); };
        }

        public PopupBaseEdit OwnerEdit { get; private set; }

        /// <summary>Fills the popup from the editor's current value before it shows.</summary>
        protected internal virtual void PrepareForShow()
        {
        }

        /// <summary>Closes the popup, taking its value into the editor when accepted.</summary>
        public virtual void ClosePopup(bool accept)
        {
            if (OwnerEdit != null) OwnerEdit.ClosePopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) ClosePopup(false);
        }
    }

    /// <summary>A date editor's popup: a calendar made by CreateCalendar.</summary>
    public class PopupDateEditForm : PopupBaseForm
    {
        public PopupDateEditForm(DateEdit ownerEdit) : base(ownerEdit)
        {
            Calendar = CreateCalendar();
            Calendar.Dock = DockStyle.Fill;
            ClientSize = new Size(230, 200);
            Controls.Add(Calendar);
            Calendar.DateTimeCommit += (s, e) =>
            {
                ((DateEdit)OwnerEdit).DateTime = Calendar.DateTime;
                ClosePopup(true);
            };
        }

        public CalendarControl Calendar { get; private set; }

        protected virtual CalendarControl CreateCalendar()
        {
            return new CalendarControl();
        }

        protected internal override void PrepareForShow()
        {
            var edit = (DateEdit)OwnerEdit;
            var item = edit.Properties;
            if (item != null)
                Calendar.CalendarView = item.VistaDisplayMode == DevExpress.Utils.DefaultBoolean.True ? CalendarView.Vista
                    : item.VistaDisplayMode == DevExpress.Utils.DefaultBoolean.False ? CalendarView.Classic : item.CalendarView;
            Calendar.DateTime = edit.EditValue is DateTime ? edit.DateTime : DateTime.Today;
            Calendar.View = DateEditCalendarViewType.MonthInfo;
        }
    }

    /// <summary>A combo box's popup: the list of items.</summary>
    public class PopupListBoxForm : PopupBaseForm
    {
        private readonly ListBox list;

        public PopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit)
        {
            list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            list.Click += (s, e) =>
            {
                if (list.SelectedIndex >= 0) ((ComboBoxEdit)OwnerEdit).SelectedIndex = list.SelectedIndex;
                ClosePopup(true);
            };
            Controls.Add(list);
        }

        protected internal override void PrepareForShow()
        {
            var edit = (ComboBoxEdit)OwnerEdit;
            list.Items.Clear();
            foreach (object item in edit.Properties.Items) list.Items.Add(item ?? string.Empty);
            list.SelectedIndex = edit.SelectedIndex;
            int rows = Math.Max(1, Math.Min(edit.Properties.DropDownRows, Math.Max(1, list.Items.Count)));
            ClientSize = new Size(Math.Max(edit.Width, 80), rows * list.ItemHeight + 4);
        }
    }

    /// <summary>A checked combo box's popup: a checked list whose changes set the editor's value.</summary>
    public class CheckedPopupContainerForm : PopupBaseForm
    {
        private readonly CheckedListBoxControl listBox;

        public CheckedPopupContainerForm(CheckedComboBoxEdit ownerEdit) : base(ownerEdit)
        {
            listBox = new CheckedListBoxControl { Dock = DockStyle.Fill };
            Controls.Add(listBox);
            ActiveControl = listBox;
        }

        protected internal override void PrepareForShow()
        {
            var edit = (CheckedComboBoxEdit)OwnerEdit;
            listBox.Items.Assign(edit.Properties.Items);
            ActiveControl = listBox;
            ClientSize = new Size(Math.Max(edit.Width, 120), Math.Min(300, 20 * Math.Max(1, listBox.Items.Count) + 6));
        }

        public override void ClosePopup(bool accept)
        {
            var edit = (CheckedComboBoxEdit)OwnerEdit;
            if (accept)
            {
                for (int i = 0; i < listBox.Items.Count && i < edit.Properties.Items.Count; i++)
                    edit.Properties.Items[i].CheckState = listBox.Items[i].CheckState;
                edit.EditValue = edit.Properties.GetCheckedItemsText();
            }
            base.ClosePopup(accept);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            ClosePopup(true);
        }
    }
}
