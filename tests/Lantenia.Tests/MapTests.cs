/*
 * Round-trips polygon geometry and the map UI built around it. A helper encodes rings in the
 * binary layout a CytenorGeometry carries, and ConvertCytenorGeom.GetFeatureSet turns two such
 * records into a feature set. The tests check that feature set after a shapefile save and when
 * shown in MapControl. The last two tests drive MapRibbonHeaderControl only through
 * IHeaderControl, the way plug-in items arrive, and then inspect the DevExpress ribbon it builds.
 * Each test creates its own controls and data, so no state passes between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DotSpatial.Controls.Header;
using DotSpatial.Data;
using DotSpatial.Projections;
using Lantenia.DataToHeureka.AppViewLayer.Map;
using Lantenia.DataToHeureka.BusinessLayer;
using Lantenia.DataToHeureka.BusinessLayer.DbQueires;
using NetTopologySuite.IO;
using NetTopologySuite.IO.Esri;
using Xunit;

namespace Lantenia.Tests
{
    public class MapTests
    {
        /// <summary>A polygon as CyteNor stores it: bounding box, ring and point counts, ring starts, points.</summary>
        private static CytenorGeometry Stored(string uniqueId, long uid, params double[][] rings)
        {
            // BinaryWriter writes the blob little-endian in this order: four zero doubles in the
            // bounding-box slot, an int ring count, an int total point count, one int start index
            // per ring, then every coordinate as x,y doubles.
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            for (int i = 0; i < 4; i++) writer.Write(0d);
            writer.Write(rings.Length);
            // Each ring array holds x,y pairs, so its point count is half its length; for the
            // square with a hole, 10/2 + 10/2 gives 10 points.
            writer.Write(rings.Sum(r => r.Length / 2));
            int start = 0;
            // Start indexes count points, not doubles: two rings of 5 points each get starts 0 and
            // 5.
            foreach (var ring in rings) { writer.Write(start); start += ring.Length / 2; }
            foreach (var value in rings.SelectMany(r => r)) writer.Write(value);
            // Shapetype 5 is the shapefile code for a polygon; UniqueId and UID are the values the
            // export test reads back as attributes.
            return new CytenorGeometry { Geometry = stream.ToArray(), Shapetype = 5, UniqueId = uniqueId, UID = uid };
        }

        /// <summary>
        /// The outer square runs clockwise and its inner ring counter-clockwise, the shapefile
        /// convention for shell and hole. The dictionary keys match each record's UID, and the
        /// triangle reaches x = 25, the right edge the map test expects.
        /// </summary>
        private static IFeatureSet ImportedStands()
        {
            // A square with a hole and a triangle, as the CyteNor import turns them into features.
            return ConvertCytenorGeom.GetFeatureSet(new Dictionary<long, CytenorGeometry>
            {
                { 7, Stored("A-7", 7, new double[] { 0, 0, 0, 10, 10, 10, 10, 0, 0, 0 }, new double[] { 2, 2, 4, 2, 4, 4, 2, 4, 2, 2 }) },
                { 9, Stored("B-9", 9, new double[] { 20, 0, 20, 5, 25, 5, 20, 0 }) },
            });
        }

        [Fact]
        public void ExportedShapefileHoldsTheImportedPolygonsAndAttributes()
        {
            IFeatureSet featureSet = ImportedStands();
            // The projection is set before saving so the .prj file written beside the shapefile
            // can be checked at the end.
            featureSet.Projection = KnownCoordinateSystems.Projected.NationalGridsSweden.SWEREF99TM;
            // A fresh GUID-named folder keeps runs from overwriting each other's files.
            string shp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "stands.shp");
            Directory.CreateDirectory(Path.GetDirectoryName(shp));

            // As MainForm's export does after the csv files.
            featureSet.SaveAs(shp, true);

            // The file is read back with NetTopologySuite's Esri reader rather than DotSpatial, so
            // the check does not depend on the library that wrote it.
            var read = Shapefile.ReadAllFeatures(shp);
            var wkt = new WKTReader();
            // Feature order and the UniqueID and UID attribute names must survive the save;
            // Convert.ToInt64 accepts whatever numeric type the reader returns for UID.
            Assert.Equal(new[] { "A-7", "B-9" }, read.Select(f => (string)f.Attributes["UniqueID"]));
            Assert.Equal(new[] { 7L, 9L }, read.Select(f => Convert.ToInt64(f.Attributes["UID"])));
            // EqualsTopologically compares point sets, so a different start vertex or ring
            // orientation in the file would still pass, but a lost hole would not.
            Assert.True(read[0].Geometry.EqualsTopologically(wkt.Read("POLYGON ((0 0, 0 10, 10 10, 10 0, 0 0), (2 2, 4 2, 4 4, 2 4, 2 2))")));
            Assert.True(read[1].Geometry.EqualsTopologically(wkt.Read("POLYGON ((20 0, 20 5, 25 5, 20 0))")));
            Assert.Contains("SWEREF99", File.ReadAllText(Path.ChangeExtension(shp, ".prj")));
        }

        [Fact]
        public void MapTabShowsTheLayerAndItsRibbonButtonsActOnTheMap()
        {
            // The using block disposes the control and its ribbon even when an assertion fails.
            using (var mapControl = new MapControl())
            {
                IFeatureSet stands = ImportedStands();
                mapControl.AddLayer(stands);
                // Assert.Same checks that the layer list holds the very feature set instance that
                // was added, and Single checks that nothing else was added.
                Assert.Same(stands, mapControl.Map.Layers.Single());
                // After adding, the view covers the data, so the triangle's x of 25 is the right
                // edge.
                Assert.Equal(25, mapControl.Map.MapFrame.ViewExtents.MaxX);

                // Ribbon items are found by their Name; Single fails the test if a name is missing
                // or appears twice.
                BarItem Button(string name) => mapControl.HeaderControl.MapRibbonControl.Items.Cast<BarItem>().Single(i => i.Name == name);
                Button("mZoomInBarButtonItem").PerformClick();
                Assert.Equal(DotSpatial.Controls.FunctionMode.ZoomIn, mapControl.Map.FunctionMode);

                // Two clicks on the map zoom in twice; the extent buttons step back and forth.
                mapControl.Size = new System.Drawing.Size(400, 400);
                // OnMouseDown is protected on Control, so reflection is used to feed the map a
                // left mouse press as the ZoomIn mode set above would receive it.
                var press = typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // The press lands at the map's centre; the control was given a size first so that
                // Width and Height are not zero.
                var click = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, mapControl.Map.Width / 2, mapControl.Map.Height / 2, 0);
                press.Invoke(mapControl.Map, new object[] { click });
                // Each press narrows the view, so the width after the second press must be smaller
                // than after the first.
                double once = mapControl.Map.MapFrame.ViewExtents.Width;
                press.Invoke(mapControl.Map, new object[] { click });
                double twice = mapControl.Map.MapFrame.ViewExtents.Width;
                Assert.True(twice < once);
                // Before any step back there is nothing to step forward to, so
                // mSaveProjectBarButtonItem starts disabled.
                Assert.False(Button("mSaveProjectBarButtonItem").Enabled);
                // Clicking mNewProjectBarButtonItem returns the view to the one-press width. Then
                // mSaveProjectBarButtonItem, now enabled, moves forward again to the two-press
                // width.
                Button("mNewProjectBarButtonItem").PerformClick();
                Assert.Equal(once, mapControl.Map.MapFrame.ViewExtents.Width);
                Assert.True(Button("mSaveProjectBarButtonItem").Enabled);
                Button("mSaveProjectBarButtonItem").PerformClick();
                Assert.Equal(twice, mapControl.Map.MapFrame.ViewExtents.Width);
                // mPanZoomAccessBarItem brings back the full data extent, seen again through MaxX
                // of 25.
                Button("mPanZoomAccessBarItem").PerformClick();
                Assert.Equal(25, mapControl.Map.MapFrame.ViewExtents.MaxX);

                // ClearLayers must leave the map with no layers at all.
                mapControl.ClearLayers();
                Assert.Empty(mapControl.Map.Layers);
            }
        }

        [Fact]
        public void HostedHeaderItemsAppearOnTheRibbonAndReceiveClicks()
        {
            // The application host would load the control through MEF and hand it each plug-in item.
            using (var header = new MapRibbonHeaderControl())
            {
                // Items go through the IHeaderControl interface, as a host passing plug-in items
                // would call it.
                IHeaderControl host = header;
                int clicks = 0;
                const string Home = MapRibbonHeaderControl.HomeRootItemKey;
                // A RootItem becomes its own ribbon page; SortOrder 50 places it after the Home
                // page, as asserted below.
                host.Add(new RootItem("kTools", "Tools") { SortOrder = 50 });
                // The MenuContainerItem yields a sub-menu in group G; kSub below names it through
                // MenuContainerKey, so kSub lands inside that menu and not in the group.
                host.Add(new MenuContainerItem(Home, "kMenu", "Menu") { GroupCaption = "G" });
                host.Add(new SimpleActionItem("kSub", "Sub", null) { GroupCaption = "G", MenuContainerKey = "kMenu" });
                // Add returns the created ribbon item; the cast lets the test click it and count
                // calls to the handler.
                var button = (BarButtonItem)host.Add(new SimpleActionItem("kButton", "Button", (s, e) => clicks++) { GroupCaption = "G" });
                // The separator gets no link of its own; it only sets BeginGroup on the next item
                // added, kDrop.
                host.Add(new SeparatorItem("kSeparator"));
                host.Add(new DropDownActionItem("kDrop", "Drop") { GroupCaption = "G", Items = new object[] { "a", "b" } });
                host.Add(new TextEntryActionItem("kText", "Text") { GroupCaption = "G" });
                // The StatusPanel is added through the control's own Add and ends up on the ribbon
                // status bar.
                header.Add(new StatusPanel { Key = "kStatus", Caption = "Ready" });

                RibbonControl ribbon = header.MapRibbonControl;
                // A page's Name comes from the item key and its Text from the caption.
                Assert.Equal(new[] { Home, "kTools" }, ribbon.Pages.Cast<RibbonPage>().Select(p => p.Name));
                Assert.Equal("Tools", ribbon.Pages.Cast<RibbonPage>().Last().Text);
                var links = ribbon.Pages[0].Groups["G"].ItemLinks.Cast<BarItemLink>().ToList();
                // Links follow the order of the Add calls; kSub is absent because it lives in the
                // kMenu sub-menu.
                Assert.Equal(new[] { "kMenu", "kButton", "kDrop", "kText" }, links.Select(l => l.Item.Name));
                Assert.Equal(new[] { false, false, true, false }, links.Select(l => l.BeginGroup));
                Assert.Equal("kSub", ((BarSubItem)links[0].Item).ItemLinks.Cast<BarItemLink>().Single().Item.Name);
                Assert.Equal("Ready", ribbon.StatusBar.ItemLinks.Cast<BarItemLink>().Single().Item.Caption);

                button.PerformClick();
                Assert.Equal(1, clicks);
                // A second item with a key already in use is rejected with ArgumentException.
                Assert.Throws<ArgumentException>(() => host.Add(new TextEntryActionItem("kText", "Again")));
            }
        }

        [Fact]
        public void HiddenGroupShowsAgainWithAnItemAndARemovedPluginAddsItsItemsAgain()
        {
            using (var header = new MapRibbonHeaderControl())
            {
                IHeaderControl host = header;
                var first = new SimpleActionItem("kFirst", "First", null) { GroupCaption = "G" };
                var second = new SimpleActionItem("kSecond", "Second", null) { GroupCaption = "G" };
                host.Add(first);
                host.Add(second);
                // Both items share the caption G, so they sit in one group, fetched here by that
                // caption.
                RibbonPageGroup group = header.MapRibbonPage.Groups["G"];

                // Hiding every item in a group hides the group, and showing any one of them shows
                // the group again.
                first.Visible = false;
                second.Visible = false;
                Assert.False(group.Visible);
                first.Visible = true;
                Assert.True(group.Visible);

                // A plug-in that is deactivated and activated again adds its items with the same keys.
                header.RemoveAll();
                // After RemoveAll, adding the key kFirst again must not throw as a duplicate, and
                // the rebuilt group holds just that one link.
                host.Add(new SimpleActionItem("kFirst", "First", null) { GroupCaption = "G" });
                Assert.Equal(new[] { "kFirst" }, header.MapRibbonPage.Groups["G"].ItemLinks.Cast<BarItemLink>().Select(l => l.Item.Name));
            }
        }
    }
}
