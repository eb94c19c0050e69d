// Stand-in for DotSpatial.Controls.Header: the header items that plug-ins hand to a header
// control, and the interfaces that a header (ribbon) and status control implement.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DotSpatial.Controls.Header
{
    public interface IHeaderControl
    {
        event EventHandler<RootItemEventArgs> RootItemSelected;

        object Add(HeaderItem item);

        void Remove(string key);

        void RemoveAll();

        void SelectRoot(string key);
    }

    public interface IStatusControl
    {
        void Add(StatusPanel panel);

        void Remove(StatusPanel panel);
    }

    public class RootItemEventArgs : EventArgs
    {
        public RootItemEventArgs(string selectedRootKey)
        {
            SelectedRootKey = selectedRootKey;
        }

        public string SelectedRootKey { get; }
    }

    /// <summary>Base of all header items: a key and change notification.</summary>
    public abstract class HeaderItem : INotifyPropertyChanged
    {
        public const string PropertyCaptionName = "Caption";

        public const string PropertyVisibleName = "Visible";

        protected HeaderItem(string key)
        {
            Key = key;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Key { get; }

        protected void SetValue<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>A page of the header.</summary>
    public class RootItem : HeaderItem
    {
        private string _caption;
        private bool _visible = true;

        public RootItem(string key, string caption)
            : base(key)
        {
            _caption = caption;
        }

        public string Caption
        {
            get { return _caption; }
            set { SetValue(ref _caption, value, PropertyCaptionName); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { SetValue(ref _visible, value, PropertyVisibleName); }
        }

        public short SortOrder { get; set; }
    }

    /// <summary>An item placed in a group of a page.</summary>
    public abstract class GroupedItem : HeaderItem
    {
        protected GroupedItem(string key)
            : base(key)
        {
        }

        public string RootKey { get; set; }

        public string GroupCaption { get; set; }
    }

    /// <summary>Marks the next item added to a group as starting a new section.</summary>
    public class SeparatorItem : GroupedItem
    {
        public SeparatorItem(string key)
            : base(key)
        {
        }
    }

    public abstract class ActionItem : GroupedItem
    {
        public const string PropertyEnabledName = "Enabled";
        public const string PropertyToolTipTextName = "ToolTipText";
        public const string PropertyLargeImageName = "LargeImage";
        public const string PropertySmallImageName = "SmallImage";

        private string _caption;
        private bool _enabled = true;
        private bool _visible = true;
        private string _toolTipText;
        private Image _largeImage;
        private Image _smallImage;

        protected ActionItem(string key, string caption)
            : base(key)
        {
            _caption = caption;
        }

        public string Caption
        {
            get { return _caption; }
            set { SetValue(ref _caption, value, PropertyCaptionName); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetValue(ref _enabled, value, PropertyEnabledName); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { SetValue(ref _visible, value, PropertyVisibleName); }
        }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set { SetValue(ref _toolTipText, value, PropertyToolTipTextName); }
        }

        public Image LargeImage
        {
            get { return _largeImage; }
            set { SetValue(ref _largeImage, value, PropertyLargeImageName); }
        }

        public Image SmallImage
        {
            get { return _smallImage; }
            set { SetValue(ref _smallImage, value, PropertySmallImageName); }
        }

        public short SortOrder { get; set; }
    }

    /// <summary>A sub menu that buttons join through their MenuContainerKey.</summary>
    public class MenuContainerItem : ActionItem
    {
        public const string PropertyImageName = PropertyLargeImageName;

        public MenuContainerItem(string rootKey, string key, string caption)
            : base(key, caption)
        {
            RootKey = rootKey;
        }
    }

    /// <summary>A button; a click runs its handler.</summary>
    public class SimpleActionItem : ActionItem
    {
        public const string PropertyMenuContainerKeyName = "MenuContainerKey";
        public const string PropertyToggleGroupKeyName = "ToggleGroupKey";

        private readonly EventHandler _clickEventHandler;

        public SimpleActionItem(string key, string caption, EventHandler clickEventHandler)
            : base(key, caption)
        {
            _clickEventHandler = clickEventHandler;
        }

        /// <summary>Raised to toggle the item's check button from code.</summary>
        public event EventHandler Toggling;

        public bool ShowInQuickAccessToolbar { get; set; }

        public string MenuContainerKey { get; set; }

        public string ToggleGroupKey { get; set; }

        public void OnClick(EventArgs e)
        {
            _clickEventHandler?.Invoke(this, e);
        }
    }

    /// <summary>A drop-down list of items.</summary>
    public class DropDownActionItem : ActionItem
    {
        public const string PropertyAllowEditingTextName = "AllowEditingText";
        public const string PropertyNullValuePromptName = "NullValuePrompt";
        public const string PropertyWidthName = "Width";
        public const string PropertySelectedItemName = "SelectedItem";
        public const string PropertyFontColorName = "FontColor";
        public const string PropertyDisplayTextName = "DisplayText";
        public const string PropertyMultiSelectName = "MultiSelect";

        private bool _allowEditingText;
        private string _nullValuePrompt;
        private int _width;
        private object _selectedItem;
        private Color _fontColor;
        private string _displayText;
        private bool _multiSelect;

        public DropDownActionItem(string key, string caption)
            : base(key, caption)
        {
        }

        public object[] Items { get; set; } = new object[0];

        public bool AllowEditingText
        {
            get { return _allowEditingText; }
            set { SetValue(ref _allowEditingText, value, PropertyAllowEditingTextName); }
        }

        public string NullValuePrompt
        {
            get { return _nullValuePrompt; }
            set { SetValue(ref _nullValuePrompt, value, PropertyNullValuePromptName); }
        }

        public int Width
        {
            get { return _width; }
            set { SetValue(ref _width, value, PropertyWidthName); }
        }

        public object SelectedItem
        {
            get { return _selectedItem; }
            set { SetValue(ref _selectedItem, value, PropertySelectedItemName); }
        }

        public Color FontColor
        {
            get { return _fontColor; }
            set { SetValue(ref _fontColor, value, PropertyFontColorName); }
        }

        public string DisplayText
        {
            get { return _displayText; }
            set { SetValue(ref _displayText, value, PropertyDisplayTextName); }
        }

        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { SetValue(ref _multiSelect, value, PropertyMultiSelectName); }
        }
    }

    /// <summary>A text field.</summary>
    public class TextEntryActionItem : ActionItem
    {
        public const string PropertyWidthName = "Width";
        public const string PropertyTextName = "Text";
        public const string PropertyFontColorName = "FontColor";

        private int _width;
        private string _text;
        private Color _fontColor;

        public TextEntryActionItem(string key, string caption)
            : base(key, caption)
        {
        }

        public int Width
        {
            get { return _width; }
            set { SetValue(ref _width, value, PropertyWidthName); }
        }

        public string Text
        {
            get { return _text; }
            set { SetValue(ref _text, value, PropertyTextName); }
        }

        public Color FontColor
        {
            get { return _fontColor; }
            set { SetValue(ref _fontColor, value, PropertyFontColorName); }
        }
    }

    /// <summary>A panel of the status bar.</summary>
    public class StatusPanel : INotifyPropertyChanged
    {
        public const string PropertyCaptionName = "Caption";

        private string _caption;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Key { get; set; }

        public int Width { get; set; }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyCaptionName));
            }
        }
    }
}
