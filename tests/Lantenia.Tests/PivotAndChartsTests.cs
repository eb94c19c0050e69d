/*
 * Exercises the pivot and chart controls on a small set of stand records whose sums are known,
 * reaching private fields and handlers through reflection where no public route exists.
 * ShowPivotGrid hosts the grid in a shown form so its load steps run. The export test injects a
 * stub file view into the grid's file dialog controller and calls the save handler once per file
 * type. The chart tests build CustomChartControl, MultiplePanesControl and
 * CustomChartWithTableControl directly from small report definitions. Collection("MainForm")
 * places the class in the xUnit collection of that name, so its tests do not run in parallel with
 * others in that collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using Lantenia.Common.Controllers;
using Lantenia.Common.IO;
using Lantenia.DataToHeureka.AppViewLayer;
using Lantenia.DataToHeureka.BusinessLayer;
using Lantenia.GridAndChartControls;
using Lantenia.Reports;
using NPOI.SS.UserModel;
using Xunit;

namespace Lantenia.Tests
{
    /// <summary>
    /// The pivot tab (StandDataPivotGrid), its exports, the diagrams tab (ForestDataChartsControl)
    /// and the chart rules they rest on. Known stands: age class 20+ with target class K0 holds
    /// 120.3 + 40.4 = 160.7 ha, 40+ with K15 holds 70 ha; a layer 2 record of 500 ha is left out.
    /// </summary>
    [Collection("MainForm")]
    public class PivotAndChartsTests
    {
        /// <summary>
        /// Stand 2 has no layer yet is counted: the total of 120.3 + 40.4 = 160.7 holds only if a
        /// null layer is treated like layer 1. Stand 4 shares age and class with stand 1, so
        /// leaving out layer 2 shows up as 160.7 rather than 660.7.
        /// </summary>
        private static List<StandRecord> KnownStands()
        {
            return new List<StandRecord>
            {
                Stand("1", 25, MalKlassEnum.K0, 120.3, 1),
                Stand("2", 24, MalKlassEnum.K0, 40.4, null),
                Stand("3", 45, MalKlassEnum.K15, 70.0, 1),
                Stand("4", 25, MalKlassEnum.K0, 500.0, 2)
            };
        }

        /// <summary>
        /// Every stand gets a volume of 100 and an AreaLevel2 built from its id, so only age,
        /// target class, area and layer differ between records.
        /// </summary>
        private static StandRecord Stand(string id, double age, MalKlassEnum malKlass, double area, int? layer)
        {
            return new StandRecord { StandId = id, AreaLevel2 = "A" + id, MeanAge = age, Malklass = malKlass, ProdArea = area, Layer = layer, StandingVolume = 100 };
        }

        /// <summary>
        /// Walks from the runtime type up through its base types, because a private member declared
        /// on a base class is not found by lookup on the derived type; DeclaredOnly limits each
        /// step to that one level. A property wins over a field of the same name, and when neither
        /// exists at any level a MissingMemberException names the member.
        /// </summary>
        private static T Member<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;
                var property = type.GetProperty(name, flags);
                if (property != null) return (T)property.GetValue(owner);
                var field = type.GetField(name, flags);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingMemberException(name);
        }

        /// <summary>
        /// Reads every cell column by column, skips empty cells, and rounds each value to one
        /// decimal so double sums compare exactly: 120.3 + 40.4 gives 160.70000000000002, which
        /// rounds to 160.7.
        /// </summary>
        private static List<double> CellValues(PivotGridControl pivot)
        {
            var values = new List<double>();
            for (int c = 0; c < pivot.Cells.ColumnCount; c++)
                for (int r = 0; r < pivot.Cells.RowCount; r++)
                {
                    var value = pivot.GetCellValue(c, r);
                    if (value != null) values.Add(Math.Round(Convert.ToDouble(value), 1));
                }
            return values;
        }

        /// <summary>
        /// Yields each child before that child's own children, depth first, so OfType and Single
        /// can search a whole control tree.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var grandChild in Descendants(child)) yield return grandChild;
            }
        }

        /// <summary>Shows the grid as MainForm does: data set, then loaded (first report selected).</summary>
        private static StandDataPivotGrid ShowPivotGrid(Form form)
        {
            var grid = new StandDataPivotGrid { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            grid.Data = KnownStands();
            form.Show();
            // DoEvents processes pending window messages, so anything queued during Show has run
            // before the caller inspects the grid.
            Application.DoEvents();
            return grid;
        }

        /// <summary>
        /// Replaces the file dialog: GetFileName returns whatever path the test put in FileName, so
        /// the save handler writes there without showing a dialog. The other members only satisfy
        /// the interface.
        /// </summary>
        private class ChosenFileView : IFileDialogView
        {
            public string FileName;
            public string Title { get; set; }
            public string DefaultFileName { get; set; }
            public string DefaultExtension { get; set; }
            public IList<string> Filters { get; set; }
            public DialogType DlgType { get; set; }
            public string Dir { get; set; }
            public FileDialogEventArgs FileDialogEventArgs { get; set; }
            public string GetFileName() { return FileName; }
        }

        [Fact]
        public void PivotGridSumsAreaPerAgeClassAndTargetClassWithoutLayerTwo()
        {
            using (var form = new Form())
            {
                var grid = ShowPivotGrid(form);
                // The pivot control is a non-public member of the grid, reached through Member.
                var pivot = Member<PivotGridControl>(grid, "PivotGridControl1");

                // After load, the selector is expected at index 1.
                Assert.Equal(1, Member<TableViewSelectorControl>(grid, "TableViewSelectorControl").SelectedIndex);
                var values = CellValues(pivot);
                // 160.7 is the 20+/K0 cell, 70 is the 40+/K15 cell and 230.7 is their total; a
                // value of 660.7 would mean the 500 ha layer 2 stand had been added to the K0
                // cell.
                Assert.Contains(160.7, values);
                Assert.Contains(70.0, values);
                Assert.Contains(230.7, values);
                Assert.DoesNotContain(660.7, values);
            }
        }

        [Fact]
        public void EachExportWritesAFileHoldingThePivotFigures()
        {
            // A GUID in the folder name keeps repeated runs apart; the folder is deleted after all
            // four exports.
            string dir = Path.Combine(Path.GetTempPath(), "pivotexport" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var form = new Form())
            {
                var grid = ShowPivotGrid(form);
                var view = new ChosenFileView();
                // fileDialogController is a private field of the generic base class, so it is set
                // through that type. Swapping in a controller over ChosenFileView routes the file
                // choice to the test.
                typeof(PivotGridViewControlBase<StandRecord>).GetField("fileDialogController", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(grid, new FileDialogController(view));
                // The ribbon click handler is called directly, with a null sender and null args.
                var save = typeof(PivotGridViewControlBase<StandRecord>).GetMethod("SaveCrosstabToFileBarButtonItem_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic);

                // The same handler runs once per extension; only the file name changes between
                // passes.
                foreach (var extension in new[] { ".txt", ".csv", ".xls", ".xlsx" })
                {
                    view.FileName = Path.Combine(dir, "summary" + extension);
                    save.Invoke(grid, new object[] { null, null });

                    // Workbooks are binary, so .xls and .xlsx files are flattened to cell text,
                    // while text and csv files are read as they are.
                    string content = extension.StartsWith(".xls") ? WorkbookText(view.FileName) : File.ReadAllText(view.FileName);
                    // A format may round the 160.7 ha cell, so either 161 or 160.7 is accepted; on
                    // failure the message shows the file content.
                    Assert.True(content.Contains("161") || content.Contains("160.7"), extension + ": " + content);
                    Assert.True(content.Contains("70"), extension);
                    // Neither a rounded nor an exact trace of the total that includes layer 2 may
                    // appear.
                    Assert.False(content.Contains("661") || content.Contains("660.7"), extension);
                }
            }
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// WorkbookFactory.Create detects both the older binary and the newer zipped workbook
        /// format, so one helper reads .xls and .xlsx. Numeric cells use the invariant culture so
        /// that a decimal comma never hides 160.7. The cells are joined with | into one string for
        /// the Contains checks.
        /// </summary>
        private static string WorkbookText(string path)
        {
            var cells = new List<string>();
            using (var stream = File.OpenRead(path))
            {
                var sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                foreach (IRow row in sheet)
                    foreach (ICell cell in row)
                        cells.Add(cell.CellType == CellType.Numeric
                            ? cell.NumericCellValue.ToString(CultureInfo.InvariantCulture)
                            : cell.ToString());
            }
            return string.Join("|", cells);
        }

        [Fact]
        public void ForestDataChartsPaneShowsAreaPerTargetClassFromTheRegister()
        {
            // The manager is filled directly through its StandRecords dictionary, keyed by stand
            // id.
            var manager = new HeurekaStandRegisterManager();
            foreach (var stand in KnownStands()) manager.StandRecords[stand.StandId] = stand;
            using (var charts = new ForestDataChartsControl())
            {
                charts.PopulateCharts(manager);

                // The pane at index 4 of the six is the one checked for area per target class;
                // Assert.Same shows it holds the control's own Data instance.
                var pane = charts.ChartControls[4];
                Assert.Equal(6, charts.ChartControls.Count);
                Assert.Same(charts.Data, pane.Data);
                var chart = Descendants(pane).OfType<CustomChartControl<AggegateStandRecord>>().Single();
                // Each point argument maps to its first value, rounded like the pivot cells; K0 at
                // 160.7 shows that layer 2's 500 ha is left out here too.
                var points = chart.Series[0].Points.ToDictionary(p => p.Argument, p => Math.Round(p.Values[0], 1));
                Assert.Equal(new Dictionary<string, double> { { "K0", 160.7 }, { "K15", 70.0 } }, points);
                // The table beside the chart in the same pane must carry the same sum.
                var table = Descendants(pane).OfType<PivotGridControl>().Single();
                Assert.Contains(160.7, CellValues(table));
            }
        }

        /// <summary>
        /// A minimal two-property record for building charts and panes without stand data.
        /// </summary>
        public class Row
        {
            public string Area { get; set; }
            public double Value { get; set; }
        }

        /// <summary>
        /// Area goes to the pivot rows and Value to the data area, so each distinct Area becomes
        /// one row and one chart argument.
        /// </summary>
        private static IPivotGridChartReportDefinition AreaValueReport()
        {
            return new PivotGridChartReportDefinition
            {
                Name = "r",
                ScaleType = ScaleType.Qualitative,
                ColumnDefinitions = new IPivotGridFieldDefinition[]
                {
                    new PivotGridFieldDefinition { PropertyName = "Area", PivotArea = PivotArea.RowArea },
                    new PivotGridFieldDefinition { PropertyName = "Value", PivotArea = PivotArea.DataArea }
                }
            };
        }

        [Theory]
        [InlineData(AggregateFunction.Sum, 4.0)]
        [InlineData(AggregateFunction.Maximum, 3.0)]
        [InlineData(AggregateFunction.Average, 2.0)]
        [InlineData(AggregateFunction.Count, 2.0)]
        [InlineData(null, 3.0)]
        public void ChartSummarisesEachArgumentByTheReportsAggregateFunction(AggregateFunction? function, double expected)
        {
            // Both rows below share argument A, so the chart holds a single point whose value
            // depends only on how 1 and 3 are combined: sum 4, maximum 3, average 2, count 2, and
            // 3 when no function is set.
            var definition = new ChartControlReportDefinition
            {
                Name = "r", XvarName = "Area", YvarNames = new List<string> { "Value" },
                ScaleType = ScaleType.Qualitative, AggregateFunction = function
            };
            var rows = new BindingList<Row> { new Row { Area = "A", Value = 1 }, new Row { Area = "A", Value = 3 } };
            using (var chart = new CustomChartControl<Row>(definition, rows))
            {
                Assert.Equal(expected, chart.Series[0].Points.Single().Values[0]);
            }
        }

        /// <summary>
        /// The right click opens the chart's popup menu, whose first entry is taken as the view
        /// menu. Its drop-down is shown before the entry with the given text is clicked, and Single
        /// fails if no entry has that text.
        /// </summary>
        private static void ChooseFromChartMenu(CustomChartControl<Row> chart, string text)
        {
            MainFormTests.Click(chart, MouseButtons.Right);
            var change = (ToolStripMenuItem)Member<PopupMenu>(chart, "_rightClickMenu").MenuStrip.Items[0];
            change.ShowDropDown();
            change.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        [Fact]
        public void ResetAfterFullStackedBarGivesTheDefaultViewItsYAxisBack()
        {
            // Only Bar and FullStackedBar are allowed, and Bar is the default that Reset chart
            // returns to.
            var definition = new ChartControlReportDefinition
            {
                Name = "r", XvarName = "Area", YvarNames = new List<string> { "Value" }, ScaleType = ScaleType.Qualitative,
                DefaultView = ViewType.Bar, AllowedViews = new HashSet<ViewType> { ViewType.Bar, ViewType.FullStackedBar }
            };
            using (var form = new Form())
            {
                // The chart is hosted in a shown form so that its menu and diagram exist before
                // the menu is used.
                var chart = new CustomChartControl<Row>(definition, new BindingList<Row> { new Row { Area = "A", Value = 5 } }) { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                Application.DoEvents();

                // Switching to FullStackedBar and then resetting must not leave the stacked view's
                // axis settings behind: the Y axis gets the N0 label pattern back and has no fixed
                // maximum.
                ChooseFromChartMenu(chart, "FullStackedBar");
                ChooseFromChartMenu(chart, "Reset chart");

                var axisY = ((XYDiagram)chart.Diagram).AxisY;
                Assert.Equal("{V:N0}", axisY.Label.TextPattern);
                Assert.Null(axisY.WholeRange.MaxValue);
            }
        }

        [Fact]
        public void ViewPickedFromAListSetAfterLoadIsReported()
        {
            using (var form = new Form())
            {
                var selector = new TableViewSelectorControl { Dock = DockStyle.Top };
                // The selector starts with one entry and the form is shown, so the list
                // replacement below happens after load.
                selector.SetSelectViewComboBoxField(new[] { "a" });
                form.Controls.Add(selector);
                form.Show();
                Application.DoEvents();
                int raised = 0;
                // The handler is attached only after load, so it counts just the change the test
                // makes.
                selector.SelectedTableViewChanged += (s, e) => raised++;

                selector.SetSelectViewComboBoxField(new[] { "a", "b", "c" });
                // Picking index 2 of the replaced three-item list must raise
                // SelectedTableViewChanged exactly once and must be reported by SelectedIndex.
                Descendants(selector).OfType<ComboBoxEdit>().Single().SelectedIndex = 2;

                Assert.Equal(1, raised);
                Assert.Equal(2, selector.SelectedIndex);
            }
        }

        private class FormattingPanes : MultiplePanesControl<Row>
        {
            /// <summary>
            /// One report, built by AreaValueReport, is passed to the base along with Area as a
            /// field name.
            /// </summary>
            public FormattingPanes() : base(new List<IPivotGridChartReportDefinition> { AreaValueReport() }, 1, 1, "Area", null) { }

            /// <summary>
            /// Overrides the per-chart data step so that each pane keeps only Area B rows, which
            /// shows whether the base calls this hook.
            /// </summary>
            protected override void UpdateChartData(CustomChartWithTableControl<Row> c, IList<Row> data)
            {
                c.Data = data.Where(r => r.Area == "B").ToList();
            }
        }

        [Fact]
        public void PanesFormatEachChartsDataAndTakeANullMasterFilterList()
        {
            using (var panes = new FormattingPanes())
            {
                // Setting Data hands each pane its rows through UpdateChartData, so the single
                // pane holds only the B row.
                panes.Data = new List<Row> { new Row { Area = "A", Value = 1 }, new Row { Area = "B", Value = 2 } };
                Assert.Equal("B", panes.ChartControls[0].Data.Single().Area);

                // Setting a list and then null must not throw, and with no list the grouping
                // toggle stays disabled.
                panes.AreaLevel2Values = new[] { "A", "B" };
                panes.AreaLevel2Values = null;
                Assert.False(Member<BarItem>(panes, "groupingCheckItem").Enabled);
            }
        }

        [Fact]
        public void MasterFilterNarrowsChartAndTableUntilRemoved()
        {
            var rows = new List<Row> { new Row { Area = "A", Value = 1 }, new Row { Area = "B", Value = 2 } };
            // Data is set in the initializer, before the chart and table are looked up inside the
            // control.
            using (var control = new CustomChartWithTableControl<Row>(AreaValueReport()) { Data = rows })
            {
                var chart = Descendants(control).OfType<CustomChartControl<Row>>().Single();
                var table = Descendants(control).OfType<PivotGridControl>().Single();

                // Keeping only the value B of field Area must narrow both the chart's points and
                // the table's cells, so the A row's 1.0 disappears from the table.
                control.UpdateMasterFilter(new object[] { "B" }, "Area");
                Assert.Equal(new[] { "B" }, chart.Series[0].Points.Select(p => p.Argument));
                Assert.DoesNotContain(1.0, CellValues(table));

                // Removing the filter on Area brings both rows back in the chart and in the table.
                control.RemoveMasterFilter("Area");
                Assert.Equal(2, chart.Series[0].Points.Count);
                Assert.Contains(1.0, CellValues(table));
            }
        }
    }
}
