/*
 * The map tab: a map that shows the imported feature sets as polygon outlines, under the map
 * ribbon (MapRibbonHeaderControl). The ribbon's designer buttons are handed on to the map by their
 * Tag, and the map frame's extent changes are handed back to the ribbon.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DotSpatial.Controls;
using DotSpatial.Data;

namespace Lantenia.DataToHeureka.AppViewLayer.Map
{
    /// <summary>
    /// Control to display the imported layers, with the map ribbon above them.
    /// </summary>
    public class MapControl : UserControl
    {
        private readonly ToolTip infoToolTip = new ToolTip();

        public MapControl()
        {
            Map = new DotSpatial.Controls.Map { Dock = DockStyle.Fill };
            HeaderControl = new MapRibbonHeaderControl { Dock = DockStyle.Top };
            Controls.Add(Map);
            Controls.Add(HeaderControl);

            HeaderControl.OnButtonClicked += HeaderControl_OnButtonClicked;
            Map.MapFrame.ViewExtentsChanged += HeaderControl.MapFrame_ViewExtentsChanged;
            Map.FeatureIdentified += Map_FeatureIdentified;
        }

        /// <summary>
        /// Gets the map that holds the layers.
        /// </summary>
        public DotSpatial.Controls.Map Map { get; }

        /// <summary>
        /// Gets the ribbon of the map.
        /// </summary>
        public MapRibbonHeaderControl HeaderControl { get; }

        /// <summary>
        /// Adds a layer and zooms to the extent of all layers.
        /// </summary>
        /// <param name="featureSet">The features to show.</param>
        public void AddLayer(IFeatureSet featureSet)
        {
            Map.Layers.Add(featureSet);
            Map.ZoomToMaxExtent();
        }

        /// <summary>
        /// Removes all layers and the selection.
        /// </summary>
        public void ClearLayers()
        {
            Map.Layers.Clear();
            Map.SelectedFeatures.Clear();
            Map.Invalidate();
        }

        /// <summary>
        /// The designer buttons of the ribbon carry the map function in their Tag.
        /// </summary>
        private void HeaderControl_OnButtonClicked(object sender, ItemClickEventArgs e)
        {
            switch (e.Item.Tag as string)
            {
                case "Pan":
                    Map.FunctionMode = FunctionMode.Pan;
                    break;
                case "ZoomIn":
                    Map.FunctionMode = FunctionMode.ZoomIn;
                    break;
                case "ZoomOut":
                    Map.FunctionMode = FunctionMode.ZoomOut;
                    break;
                case "ShowGisInfo":
                    Map.FunctionMode = FunctionMode.Info;
                    break;
                case "Select":
                    Map.FunctionMode = FunctionMode.Select;
                    break;
                case "DeleteSelection":
                    Map.SelectedFeatures.Clear();
                    Map.Invalidate();
                    break;
                case "PanZoom":
                    Map.ZoomToMaxExtent();
                    break;
                // The two buttons that the map frame's extent history enables.
                case "NewHeureka":
                    Map.MapFrame.ZoomToPrevious();
                    break;
                case "SaveAsHeureka":
                    Map.MapFrame.ZoomToNext();
                    break;
            }
        }

        /// <summary>
        /// Shows the attributes of the clicked feature beside the pointer.
        /// </summary>
        private void Map_FeatureIdentified(object sender, FeatureEventArgs e)
        {
            if (e.Feature?.DataRow == null)
            {
                infoToolTip.Hide(Map);
                return;
            }

            string text = string.Join("\n", e.Feature.DataRow.Table.Columns.Cast<DataColumn>()
                .Select(c => c.ColumnName + ": " + e.Feature.DataRow[c]));
            infoToolTip.Show(text, Map, Map.PointToClient(Cursor.Position));
        }
    }
}
