/*
 * Shows two list boxes, available and chosen, and moves text items between them. Populate fills
 * both boxes from the host's lists. The four button handlers call AddItemsTo for highlighted items
 * or AddAllItemsTo for every item. GetSelectedItems then reads the chosen box back as strings.
 * Populate must run first, and the AllItems and SelectedItems properties keep only the values
 * passed to it, not later moves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Lantenia.Common.Forms.CustomForms
{
    public partial class SelectFromListControl : XtraUserControl
    {
        public SelectFromListControl()
        {
            InitializeComponent();
        }

        public IList<string> AllItems { get; set; }
        public IList<string> SelectedItems { get; set; }

        /// <summary>
        /// A null list counts as empty. A chosen item is shown only if allItems also holds it, and
        /// every other entry of allItems goes to the available box. For example, all {A,B,C} and
        /// selected {B,D} give chosen {B} and available {A,C}.
        /// </summary>
        public void Populate(IList<string> allItems, IList<string> selectedItems)
        {
            AllItems = allItems ?? new List<string>();
            SelectedItems = selectedItems ?? new List<string>();
            ListBoxAvailableItems.Items.Clear();
            ListBoxSelectedItems.Items.Clear();
            if (selectedItems != null)
                foreach (var item in selectedItems)
                {
                    if (AllItems.Contains(item))
                        ListBoxSelectedItems.Items.Add(item);
                }

            if (allItems != null)
                foreach (var item in allItems)
                {
                    if (!ListBoxSelectedItems.Items.Contains(item))
                        ListBoxAvailableItems.Items.Add(item);
                }
        }

        private void BtnAddItem_Click(object sender, System.EventArgs e)
        {
            AddItemsTo(ListBoxAvailableItems, ListBoxSelectedItems);
        }

        private void BtnAddAll_Click(object sender, System.EventArgs e)
        {
            AddAllItemsTo(ListBoxAvailableItems, ListBoxSelectedItems);
        }

        private void BtnRemoveItem_Click(object sender, System.EventArgs e)
        {
            AddItemsTo(ListBoxSelectedItems, ListBoxAvailableItems);
        }

        private void BtnRemoveAll_Click(object sender, System.EventArgs e)
        {
            AddAllItemsTo(ListBoxSelectedItems, ListBoxAvailableItems);
        }

        /// <summary>
        /// Copies each item the target lacks, then empties the source, so a second click finds
        /// nothing to move.
        /// </summary>
        void AddAllItemsTo(ListBoxControl from, ListBoxControl to)
        {
            foreach (var item in from.Items)
            {
                if (!to.Items.Contains(item))
                    to.Items.Add(item);
            }
            from.Items.Clear();
        }

        void AddItemsTo(ListBoxControl from, ListBoxControl to)
        {
            // The texts are collected first so the source is changed only after enumerating its
            // SelectedItems has finished.
            var itemsToRemove = new List<string>();

            foreach (var item in from.SelectedItems)
            {
                itemsToRemove.Add(item.ToString());
                to.Items.Add(item);
            }
            foreach (var item in itemsToRemove)
            {
                var index = from.Items.IndexOf(item);
                if (index >= 0) from.Items.RemoveAt(index);
            }
        }

        /// <summary>
        /// Reads the chosen list box rather than the SelectedItems property, so the result reflects
        /// every move since Populate, in the box's ascending sort order.
        /// </summary>
        public IList<string> GetSelectedItems()
        {
            var list = new List<string>();
            foreach (var obj in ListBoxSelectedItems.Items)
            {
                list.Add(obj.ToString());
            }
            return list;
        }
    }
}
