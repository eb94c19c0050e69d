// Stand-in for the DevExpress WinForms editor settings (DevExpress.XtraEditors.Repository
// repository items), their helper types (DevExpress.XtraEditors.Controls, .Mask) and the editor
// registry (DevExpress.XtraEditors.Registrator). A repository item holds an editor's settings and
// events; an editor created from it shares the same item, so its events reach the item's handlers.
namespace DevExpress.XtraEditors.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Plus, Minus, Redo, Undo, Delete, OK, Search, Clear, Separator, DropDown }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    /// <summary>A button shown at the side of a button editor.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = string.Empty;
            Enabled = true;
            Visible = true;
        }

        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption ?? string.Empty; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public int Width { get; set; }
        public string ToolTip { get; set; }

        /// <summary>The text that the plain button shows for its kind.</summary>
        internal string DisplayText
        {
            get
            {
                // DevExpress paints predefined button kinds as glyph images, but this stub shows a
                // short text for each kind instead: a Combo button with no caption shows "v", and
                // a kind with no case here, such as Search or SpinUp, falls to the default and
                // shows "...".
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.Down:
                    case ButtonPredefines.DropDown: return "v";
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Clear: return "\u00D7";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Up: return "^";
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : OwnedItemCollection<EditorButton>
    {
        public event EventHandler CollectionChanged;

        public void Assign(EditorButtonCollection source)
        {
            items.Clear();
            if (source != null) items.AddRange(source.items);
            OnChanged();
        }

        protected override void OnChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>One choice of a radio group: the value it stands for and its text.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem() : this(null, string.Empty) { }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
            Enabled = true;
        }

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public override string ToString() { return Description; }
    }

    public class RadioGroupItemCollection : OwnedItemCollection<RadioGroupItem>
    {
        public event EventHandler CollectionChanged;

        /// <summary>The index of the item whose value equals the given one, or -1.</summary>
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < items.Count; i++)
                if (Equals(items[i].Value, value) || (items[i].Value != null && value != null && items[i].Value.ToString() == value.ToString()))
                    return i;
            return -1;
        }

        public void Assign(RadioGroupItemCollection source)
        {
            items.Clear();
            if (source != null) items.AddRange(source.items);
            OnChanged();
        }

        protected override void OnChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>An item of a combo box list.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> items = new List<object>();

        public event EventHandler CollectionChanged;

        public int Count { get { return items.Count; } }

        public object this[int index] { get { return items[index]; } set { items[index] = value; OnChanged(); } }

        public int Add(object item)
        {
            items.Add(item);
            OnChanged();
            return items.Count - 1;
        }

        public void AddRange(object[] range)
        {
            items.AddRange(range);
            OnChanged();
        }

        public void Insert(int index, object item)
        {
            items.Insert(index, item);
            OnChanged();
        }

        public void Remove(object item)
        {
            items.Remove(item);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            OnChanged();
        }

        public bool Contains(object item) { return items.Contains(item); }

        public int IndexOf(object item) { return items.IndexOf(item); }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        /// <summary>
        /// BeginUpdate does nothing in this stub, so every change made between BeginUpdate and
        /// EndUpdate still raises CollectionChanged, and EndUpdate then raises it once more. In
        /// DevExpress, BeginUpdate holds back change notifications until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }

        public void EndUpdate() { OnChanged(); }

        public void Assign(ComboBoxItemCollection source)
        {
            items.Clear();
            if (source != null) items.AddRange(source.items);
            OnChanged();
        }

        private void OnChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>An item of a checked list: a value, its text and whether it is checked.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() : this(null) { }

        public CheckedListBoxItem(object value) : this(value, null, CheckState.Unchecked) { }

        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked) { }

        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked) { }

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            this.checkState = checkState;
            Enabled = true;
        }

        private CheckState checkState;

        internal event EventHandler CheckStateChanged;

        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value) return;
                checkState = value;
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return Description ?? (Value == null ? string.Empty : Value.ToString());
        }
    }

    public class CheckedListBoxItemCollection : OwnedItemCollection<CheckedListBoxItem>
    {
        public event EventHandler CollectionChanged;

        internal event EventHandler ItemCheckStateChanged;

        public int Add(object value)
        {
            return base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        }

        public int Add(object value, bool isChecked)
        {
            return Add(new CheckedListBoxItem(value, isChecked));
        }

        public int Add(object value, string description)
        {
            return Add(new CheckedListBoxItem(value, description));
        }

        public void Assign(CheckedListBoxItemCollection source)
        {
            Clear();
            if (source != null)
                foreach (CheckedListBoxItem item in source) Add(new CheckedListBoxItem(item.Value, item.Description, item.CheckState));
        }

        protected override void Attach(CheckedListBoxItem item) { item.CheckStateChanged += OnItemCheckStateChanged; }

        protected override void Detach(CheckedListBoxItem item) { item.CheckStateChanged -= OnItemCheckStateChanged; }

        private void OnItemCheckStateChanged(object sender, EventArgs e)
        {
            ItemCheckStateChanged?.Invoke(sender, e);
        }

        protected override void OnChanged() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; private set; }
        public CheckState State { get; private set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>The input mask of a text editor. The stand-in keeps it; it does not filter typing.</summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class MaskProperties
    {
        public MaskProperties()
        {
            EditMask = string.Empty;
            PlaceHolder = '_';
            SaveLiteral = true;
            ShowPlaceHolders = true;
            IgnoreMaskBlank = true;
            BeepOnError = false;
        }

        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public char PlaceHolder { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }

        public void Assign(MaskProperties source)
        {
            if (source == null) return;
            MaskType = source.MaskType;
            EditMask = source.EditMask;
            UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
            AutoComplete = source.AutoComplete;
            BeepOnError = source.BeepOnError;
            IgnoreMaskBlank = source.IgnoreMaskBlank;
            PlaceHolder = source.PlaceHolder;
            SaveLiteral = source.SaveLiteral;
            ShowPlaceHolders = source.ShowPlaceHolders;
            Culture = source.Culture;
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.Repository;

    /// <summary>Names the static method that registers a custom repository item.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; private set; }
    }

    /// <summary>Ties an editor name to its control type, repository item type, view info and painter.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null)
        {
        }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            Image = image;
        }

        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public BaseEditPainter Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public Image Image { get; private set; }

        public RepositoryItem CreateRepositoryItem()
        {
            return PropertiesType == null ? null : (RepositoryItem)Activator.CreateInstance(PropertiesType);
        }

        public BaseEdit CreateEditor()
        {
            return EditorType == null ? null : (BaseEdit)Activator.CreateInstance(EditorType);
        }
    }

    /// <summary>The registered editors by name; adding a name again replaces its entry.</summary>
    public class EditorClassInfoCollection : IEnumerable<EditorClassInfo>
    {
        private readonly List<EditorClassInfo> items = new List<EditorClassInfo>();

        public int Count { get { return items.Count; } }

        public EditorClassInfo this[int index] { get { return items[index]; } }

        public EditorClassInfo this[string name]
        {
            get { return items.Find(i => string.Equals(i.Name, name, StringComparison.Ordinal)); }
        }

        public int Add(EditorClassInfo info)
        {
            int index = items.FindIndex(i => string.Equals(i.Name, info.Name, StringComparison.Ordinal));
            if (index >= 0)
            {
                items[index] = info;
                return index;
            }
            items.Add(info);
            return items.Count - 1;
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public void Remove(string name)
        {
            items.RemoveAll(i => i.Name == name);
        }

        public IEnumerator<EditorClassInfo> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The registry through which an editor finds its repository item type by its name.</summary>
    public class EditorRegistrationInfo
    {
        private static EditorRegistrationInfo defaultInfo;

        private EditorRegistrationInfo()
        {
            Editors = new EditorClassInfoCollection();
        }

        public static EditorRegistrationInfo Default
        {
            get
            {
                if (defaultInfo == null)
                {
                    defaultInfo = new EditorRegistrationInfo();
                    defaultInfo.RegisterStandardEditors();
                }
                return defaultInfo;
            }
        }

        public EditorClassInfoCollection Editors { get; private set; }

        /// <summary>A new repository item of the type registered under the name, or null.</summary>
        public RepositoryItem CreateRepositoryItem(string editorName)
        {
            EditorClassInfo info = Editors[editorName];
            return info == null ? null : info.CreateRepositoryItem();
        }

        private void RegisterStandardEditors()
        {
            Register("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), new TextEditPainter());
            Register("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), new ButtonEditPainter());
            Register("HyperLinkEdit", typeof(HyperLinkEdit), typeof(RepositoryItemHyperLinkEdit), new ButtonEditPainter());
            Register("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), new TextEditPainter());
            Register("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), new ButtonEditPainter());
            Register("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), new ButtonEditPainter());
            Register("MRUEdit", typeof(MRUEdit), typeof(RepositoryItemMRUEdit), new ButtonEditPainter());
            Register("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(RepositoryItemCheckedComboBoxEdit), new ButtonEditPainter());
            Register("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), new RadioGroupPainter());
            Register("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), new BaseEditPainter());
            Register("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), new ButtonEditPainter());
            Register("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar), new BaseEditPainter());
        }

        private void Register(string name, Type editorType, Type propertiesType, BaseEditPainter painter)
        {
            // Every standard editor is registered here with a null view info type. In DevExpress,
            // the standard editors are registered with their view info classes.
            Editors.Add(new EditorClassInfo(name, editorType, propertiesType, null, painter, true));
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Registrator;

    /// <summary>The settings and events of an editor; in-place editors (bars, grids) share one item.</summary>
    [ToolboxItem(false)]
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int updateCount;
        private bool readOnly;
        private bool enabled = true;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            NullText = string.Empty;
            AutoHeight = true;
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler PropertiesChanged;

        public virtual string EditorTypeName { get { return string.Empty; } }

        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public string NullText { get; set; }
        public bool AutoHeight { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnPropertiesChanged(); }
        }

        /// <summary>The editor that owns this item, or null for an item kept in a repository.</summary>
        [Browsable(false)]
        public BaseEdit OwnerEdit { get; internal set; }

        public bool IsLockUpdate { get { return updateCount > 0; } }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) OnPropertiesChanged();
        }

        public void CancelUpdate()
        {
            if (updateCount > 0) updateCount--;
        }

        public virtual void BeginInit() { BeginUpdate(); }

        public virtual void EndInit() { EndUpdate(); }

        /// <summary>Copies the settings and event handlers of another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            BeginUpdate();
            try
            {
                Appearance.Assign(item.Appearance);
                AppearanceReadOnly.Assign(item.AppearanceReadOnly);
                AppearanceDisabled.Assign(item.AppearanceDisabled);
                AppearanceFocused.Assign(item.AppearanceFocused);
                DisplayFormat.Assign(item.DisplayFormat);
                EditFormat.Assign(item.EditFormat);
                NullText = item.NullText;
                readOnly = item.readOnly;
                enabled = item.enabled;
                AutoHeight = item.AutoHeight;
                BorderStyle = item.BorderStyle;
                Tag = item.Tag;
                EditValueChanged += item.EditValueChanged;
                EditValueChanging += item.EditValueChanging;
                Click += item.Click;
                CustomDisplayText += item.CustomDisplayText;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>A new editor of this item's kind that uses this item as its settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            BaseEdit editor = info == null ? null : info.CreateEditor();
            if (editor != null) editor.SetSharedProperties(this);
            return editor;
        }

        /// <summary>The text that the item shows for a value.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            string text = editValue == null || editValue is DBNull ? NullText : DisplayFormat.GetDisplayText(editValue);
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(editValue, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        protected internal virtual void RaiseEditValueChanged(object sender, EventArgs e)
        {
            EditValueChanged?.Invoke(sender, e);
        }

        protected internal virtual bool RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }

        protected internal virtual void RaiseClick(object sender, EventArgs e)
        {
            Click?.Invoke(sender, e);
        }

        protected virtual void OnPropertiesChanged()
        {
            if (updateCount == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public override string EditorTypeName { get { return "TextEdit"; } }

        public MaskProperties Mask { get; private set; }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public char PasswordChar { get; set; }

        /// <summary>The grey hint that an empty editor shows.</summary>
        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        public System.Windows.Forms.CharacterCasing CharacterCasing { get; set; }

        public HorzAlignment HAlignment { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemTextEdit;
            if (source == null) return;
            Mask.Assign(source.Mask);
            maxLength = source.maxLength;
            PasswordChar = source.PasswordChar;
            CharacterCasing = source.CharacterCasing;
            NullValuePrompt = source.NullValuePrompt;
            NullValuePromptShowForEmptyValue = source.NullValuePromptShowForEmptyValue;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public RepositoryItemMemoEdit()
        {
            WordWrap = true;
            ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        }

        public override string EditorTypeName { get { return "MemoEdit"; } }

        public bool WordWrap { get; set; }

        public System.Windows.Forms.ScrollBars ScrollBars { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemMemoEdit;
            if (source == null) return;
            WordWrap = source.WordWrap;
            ScrollBars = source.ScrollBars;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Add(new EditorButton());
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>The side buttons; a new item has one ellipsis button, which AddRange adds to.</summary>
        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle { get; set; }

        public override void EndInit()
        {
            base.EndInit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemButtonEdit;
            if (source == null) return;
            Buttons.Assign(source.Buttons);
            TextEditStyle = source.TextEditStyle;
            ButtonClick += source.ButtonClick;
            ButtonPressed += source.ButtonPressed;
        }

        /// <summary>
        /// This stub raises ButtonPressed and ButtonClick together, one right after the other, from
        /// a single call. In DevExpress, ButtonPressed occurs when the button is pressed, and
        /// ButtonClick occurs when it is clicked.
        /// </summary>
        protected internal virtual void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "HyperLinkEdit"; } }

        public event EventHandler OpenLink;

        public string Caption { get; set; }

        public Color LinkColor { get; set; }

        public bool SingleClick { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemHyperLinkEdit;
            if (source == null) return;
            Caption = source.Caption;
            LinkColor = source.LinkColor;
            SingleClick = source.SingleClick;
            OpenLink += source.OpenLink;
        }

        protected internal void RaiseOpenLink(object sender)
        {
            OpenLink?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            Buttons.Clear();
            Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public event EventHandler Popup;
        public event EventHandler QueryPopUp;
        public event EventHandler CloseUp;

        public bool ShowPopupShadow { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemPopupBase;
            if (source == null) return;
            Popup += source.Popup;
            QueryPopUp += source.QueryPopUp;
            CloseUp += source.CloseUp;
        }

        protected internal virtual void RaisePopup(object sender)
        {
            Popup?.Invoke(sender, EventArgs.Empty);
        }

        protected internal virtual void RaiseCloseUp(object sender)
        {
            CloseUp?.Invoke(sender, EventArgs.Empty);
        }
    }

    public enum CalendarView { Default, Classic, Vista, TouchUI }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            VistaDisplayMode = DefaultBoolean.Default;
            MinValue = DateTime.MinValue;
            MaxValue = DateTime.MaxValue;
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "d";
        }

        public override string EditorTypeName { get { return "DateEdit"; } }

        public DefaultBoolean VistaDisplayMode { get; set; }

        public CalendarView CalendarView { get; set; }

        public DateTime MinValue { get; set; }

        public DateTime MaxValue { get; set; }

        public bool ShowToday { get; set; } = true;

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemDateEdit;
            if (source == null) return;
            VistaDisplayMode = source.VistaDisplayMode;
            CalendarView = source.CalendarView;
            MinValue = source.MinValue;
            MaxValue = source.MaxValue;
            ShowToday = source.ShowToday;
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
            DropDownRows = 7;
        }

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public ComboBoxItemCollection Items { get; private set; }

        public int DropDownRows { get; set; }

        public bool Sorted { get; set; }

        /// <summary>Opens the list as soon as typing starts.</summary>
        public bool ImmediatePopup { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemComboBox;
            if (source == null) return;
            Items.Assign(source.Items);
            DropDownRows = source.DropDownRows;
            Sorted = source.Sorted;
            ImmediatePopup = source.ImmediatePopup;
            SelectedIndexChanged += source.SelectedIndexChanged;
            SelectedValueChanged += source.SelectedValueChanged;
        }

        protected internal virtual void RaiseSelectedIndexChanged(object sender)
        {
            SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
            SelectedValueChanged?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public override string EditorTypeName { get { return "MRUEdit"; } }

        public int MaxItemCount { get; set; } = 10;
    }

    /// <summary>A combo box whose list items are checked; its value joins the checked values.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            SeparatorChar = ',';
        }

        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }

        public CheckedListBoxItemCollection Items { get; private set; }

        public char SeparatorChar { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        public bool SelectAllItemVisible { get; set; }

        private object dataSource;

        /// <summary>A list whose entries become the items (by ValueMember and DisplayMember when given).</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Items.Clear();
                var list = value as IEnumerable;
                if (list == null) return;
                foreach (object entry in list)
                {
                    object itemValue = GetMember(entry, ValueMember);
                    string description = Convert.ToString(GetMember(entry, DisplayMember));
                    Items.Add(new CheckedListBoxItem(itemValue, description));
                }
            }
        }

        private static object GetMember(object entry, string member)
        {
            if (entry == null || string.IsNullOrEmpty(member)) return entry;
            PropertyDescriptor property = TypeDescriptor.GetProperties(entry)[member];
            return property == null ? entry : property.GetValue(entry);
        }

        /// <summary>The checked values joined by the separator and a space.</summary>
        public string GetCheckedItemsText()
        {
            var values = new List<string>();
            foreach (CheckedListBoxItem item in Items)
                if (item.CheckState == System.Windows.Forms.CheckState.Checked)
                    values.Add(Convert.ToString(item.Value));
            return string.Join(SeparatorChar + " ", values);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemCheckedComboBoxEdit;
            if (source == null) return;
            Items.Assign(source.Items);
            SeparatorChar = source.SeparatorChar;
            DisplayMember = source.DisplayMember;
            ValueMember = source.ValueMember;
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int columns;

        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public override string EditorTypeName { get { return "RadioGroup"; } }

        public RadioGroupItemCollection Items { get; private set; }

        /// <summary>Radio buttons per row; 0 puts them all in one row.</summary>
        public int Columns
        {
            get { return columns; }
            set { columns = value; OnPropertiesChanged(); }
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemRadioGroup;
            if (source == null) return;
            Items.Assign(source.Items);
            columns = source.columns;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override string EditorTypeName { get { return "CheckEdit"; } }

        public event EventHandler CheckedChanged;

        public string Caption { get; set; }

        public object ValueChecked { get; set; } = true;

        public object ValueUnchecked { get; set; } = false;

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemCheckEdit;
            if (source == null) return;
            Caption = source.Caption;
            ValueChecked = source.ValueChecked;
            ValueUnchecked = source.ValueUnchecked;
            CheckedChanged += source.CheckedChanged;
        }

        protected internal void RaiseCheckedChanged(object sender)
        {
            CheckedChanged?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public decimal Increment { get; set; } = 1;

        public bool IsFloatValue { get; set; } = true;

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemSpinEdit;
            if (source == null) return;
            MinValue = source.MinValue;
            MaxValue = source.MaxValue;
            Increment = source.Increment;
            IsFloatValue = source.IsFloatValue;
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 100;

        public override string EditorTypeName { get { return "ProgressBarControl"; } }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        public int Step { get; set; } = 10;

        public bool ShowTitle { get; set; }

        public bool PercentView { get; set; } = true;

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemProgressBar;
            if (source == null) return;
            minimum = source.minimum;
            maximum = source.maximum;
            Step = source.Step;
            ShowTitle = source.ShowTitle;
            PercentView = source.PercentView;
        }
    }

    /// <summary>The repository items of a bar manager, ribbon or grid.</summary>
    public class RepositoryItemCollection : OwnedItemCollection<RepositoryItem>
    {
        public RepositoryItem this[string name] { get { return items.Find(i => i.Name == name); } }

        public RepositoryItem Add(string editorName)
        {
            RepositoryItem item = EditorRegistrationInfo.Default.CreateRepositoryItem(editorName);
            if (item != null) items.Add(item);
            return item;
        }
    }
}
