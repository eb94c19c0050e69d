/*
 * Drives the program's main window through its fields and handlers by reflection, on a MainForm
 * built fresh for each test inside a new temporary folder. Data comes from a register database
 * that CreateDatabase writes into that folder. Load opens it through the recent-file handler, and
 * Rows reads back the stand records bound to the grid. Answering closes the modal windows a step
 * opens and records their titles, while Click sends X11 button events so the toolkit sees real
 * pointer state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lantenia.Common.Forms.BackStageViewControls;
using Lantenia.Common.LanguageHandling;
using Lantenia.DataToHeureka.AppViewLayer;
using Lantenia.DataToHeureka.BusinessLayer;
using Lantenia.DataToHeureka.BusinessLayer.HeightFunctions;
using Mono.Data.Sqlite;
using Xunit;

namespace Lantenia.Tests
{
    /// <summary>
    /// Tests of this collection never run at the same time as tests of other collections. They
    /// change the saved language setting and inspect Application.OpenForms, both shared across the
    /// process.
    /// </summary>
    [CollectionDefinition("MainForm", DisableParallelization = true)]
    public class MainFormCollection
    {
    }

    /// <summary>
    /// The jobs of the main window, each driven through MainForm's own handler on a constructed
    /// MainForm (the form is not shown, so its licence check is not reached). Dialogs and message
    /// boxes are answered by a timer.
    /// </summary>
    [Collection("MainForm")]
    public class MainFormTests : IDisposable
    {
        // Stand 1 with a polygon and a thinning has trees but no age (the calculation makes it bare
        // land), stand 2 has an age but no trees and no species shares; stand 3 (only with
        // invalid = 1) is taller than 7 m without an age, which is invalid. The site indices are
        // written as the README says: the string table's code for pine, a space, the height.
        private const string Schema = @"
CREATE TABLE FAST (FASTID INTEGER PRIMARY KEY, FASTNAMN TEXT, AR INTEGER, IDATUM TEXT, LANK INTEGER, KOMMUNK INTEGER, KOMMUN TEXT);
CREATE TABLE AVD (FASTID INTEGER, SKIFTENR INTEGER, AVDNR INTEGER, AVDNRDEL INTEGER, SKIKT INTEGER, AGOSLAG INTEGER,
  AREAL REAL, IMPHA REAL, ALDER INTEGER, DGV REAL, MHOJD REAL, GRUNDYTA REAL, M3SKHA INTEGER, STAMANT INTEGER, HKL TEXT, SINDEX TEXT);
CREATE TABLE ATG (ATGNR INTEGER PRIMARY KEY, FASTID INTEGER, SKIFTENR INTEGER, AVDNR INTEGER, AVDNRDEL INTEGER, SKIKT INTEGER,
  ATGARD INTEGER, ATGARDTXT TEXT, ATGAR INTEGER, UTTAGPROC REAL, PRIORITET INTEGER);
CREATE TABLE ATGARDSK (ATGARD INTEGER PRIMARY KEY, GRUPPERING INTEGER);
CREATE TABLE Ytor_FEA (UID INTEGER PRIMARY KEY, Id INTEGER, FastId INTEGER, Skifte INTEGER, AvdNr INTEGER, AvdNrDel INTEGER, X REAL, Y REAL, Areal REAL, LinAvdr REAL);
CREATE TABLE Ytor_GEO (UID INTEGER PRIMARY KEY, SHAPETYPE INTEGER, GEOMETRY BLOB);
CREATE TABLE ttkGISLayerSQL (NAME TEXT PRIMARY KEY, SHAPETYPE INTEGER, SRTEXT TEXT);
INSERT INTO FAST VALUES (7, 'Ekbacken', @year, '2020-05-04', 12, 80, 'Kommun');
INSERT INTO AVD VALUES (7, 1, 1, 0, 1, 1, 4.0, 0.5, 0, 24, 5, 22, 200, 700, 'S1', @pine24);
INSERT INTO AVD VALUES (7, 1, 2, 0, 1, 1, 2.0, 0, 45, 0, 0, 0, 0, 0, 'G1', @pine24);
INSERT INTO AVD SELECT 7, 1, 3, 0, 1, 1, 1.0, 0, 0, 0, 12, 10, 50, 300, 'G1', @pine24 WHERE @invalid = 1;
INSERT INTO ATGARDSK VALUES (4, 1);
INSERT INTO ATG VALUES (1, 7, 1, 1, 0, 1, 4, 'Gallring', 0, 32.9, 2);
INSERT INTO Ytor_FEA VALUES (100, 1, 7, 1, 1, 0, 500010, 6500010, 4.0, 40);
INSERT INTO Ytor_GEO VALUES (100, 5, @polygon);
INSERT INTO ttkGISLayerSQL VALUES ('Ytor', 5, '+init=epsg:3006 +proj=utm +zone=33 +ellps=GRS80 +units=m +no_defs');";

        /// <summary>
        /// Covers instance, static, public and non-public members, so the helpers below reach
        /// fields and handlers whatever their access.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// A new folder per test instance; Dispose deletes it together with the database and every
        /// exported file.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mainform_" + Guid.NewGuid().ToString("N"));

        // The dispatch opens a CyteNor database by an extension that MainForm lists for them.
        private readonly string _db;

        private readonly MainForm _form;

        public MainFormTests()
        {
            Directory.CreateDirectory(_dir);
            // The database name takes an extension read from the program's string table at run
            // time, the one the existing comment says the open dispatch recognises.
            _db = Path.Combine(_dir, "stands." + AppResources.StringTable.ReadEncodedString(1136));
            _form = new MainForm();
        }

        public void Dispose()
        {
            // The form is disposed before the folder is deleted.
            _form.Dispose();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void InitializeComponent_BuildsRibbonBackstageAndDocuments()
        {
            var backstage = Get<CustomBackStageViewControl>("customBackStageViewControl");
            var open = Get<BackstageViewTabItem>("miscInfoBackstageTabItem");
            Assert.Equal("Open", open.Tag);
            Assert.Same(backstage, open.Control);
            Assert.Same(Get<OpenRecentItemControl>("recentItemControl1"), backstage.RecentItemsControl);
            Assert.Equal(new[] { "Open", "Help", "Misc", "Exit" }, backstage.Items.OfType<BackstageViewItem>().Select(i => i.Tag.ToString()));
            Assert.Equal("3839", Get<BarButtonItem>("saveStandRegisterManagerBarToFileButton").Caption);
            // Save stays disabled until a register is loaded; the open test checks that it becomes
            // enabled.
            Assert.False(Get<BarButtonItem>("saveStandRegisterManagerBarToFileButton").Enabled);
            Assert.Equal("Stand data", Get<DevExpress.XtraBars.Docking2010.Views.Tabbed.Document>("document1").Caption);
        }

        [Fact]
        public void FirstStart_AsksForLanguageSavesItAndStopsAtTheLicenceCheck()
        {
            // UNKNOWN makes the start ask for a language, and the answer below picks SE.
            SetLanguage(LanguageEnum.UNKNOWN);
            // The entry point is found by type name on the form's assembly and invoked through
            // reflection.
            var main = typeof(MainForm).Assembly.GetType("AppResources.AppBootstrap").GetMethod("Main", Any);

            List<string> seen = null;
            Exception error = null;

            // The start runs on its own thread, whose message loop ends with the program.
            var start = new System.Threading.Thread(() => seen = Answering(
                () =>
                {
                    try
                    {
                        // Exceptions thrown inside Main arrive wrapped by reflection, so the inner
                        // one is kept for the assertion.
                        main.Invoke(null, null);
                    }
                    catch (TargetInvocationException x)
                    {
                        error = x.InnerException;
                    }
                },
                f =>
                {
                    // The language dialog is answered by setting SE in its only radio group and
                    // pressing its only button.
                    Find<RadioGroup>(f).Single().EditValue = LanguageEnum.SE;
                    Find<Button>(f).Single().PerformClick();
                }));
            // The thread is marked single-threaded apartment before Start, as Windows Forms
            // dialogs on it require.
            start.SetApartmentState(System.Threading.ApartmentState.STA);
            start.Start();
            // Join blocks until Main returns; only then is the saved setting read.
            start.Join();

            Assert.Equal(LanguageEnum.SE, GetLanguage());
            // A non-empty list means at least one modal window appeared and was answered.
            Assert.NotEmpty(seen);
            Assert.Null(error);
        }

        [Fact]
        public void OpenFromBackstage_FileDialogReadsTheDatabaseIntoAllViews()
        {
            CreateDatabase(false);
            var backstage = Get<CustomBackStageViewControl>("customBackStageViewControl");

            // OnOpenClicked is raised through its backing field, and the single answer types the
            // database path into the file dialog.
            var seen = Answering(() => Raise(backstage, "OnOpenClicked", backstage, EventArgs.Empty), TypeFileName(_db));

            // Exactly one window, the file dialog, was seen: no error or warning box followed.
            Assert.Single(seen);
            // Two rows, because the schema adds stand 3 only when invalid data is requested.
            Assert.Equal(2, Rows().Count);
            Assert.NotNull(Get<IDataImporter>("dataImporter").FeatureSet);
            Assert.True(Get<BarButtonItem>("saveStandRegisterManagerBarToFileButton").Enabled);
            // Opening through the dialog also adds the file to the recent list.
            Assert.Contains(_db, RecentFiles());
        }

        [Fact]
        public void OpenFromRecentList_ReadsTheClickedFile()
        {
            CreateDatabase(false);
            Control entry = RecentEntry(_db);

            // Opening from the list shows no modal window at all.
            Assert.Empty(Answering(() => Click(entry, MouseButtons.Left)));

            Assert.Equal(2, Rows().Count);
            Assert.Equal(_db, Get<string>("EvistaFileName"));
            // Opening a file from the list closes the backstage view.
            Assert.False(Get<CustomBackStageViewControl>("customBackStageViewControl").Visible);
        }

        [Fact]
        public void OpenFromRecentList_RightClickOffersToRemoveTheFile()
        {
            // No database is written, because a right click only opens the menu.
            Control entry = RecentEntry(_db);

            Click(entry, MouseButtons.Right);

            var recent = Get<OpenRecentItemControl>("recentItemControl1");
            // The menu is read from a private field of the recent-items control.
            var menu = (PopupMenu)typeof(OpenRecentItemControl).GetField("_popupMenu", Any).GetValue(recent);
            Assert.True(menu.Visible);
            // The second entry removes the clicked file from the list.
            menu.MenuStrip.Items[1].PerformClick();
            Assert.DoesNotContain(_db, RecentFiles());
        }

        [Fact]
        public void OpenFromRecentList_VanishedFileIsRemovedWhenTheUserAgrees()
        {
            // The path is listed but never created, so opening it finds no file.
            string vanished = Path.Combine(_dir, "gone.db");
            Get<OpenRecentItemControl>("recentItemControl1").MruFiles.AddItem(vanished);

            // Yes answers the missing-file box by agreeing to remove the entry.
            var seen = Answering(() => Call("CustomBackStageViewControlOnMruFileListLabelClicked", null, vanished), Reply(DialogResult.Yes));

            Assert.Equal(new[] { "File DoesNot Exists" }, seen);
            Assert.DoesNotContain(vanished, RecentFiles());
            // Nothing is loaded, so the grid stays without a data source.
            Assert.Null(Get<GridControl>("gridControl1").DataSource);
        }

        [Fact]
        public void Clear_EmptiesTheViewsAndDisablesTheDataButtons()
        {
            Load(false);
            // The charts must draw some points first, so the later count of zero shows that Clear
            // removed them.
            Assert.NotEqual(0, DiagramPoints());

            Get<BarButtonItem>("clearBarButtonItem").PerformClick();

            Assert.Equal(0, DiagramPoints());
            Assert.Null(Get<GridControl>("gridControl1").DataSource);
            // Clear drops the importer itself, not only what the views show.
            Assert.Null(Get<IDataImporter>("dataImporter"));
            Assert.False(Get<BarButtonItem>("barButtonItemCalculateVariables").Enabled);
        }

        [Fact]
        public void Reload_ReadsTheSameFileAgain()
        {
            Load(false);
            // Stand 2 is deleted directly in the database file, so a single row afterwards shows
            // that the reload read the file again.
            Execute("DELETE FROM AVD WHERE AVDNR = 2");

            // The reload handler is called with a null sender and null arguments, and no window
            // opens.
            Assert.Empty(Answering(() => Call("OpenRecentBarButtonItemClick", null, null)));

            Assert.Single(Rows());
        }

        [Fact]
        public void Export_WritesStandsTreatmentProposalsAndShapefile()
        {
            Load(false);
            string csv = Path.Combine(_dir, "out.csv");

            // The file dialog is given out.csv inside the test folder.
            var seen = Answering(() => Call("OnExportToCsv_Function", null, null), TypeFileName(csv));

            Assert.Single(seen);
            Assert.StartsWith("ar_lan;ar_foretag;objektnr;", File.ReadLines(csv).First());
            // Three lines: one header line and one line for each of the two stands.
            Assert.Equal(3, File.ReadAllLines(csv).Length);
            // The treatment proposals go into a fixed file name in the export's folder; two lines
            // covers a header and stand 1's single thinning.
            var proposal = File.ReadAllLines(Path.Combine(_dir, "TrmtProposout.csv"));
            Assert.Equal(2, proposal.Length);
            // The shapefile takes the export's base name with a .shp extension.
            Assert.True(File.Exists(Path.Combine(_dir, "out.shp")));
        }

        [Fact]
        public void CalculateVariables_MakesTheStandWithTreesButNoAgeBareLandAndFillsTheAgedOne()
        {
            Load(false);
            var stand = Rows().Single(s => s.AvdNr == 1);
            var aged = Rows().Single(s => s.AvdNr == 2);
            // Before the calculation, stand 1, with trees but age 0, carries no age error flag;
            // the calculation sets it.
            Assert.False(stand.DataErrorCode.HasFlag(Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling.DataValidationCode.ErrorAgeZeroButTreeLayer));

            Get<BarButtonItem>("barButtonItemCalculateVariables").PerformClick();

            Assert.True(stand.DataErrorCode.HasFlag(Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling.DataValidationCode.ErrorAgeZeroButTreeLayer));
            // The stored volume of 200 no longer holds once the stand is made bare land.
            Assert.NotEqual(200, stand.StandingVolume.GetValueOrDefault());
            // Pine by its site index: the default shares of a pine stand, and 0.9 of the pine
            // curve's height at SI 24 and 45 years.
            Assert.Equal(new[] { 0.7f, 0.2f, 0.1f }, new[] { SpeciesCode.Pine, SpeciesCode.Spruce, SpeciesCode.Birch }.Select(c => aged.SpeciesValues[c].Proportion));
            // The grid shows the mean height rounded to one decimal. The row is found by the
            // stand's index in the data source.
            Assert.Equal(Math.Round(0.9 * SiteIndexEquations.GetHeight(SiteIndexEquationSpecies.Pine, 24, 45), 1), Get<GridView>("gridView1").GetRowCellValue(Rows().IndexOf(aged), "MeanHeight"));
            // For SI 24 and age 45: 0.1224918 × 24 × 45 = 132.29..., which rounds to 132.3,
            // compared to 6 decimals.
            Assert.Equal(Math.Round(0.1224918 * 24 * 45, 1), aged.StandingVolume.Value, 6);
        }

        [Fact]
        public void SelectStands_DrawsASampleWritesItAndKeepsTheFolder()
        {
            Load(false);
            string sample = Path.Combine(_dir, "sample.csv");

            // The selection dialog is answered by naming the output file and pressing OK, with
            // each control found by its Name.
            var seen = Answering(() => Call("SelectedStands_BarButtonItem_ItemClick", null, null), f =>
            {
                Find<TextBox>(f).Single(t => t.Name == "outputFile").Text = sample;
                Find<Button>(f).Single(b => b.Name == "okButton").PerformClick();
            });

            Assert.Single(seen);
            // Both stands form one small stratum, so both are taken with their own area.
            Assert.Equal(new[] { 2.0, 3.5 }, Rows().Select(s => s.ReprProdArea).OrderBy(a => a));
            // Three lines: a header and the two chosen stands.
            Assert.Equal(3, File.ReadAllLines(sample).Length);
            // The output file's folder becomes the start folder for the next import.
            Assert.Equal(_dir, Get<string>("importfileInitialDirectory"));
        }

        [Fact]
        public void InvalidData_WarnsShowsOnlyInvalidRowsAndMarksThem()
        {
            CreateDatabase(true);

            // OK closes the warning that opening invalid data brings up.
            var seen = Answering(() => Call("CustomBackStageViewControlOnMruFileListLabelClicked", null, _db), Reply(DialogResult.OK));

            Assert.Equal(new[] { "Data2Heureka Invalid data warning" }, seen);
            var shown = Rows();
            // Only stand 3 is shown, and it is flagged as invalid.
            Assert.True(Assert.Single(shown).InvalidData);
            // Invalid rows are painted salmon in the grid.
            Assert.Equal(Color.Salmon, Get<GridView>("gridView1").GetRowAppearance(0).BackColor);
        }

        [Fact]
        public void LanguageChange_IsSavedAndAsksForARestart()
        {
            // Starting from DK makes the switch to SE a real change of setting.
            SetLanguage(LanguageEnum.DK);
            // This form is built after the setting is written, unlike the one made in the
            // constructor.
            using (var form = new MainForm())
            {
                var backstage = (CustomBackStageViewControl)Get(form, "customBackStageViewControl");

                // No declines the offered restart, so the test process keeps running.
                var seen = Answering(() => Raise(backstage, "OnLanguageChanged", backstage, "SE"), Reply(DialogResult.No));

                Assert.Equal(new[] { "1399" }, seen);
                Assert.Equal(LanguageEnum.SE, GetLanguage());
            }
        }

        [Fact]
        public void Help_WithoutHelpFileDoesNothing()
        {
            // With no help file present, the handler opens no window.
            Assert.Empty(Answering(() => Call("BarButtonItemHelp_ItemClick", null, null)));
        }

        [Fact]
        public void Exit_EndsTheMessageLoop()
        {
            var backstage = Get<CustomBackStageViewControl>("customBackStageViewControl");
            var exit = backstage.Items.OfType<BackstageViewItem>().Single(i => "Exit".Equals(i.Tag));
            using (var host = new Form())
            {
                // Exit is pressed once the host's message loop runs; Application.Run returns only
                // after that loop ends.
                host.Shown += (s, e) => backstage.PressItem(exit);

                Application.Run(host);

                // When Run returns, the host has been either disposed or hidden.
                Assert.True(host.IsDisposed || !host.Visible);
            }
        }

        /// <summary>
        /// Opens the database without any dialog by calling the recent-file handler directly with a
        /// null sender.
        /// </summary>
        private void Load(bool invalid)
        {
            CreateDatabase(invalid);
            Call("CustomBackStageViewControlOnMruFileListLabelClicked", null, _db);
            Assert.NotEmpty(Rows());
        }

        private IList<StandRecord> Rows()
        {
            // The grid's data source is copied into a new list of stand records, so later changes
            // to the source do not show in it.
            return ((System.Collections.IEnumerable)Get<GridControl>("gridControl1").DataSource).Cast<StandRecord>().ToList();
        }

        /// <summary>Lists the file among the recent files, shows the backstage view and returns the file's entry.</summary>
        private Control RecentEntry(string file)
        {
            var recent = Get<OpenRecentItemControl>("recentItemControl1");
            // The file is added before the backstage content is shown, so its label is there to be
            // found.
            recent.MruFiles.AddItem(file);
            Get<RibbonControl>("ribbonControl1").ShowApplicationButtonContentControl();
            // The entry is the only label whose text contains the path.
            return Find<Label>(recent).Single(l => l.Text.Contains(file));
        }

        /// <summary>The points that the charts of the diagrams tab draw.</summary>
        private int DiagramPoints()
        {
            int count = 0;
            // SelectMany applies Find to each chart container and flattens the charts they hold
            // into one sequence.
            foreach (ChartControl chart in Get<ForestDataChartsControl>("forestDataChartsControl").ChartControls.SelectMany(Find<ChartControl>))
            {
                using (var bitmap = new Bitmap(200, 150))
                {
                    // Each chart is drawn to an off-screen bitmap before its series points are
                    // counted.
                    chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                }

                count += chart.Series.Sum(s => s.Points.Count);
            }

            return count;
        }

        private IEnumerable<string> RecentFiles()
        {
            // Items are turned into strings, which the assertions compare with paths.
            return Get<OpenRecentItemControl>("recentItemControl1").MruFiles.MruItemList.Cast<object>().Select(o => o.ToString());
        }

        private T Get<T>(string field)
        {
            return (T)Get(_form, field);
        }

        private static object Get(object target, string field)
        {
            // Fields are always looked up on MainForm's type, even when the target is another
            // MainForm, as in the language test.
            return typeof(MainForm).GetField(field, Any).GetValue(target);
        }

        private void Call(string method, params object[] args)
        {
            // Invoke wraps any exception thrown by the handler in a TargetInvocationException.
            typeof(MainForm).GetMethod(method, Any).Invoke(_form, args);
        }

        /// <summary>Raises an event through its backing field, as the control itself does.</summary>
        private static void Raise(object source, string eventName, params object[] args)
        {
            ((Delegate)source.GetType().GetField(eventName, Any).GetValue(source)).DynamicInvoke(args);
        }

        private static object Settings
        {
            // Settings.Default is found by type name on the form's assembly and read through
            // reflection.
            get { return typeof(MainForm).Assembly.GetType("Lantenia.DataToHeureka.AppViewLayer.Properties.Settings").GetProperty("Default", Any).GetValue(null); }
        }

        private static LanguageEnum GetLanguage()
        {
            return (LanguageEnum)Settings.GetType().GetProperty("Language").GetValue(Settings);
        }

        private static void SetLanguage(LanguageEnum language)
        {
            Settings.GetType().GetProperty("Language").SetValue(Settings, language);
            // Save writes the change to the user settings store, where it remains after the test
            // ends.
            Settings.GetType().GetMethod("Save").Invoke(Settings, null);
        }

        private static Action<Form> Reply(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return f => f.DialogResult = result;
        }

        /// <summary>Types a path into a file dialog's file name box and presses its open or save button.</summary>
        private static Action<Form> TypeFileName(string path)
        {
            return f =>
            {
                // The file name box is the plain, editable ComboBox; the exact type check leaves
                // out classes derived from it.
                Find<ComboBox>(f).Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Open or Save covers both kinds of file dialog.
                Find<Button>(f).Single(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        internal static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            // Depth-first: each child is yielded before its own descendants.
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T inner in Find<T>(child)) yield return inner;
            }
        }

        /// <summary>
        /// Presses and releases a mouse button on the control through the X server, as a pointer
        /// does: Mono reads the button events there, so Control.MouseButtons holds the button while
        /// the control handles the press (a window message sent to the control leaves it at None).
        /// The release goes to the form when the press has removed the control.
        /// </summary>
        internal static void Click(Control target, MouseButtons button)
        {
            // The form is taken before the press, because the press may dispose the target.
            Form form = target.FindForm();
            // A null name opens the display named by the DISPLAY environment variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                SendButton(display, target, button, true);
                SendButton(display, target.IsDisposed ? form : target, button, false);
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>
        /// Timestamp of the last press in milliseconds, shared by all clicks; each press adds 1000.
        /// </summary>
        private static int _clickTime;

        private static void SendButton(IntPtr display, Control target, MouseButtons button, bool press)
        {
            // A ButtonPress (4) or ButtonRelease (5); each press lies a second after the last, so
            // that no two make a double click.
            var e = new XButtonEvent { Type = press ? 4 : 5, Window = target.Handle, X = 5, Y = 5, Button = button == MouseButtons.Right ? 3 : 1, SameScreen = true };
            // A release carries the same time as its press.
            e.Time = (IntPtr)(press ? _clickTime += 1000 : _clickTime);
            // The event is sent straight to the control's window with an empty event mask. XSync
            // flushes it and waits until the server has processed it.
            XSendEvent(display, e.Window, false, IntPtr.Zero, ref e);
            XSync(display, false);
            // Pumps messages until Control.MouseButtons shows the button held after a press, or
            // released after a release. It gives up after 200 rounds of 10 ms, about two seconds.
            for (int i = 0; i < 200 && (Control.MouseButtons == button) != press; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A size of 192 bytes matches Xlib's XEvent union on 64-bit, so XSendEvent reads a whole
        /// event. The fields follow XButtonEvent's order, and each bool marshals as 4 bytes like
        /// Xlib's Bool.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XButtonEvent
        {
            public int Type;
            public IntPtr Serial;
            public bool SendEvent;
            public IntPtr Display;
            public IntPtr Window;
            public IntPtr Root;
            public IntPtr Subwindow;
            public IntPtr Time;
            public int X;
            public int Y;
            public int XRoot;
            public int YRoot;
            public int State;
            public int Button;
            public bool SameScreen;
        }

        /// <summary>
        /// Loaded by its soname on the first call.
        /// </summary>
        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr display, bool discard);

        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XButtonEvent e);

        /// <summary>
        /// Runs the action while a timer answers the modal windows it opens, in order; a window
        /// beyond the answers given is cancelled. Returns the titles of the windows seen.
        /// </summary>
        private static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            // Answers are used in the order in which the windows appear.
            var queue = new Queue<Action<Form>>(answers);
            // A Windows Forms timer ticks on this thread's message loop, which keeps running
            // inside any modal window that the action opens.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // Picks the newest visible modal form not answered yet; handled stops a form
                    // from being answered twice while it is closing.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !handled.Contains(f));
                    if (form == null) return;
                    handled.Add(form);
                    seen.Add(form.Text);
                    if (queue.Count > 0) queue.Dequeue()(form);
                    else form.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                // The action runs on this thread, so the timer ticks only while the action pumps
                // messages, as a modal dialog does.
                action();
            }

            return seen;
        }

        private void CreateDatabase(bool invalid)
        {
            // Opening this connection creates the database file in the test folder.
            using (var connection = new SqliteConnection("Data Source=" + _db))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = Schema;
                command.Parameters.AddWithValue("@year", DateTime.Now.Year);
                // @invalid controls the INSERT ... SELECT ... WHERE that adds stand 3.
                command.Parameters.AddWithValue("@invalid", invalid ? 1 : 0);
                // The site index text joins a code read from a string table with " 24".
                command.Parameters.AddWithValue("@pine24", ForestInventory.StringResources.ReadString(15772) + " 24");
                // A 200 m square whose corners start at the stand's coordinates.
                command.Parameters.AddWithValue("@polygon", Square(500000, 6500000, 200));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each statement uses its own connection, closed again before the form reads the file.
        /// </summary>
        private void Execute(string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + _db))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>A polygon as the register stores it: box, counts, ring start and one closed ring.</summary>
        private static byte[] Square(double x, double y, double side)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                foreach (var value in new[] { x, y, x + side, y + side })
                {
                    writer.Write(value);
                }

                // One ring, five points, and the ring starting at point 0.
                writer.Write(1);
                writer.Write(5);
                writer.Write(0);
                // The last point repeats the first, closing the ring.
                foreach (var point in new[] { x, y, x, y + side, x + side, y + side, x + side, y, x, y })
                {
                    writer.Write(point);
                }

                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
