/*
 * The zones window that MainForm's zones button opens for the imported stand records. MainForm
 * keeps that button hidden, so the window is only reached if the button is shown elsewhere.
 */
namespace Lantenia.DataToHeureka.AppViewLayer
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Lantenia.DataToHeureka.BusinessLayer;

    /// <summary>
    /// Zones window for a list of stand records.
    /// </summary>
    public partial class GisZonesForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GisZonesForm"/> class.
        /// </summary>
        /// <param name="standRecords">The stand records of the import.</param>
        /// <param name="fileName">Passed empty by MainForm; not used.</param>
        public GisZonesForm(List<StandRecord> standRecords, string fileName)
        {
            this.InitializeComponent();
            this.StandRecords = standRecords;
        }

        /// <summary>
        /// Gets the stand records shown by the window.
        /// </summary>
        public List<StandRecord> StandRecords { get; }
    }
}
