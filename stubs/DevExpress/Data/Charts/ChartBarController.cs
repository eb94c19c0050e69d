// Stand-in for the UI suite's chart toolbar controller: a component that the chart toolbars act
// through; it holds the chart control it serves.
using System.ComponentModel;

namespace DevExpress.XtraCharts.UI
{
    public class ChartBarController : Component
    {
        public ChartBarController()
        {
        }

        public ChartBarController(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        /// <summary>The chart the toolbar commands act on.</summary>
        public ChartControl ChartControl { get; set; }
    }
}
