/*
 * The stand-selection dialog of the stand page. It draws a stratified sample of the imported
 * register: stands (layer 0 and 1) are grouped into strata by stratum and age class, optionally
 * also by volume class and area levels, and each stratum keeps a share of its stands whose
 * represented area (ReprProdArea) stands for the whole stratum. OK draws the sample on the
 * register manager's stands and, when a file is given, writes the selected stands to it
 * (CreateStandRegisterCsvFile_StratifiedSampleOnly). InitDir is the folder the file was chosen
 * in; the caller keeps it for the next time.
 */
namespace Lantenia.DataToHeureka.AppViewLayer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AppResources;
    using DevExpress.XtraEditors;
    using Lantenia.DataToHeureka.BusinessLayer;
    using Lantenia.DataToHeureka.BusinessLayer.StratifiedSampling;
    using static Lantenia.DataToHeureka.BusinessLayer.HeurekaCsvImporter;

    /// <summary>
    /// Dialog that selects a stratified sample of stands.
    /// </summary>
    public class SelectedStands : XtraForm
    {
        private readonly HeurekaStandRegisterManager standRegisterManager;
        private readonly NumericUpDown sampleSizePercent;
        private readonly NumericUpDown minStandsPerStratum;
        private readonly CheckBox byVolumeClass;
        private readonly CheckBox byAreaLevel2;
        private readonly CheckBox byAreaLevel3;
        private readonly TextBox outputFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedStands"/> class.
        /// </summary>
        /// <param name="standRegisterManager">The register whose stands are sampled.</param>
        /// <param name="initDir">The folder in which the output file is chosen.</param>
        public SelectedStands(HeurekaStandRegisterManager standRegisterManager, string initDir)
        {
            this.standRegisterManager = standRegisterManager;
            this.InitDir = initDir;

            this.Text = "Stratified sample of stands";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new System.Drawing.Size(460, 230);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            this.sampleSizePercent = new NumericUpDown { Name = "sampleSizePercent", Minimum = 1, Maximum = 100, Value = 10 };
            this.minStandsPerStratum = new NumericUpDown { Name = "minStandsPerStratum", Minimum = 1, Maximum = 100000, Value = 2 };
            this.byVolumeClass = new CheckBox { Name = "byVolumeClass", Text = "Volume class", AutoSize = true };
            this.byAreaLevel2 = new CheckBox { Name = "byAreaLevel2", Text = "Area level 2", AutoSize = true };
            this.byAreaLevel3 = new CheckBox { Name = "byAreaLevel3", Text = "Area level 3", AutoSize = true };
            this.outputFile = new TextBox { Name = "outputFile", Dock = DockStyle.Fill };
            var browse = new Button { Name = "browse", Text = "...", Width = 30 };
            browse.Click += this.BrowseClick;

            AddRow(layout, "Sample size (%)", this.sampleSizePercent, null);
            AddRow(layout, "Min. stands per stratum", this.minStandsPerStratum, null);
            var strata = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };
            strata.Controls.AddRange(new Control[] { this.byVolumeClass, this.byAreaLevel2, this.byAreaLevel3 });
            AddRow(layout, "Strata also by", strata, null);
            AddRow(layout, "Save sample to", this.outputFile, browse);

            var okButton = new Button { Name = "okButton", Text = "OK" };
            okButton.Click += this.OkButtonClick;
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { cancelButton, okButton });

            this.Controls.Add(layout);
            this.Controls.Add(buttons);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
        }

        /// <summary>
        /// Gets the folder in which the output file was chosen.
        /// </summary>
        public string InitDir { get; private set; }

        private static void AddRow(TableLayoutPanel layout, string caption, Control editor, Control extra)
        {
            int row = layout.RowCount++;
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            layout.Controls.Add(editor, 1, row);
            if (extra != null)
            {
                layout.Controls.Add(extra, 2, row);
            }
        }

        private void BrowseClick(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = ".csv";
                dialog.Filter = UiText.MainForm_Heureka_csvfile_filter;
                dialog.InitialDirectory = this.InitDir ?? string.Empty;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.outputFile.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Draws the sample on the register's stands and writes it when a file is given.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            var additionalColumns = new List<HeurekaField>();
            if (this.byVolumeClass.Checked)
            {
                additionalColumns.Add(HeurekaField.V);
            }

            if (this.byAreaLevel2.Checked)
            {
                additionalColumns.Add(HeurekaField.AreaLevel2);
            }

            if (this.byAreaLevel3.Checked)
            {
                additionalColumns.Add(HeurekaField.AreaLevel3);
            }

            try
            {
                var sampleCreator = new SampleCreator(
                    this.standRegisterManager.StandRecords.Values.ToList(),
                    (double)this.sampleSizePercent.Value / 100.0,
                    (int)this.minStandsPerStratum.Value,
                    additionalHeurekaColumns: additionalColumns.ToArray());
                sampleCreator.CreateSamples();

                string fileName = this.outputFile.Text.Trim();
                if (fileName.Length > 0)
                {
                    this.standRegisterManager.CreateStandRegisterCsvFile_StratifiedSampleOnly(fileName);
                    this.InitDir = Path.GetDirectoryName(Path.GetFullPath(fileName));
                }
            }
            catch (Exception x)
            {
                XtraMessageBox.Show(x.Message);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
