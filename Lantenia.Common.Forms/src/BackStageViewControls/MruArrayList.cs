/*
 * The list that MRU keeps its recent files or folders in: the names as strings, newest first, each
 * shown as a pin item in a panel of a recent-item control. The pin button of an item is its
 * checked flag, which MRU stores beside the name. Init replaces the list with the "item,checked"
 * lines of a storage file, InsertElement puts a name at the top (moving it if it is already
 * listed), RemoveItem and RemoveAllItems take names out, and a click on an item is passed on
 * through LabelPressed with the item's name as sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.XtraBars.Ribbon;

namespace Lantenia.Common.Forms.BackStageViewControls
{
    public class MruArrayList : ArrayList
    {
        private readonly RecentPanelBase _panel;
        private readonly Image _glyph;
        private readonly bool _indexedList;
        private readonly bool _showDescription;

        /// <summary>
        /// The pin item shown for each listed name.
        /// </summary>
        private readonly Dictionary<string, RecentPinItem> _labels = new Dictionary<string, RecentPinItem>();

        public event EventHandler<RecentItemEventArgs> LabelPressed;

        /// <param name="control">The recent-item control that holds the panel.</param>
        /// <param name="panel">The panel that shows the items.</param>
        /// <param name="iChecked">Image of a checked pin; the recent control draws its pins itself.</param>
        /// <param name="iUnchecked">Image of an unchecked pin; the recent control draws its pins itself.</param>
        /// <param name="glyph">Image shown beside each item.</param>
        /// <param name="indexedList">Numbers the captions from 1, newest first.</param>
        /// <param name="showDescription">Shows the full name under the caption.</param>
        public MruArrayList(RecentItemControl control, RecentPanelBase panel, Image iChecked, Image iUnchecked, Image glyph, bool indexedList, bool showDescription)
        {
            _panel = panel;
            _glyph = glyph;
            _indexedList = indexedList;
            _showDescription = showDescription;
        }

        /// <summary>
        /// Replaces the list with the entries of the storage file, in the file's order. Each line
        /// is "item,checked"; the name ends at the last comma, so names may hold commas. Only
        /// names that end with <paramref name="extension"/> are taken, and an empty extension takes
        /// all. A missing file gives an empty list.
        /// </summary>
        public void Init(string fileName, string extension)
        {
            RemoveAllItems();

            if (!File.Exists(fileName))
                return;

            foreach (string line in File.ReadAllLines(fileName))
            {
                int comma = line.LastIndexOf(',');
                string name = comma < 0 ? line : line.Substring(0, comma);
                bool isChecked = comma >= 0 && string.Equals(line.Substring(comma + 1).Trim(), bool.TrueString, StringComparison.OrdinalIgnoreCase);

                if (name.Length == 0 || Contains(name) || !name.EndsWith(extension ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    continue;

                base.Add(name);
                addLabel(name, isChecked);
            }

            updateLabels();
        }

        /// <summary>
        /// Puts the name at the top of the list. A name already listed moves there and keeps its
        /// checked flag.
        /// </summary>
        public void InsertElement(string name)
        {
            bool isChecked = GetLabelChecked(name);
            RemoveItem(name);

            base.Insert(0, name);
            addLabel(name, isChecked);
            updateLabels();
        }

        /// <summary>
        /// Takes the name out of the list; a name that is not listed changes nothing.
        /// </summary>
        public void RemoveItem(string name)
        {
            if (name == null || !Contains(name))
                return;

            base.Remove(name);
            _panel.Items.Remove(_labels[name]);
            _labels.Remove(name);
            updateLabels();
        }

        public void RemoveAllItems()
        {
            foreach (RecentPinItem label in _labels.Values)
                _panel.Items.Remove(label);

            _labels.Clear();
            base.Clear();
        }

        /// <summary>
        /// The checked (pinned) flag of a listed name; false for a name that is not listed.
        /// </summary>
        public bool GetLabelChecked(string name)
        {
            RecentPinItem label;
            return name != null && _labels.TryGetValue(name, out label) && label.PinButtonChecked;
        }

        private void addLabel(string name, bool isChecked)
        {
            var label = new RecentPinItem();
            label.Tag = name;
            label.Glyph = _glyph;
            label.PinButtonChecked = isChecked;
            label.ItemClick += onLabelClick;
            _labels[name] = label;
        }

        /// <summary>
        /// Shows the items in list order with their captions and numbers.
        /// </summary>
        private void updateLabels()
        {
            for (int index = 0; index < Count; index++)
            {
                string name = (string)this[index];
                RecentPinItem label = _labels[name];

                string caption = Path.GetFileName(name);
                if (string.IsNullOrEmpty(caption))
                    caption = name;
                label.Caption = _indexedList ? string.Format("{0} {1}", index + 1, caption) : caption;
                label.Description = name;
                label.ShowDescription = _showDescription;

                _panel.Items.Remove(label);
                _panel.Items.Insert(index, label);
            }
        }

        private void onLabelClick(object sender, RecentItemEventArgs e)
        {
            EventHandler<RecentItemEventArgs> handler = LabelPressed;
            if (handler != null)
                handler(((RecentPinItem)sender).Tag, e);
        }
    }
}
