/*
 * The backstage tab that shows the licence found at start: its type and, for a licensed result,
 * the features and text that the licence client copied into the result. The text is built each
 * time the tab is shown, since the check runs after the backstage is created.
 */
namespace Lantenia.Common.Forms.BackStageViewControls
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Lantenia.Common.Licensing;

    /// <summary>
    /// A backstage tab showing the details of an application's licence.
    /// </summary>
    public class LicenseInfoItem : BackStageItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseInfoItem"/> class.
        /// </summary>
        /// <param name="tag">The Tag of the item.</param>
        /// <param name="license">The licence whose result is shown.</param>
        public LicenseInfoItem(string tag, IApplicationLicense license)
            : this(tag, license, new LabelControl { AutoSize = false, Padding = new Padding(20) })
        {
        }

        private LicenseInfoItem(string tag, IApplicationLicense license, LabelControl details)
            : base("License", true, tag, details, true, null, null, false)
        {
            this.License = license;
            details.VisibleChanged += (sender, e) => details.Text = this.DetailsText();
        }

        public IApplicationLicense License { get; private set; }

        /// <summary>
        /// The lines shown on the tab.
        /// </summary>
        /// <returns>The licence details as text.</returns>
        public string DetailsText()
        {
            ILicenseResult result = this.License == null ? null : this.License.LicenseResult;
            if (result == null || result.LicenceType == null)
            {
                return LicenseType.NotRegistered.ToString();
            }

            var text = new StringBuilder();
            text.AppendLine("License: " + result.LicenceType);
            if (result.LicenceType != LicenseType.NotRegistered)
            {
                text.AppendLine("Features: " + string.Join(", ", new[] { result.Feature1, result.Feature2, result.Feature3, result.Feature4 }));
                text.AppendLine("Remaining: " + result.RemainingLevel);
                text.AppendLine(result.LicenseText);
            }

            return text.ToString();
        }
    }
}
