/*
 * One entry of the program's backstage view as MainForm lists it: a caption, whether it is a tab
 * (shows content on the right) or a button, the Tag that the item handlers switch on, the tab's
 * content, whether it can be pressed, a tooltip, a glyph, and whether the tab holds the list of
 * recent files. CustomBackStageViewControl turns each entry into a backstage item.
 */
namespace Lantenia.Common.Forms.BackStageViewControls
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;

    /// <summary>
    /// An entry of the backstage view.
    /// </summary>
    public class BackStageItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackStageItem"/> class.
        /// </summary>
        /// <param name="caption">The text of the item.</param>
        /// <param name="isTabItem">True for a tab that shows content, false for a button.</param>
        /// <param name="tag">The Tag of the item, e.g. "Open", "Help" or "Exit".</param>
        /// <param name="content">The control a tab shows, or null.</param>
        /// <param name="enabled">False when the item cannot be pressed.</param>
        /// <param name="superTip">The tooltip of the item, or null.</param>
        /// <param name="glyph">The image of the item, or null.</param>
        /// <param name="showRecentFiles">True for the tab that shows the list of recent files.</param>
        public BackStageItem(
            string caption,
            bool isTabItem,
            string tag,
            Control content,
            bool enabled,
            SuperToolTip superTip,
            Image glyph,
            bool showRecentFiles)
        {
            this.Caption = caption;
            this.IsTabItem = isTabItem;
            this.Tag = tag;
            this.Content = content;
            this.Enabled = enabled;
            this.SuperTip = superTip;
            this.Glyph = glyph;
            this.ShowRecentFiles = showRecentFiles;
        }

        public string Caption { get; private set; }

        public bool IsTabItem { get; private set; }

        public string Tag { get; private set; }

        public Control Content { get; private set; }

        public bool Enabled { get; private set; }

        public SuperToolTip SuperTip { get; private set; }

        public Image Glyph { get; private set; }

        public bool ShowRecentFiles { get; private set; }

        /// <summary>
        /// Creates the backstage item of this entry: a tab item holding the content, or a button.
        /// </summary>
        /// <returns>The item to add to the backstage view.</returns>
        public virtual BackstageViewItemBase CreateItem()
        {
            BackstageViewItem item;
            if (this.IsTabItem)
            {
                var tab = new BackstageViewTabItem { ContentControl = new BackstageViewClientControl() };
                if (this.Content != null)
                {
                    this.Content.Dock = DockStyle.Fill;
                    tab.ContentControl.Controls.Add(this.Content);
                }

                item = tab;
            }
            else
            {
                item = new BackstageViewButtonItem();
            }

            item.Caption = this.Caption;
            item.Tag = this.Tag;
            item.Enabled = this.Enabled;
            item.SuperTip = this.SuperTip;
            item.Glyph = this.Glyph;
            return item;
        }
    }
}
