/*
 * Defines a DevExpress XtraUserControl subclass with no members of its own, whose parameterless
 * constructor adds nothing to base construction.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraCharts;

namespace Lantenia.GridAndChartControls
{
    public class MultiplePanesControl : DevExpress.XtraEditors.XtraUserControl
    {
        public MultiplePanesControl()
        {
        }
    }
}
