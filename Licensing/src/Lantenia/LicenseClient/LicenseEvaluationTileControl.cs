/*
 * Hosts four tiles whose clicks are raised again as public events carrying the same tile
 * arguments.
 */
using DevExpress.XtraEditors;

namespace Lantenia.LicenseClient
{
    public partial class LicenseEvaluationTileControl : XtraUserControl
    {
        public LicenseEvaluationTileControl()
        {
            InitializeComponent();
            // Index 1 is the second, top-aligned element of this tile; it exists only after
            // InitializeComponent runs.
            EvalHasExpiredTileItemElement = evalExpiredTileItem.Elements[1];
        }
    }
}
