/*
 * A line between the entries of the backstage view.
 */
namespace Lantenia.Common.Forms.BackStageViewControls
{
    using DevExpress.XtraBars.Ribbon;

    /// <summary>
    /// A separator entry of the backstage view.
    /// </summary>
    public class SeparatorItem : BackStageItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparatorItem"/> class.
        /// </summary>
        public SeparatorItem()
            : base(string.Empty, false, string.Empty, null, false, null, null, false)
        {
        }

        /// <summary>
        /// Creates the separator line.
        /// </summary>
        /// <returns>The separator to add to the backstage view.</returns>
        public override BackstageViewItemBase CreateItem()
        {
            return new BackstageViewItemSeparator();
        }
    }
}
