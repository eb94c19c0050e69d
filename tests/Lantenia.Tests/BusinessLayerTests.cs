/*
 * Exercises the stand-register business layer through its public entry points: a manager holding
 * StandRecords keyed by stand id, the CSV importer and exporters, validation, the calculation of
 * missing stand variables, stratified sampling, summaries, layer merging, update files and the
 * Gaussian random source. Each test builds stands with the Stand helper, and the assertions below
 * rely on its defaults: 2 productive area, age 60, volume 150, layer 1, and area levels "1" and
 * "2". Exports go to a file in a per-instance temporary folder and are read back as lines split on
 * semicolons. Where column order is not itself under test, columns are found by header name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ForestInventory;
using Lantenia.Common.MessageHelpers;
using Lantenia.DataToHeureka.BusinessLayer;
using Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling;
using Lantenia.DataToHeureka.BusinessLayer.HeightFunctions;
using Lantenia.DataToHeureka.BusinessLayer.SimulatedLandscape;
using Lantenia.DataToHeureka.BusinessLayer.StratifiedSampling;
using Xunit;

namespace Lantenia.Tests
{
    public class BusinessLayerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder, and
        /// Dispose removes it together with everything written into it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bl" + Guid.NewGuid().ToString("N"));

        public BusinessLayerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static StandRecord Stand(string id, double prodArea = 2, double age = 60, double? volume = 150)
        {
            // SiteIndexSpecies takes entry 15772 of the string table, so tests depend on whatever
            // that entry reads rather than on a literal.
            return new StandRecord { AreaLevel2 = "1", AreaLevel3 = "2", StandId = id, Layer = 1, ProdArea = prodArea, MeanAge = age, StandingVolume = volume, SiteIndexSpecies = StringResources.ReadString(15772) };
        }

        private static HeurekaStandRegisterManager Manager(params StandRecord[] stands)
        {
            var manager = new HeurekaStandRegisterManager();
            foreach (var stand in stands)
            {
                manager.StandRecords.Add(stand.StandId, stand);
            }
            return manager;
        }

        private string[] Export(Action<string> export)
        {
            // Every call writes the same out.csv, so a second export in one test replaces the
            // first one's content.
            var file = Path.Combine(dir, "out.csv");
            export(file);
            return File.ReadAllLines(file);
        }

        [Fact]
        public void CsvImportWithAHiddenEncodingNameEndsInTheImportersOwnErrorMessage()
        {
            var file = Path.Combine(dir, "stands.csv");
            File.WriteAllLines(file, new[] { "a;b", "1;2" });
            // The second argument is null; the test expects the import to report an error through
            // OnMessage and return an empty register rather than throw.
            var importer = new HeurekaCsvImporter(file, null);
            MessageEventArgs message = null;
            // Only the last message raised is kept, so the checks below apply to the final
            // message.
            importer.OnMessage += (sender, e) => message = e;

            Assert.Empty(importer.GetStandRegister());
            Assert.Equal(MessageType.Error, message.MessageType);
            // The expected caption is read from the same string table entry, 5445, that the
            // importer is expected to use.
            Assert.Equal(StringResources.ReadString(5445), message.Caption);
        }

        [Fact]
        public void StandCsvExportWritesAHeaderAndOneRowPerStandWithTheFieldsUnderTheirColumns()
        {
            // This stand has a negative stem count but is still exported: CheckInvalidData is not
            // run, so the export writes the values as stored.
            var invalid = Stand("B");
            invalid.StemCount = -5;
            invalid.Notes = "note B";
            invalid.MeanHeightCalc = 12;
            var manager = Manager(Stand("A"), invalid);

            var lines = Export(manager.CreateStandRegisterCsvFile);

            // The header plus one row per stand; rows follow the order in which the stands were
            // added, so B is last.
            Assert.Equal(3, lines.Length);
            var header = lines[0].Split(';');
            // Every row must have as many fields as the header, so a missing or extra separator
            // fails here.
            Assert.All(lines.Skip(1), line => Assert.Equal(header.Length, line.Split(';').Length));
            var row = lines[2].Split(';');
            Assert.Equal("B", row[Array.IndexOf(header, "objektnr")]);
            Assert.Equal("-5", row[Array.IndexOf(header, "n")]);
            Assert.Equal("note B", row[Array.IndexOf(header, "note")]);
            Assert.Equal("12", row[Array.IndexOf(header, "meanheightcalc")]);
        }

        [Fact]
        public void TreatmentProposalExportWritesOneLinePerProposal()
        {
            var stand = Stand("A");
            stand.Distrikt = "3";
            // The test maps the constructor's arguments to columns: 5 becomes ar, 256 becomes
            // atgard and 30 becomes gallring_gr. The two-argument form leaves gallring_gr empty,
            // as the second expected line shows.
            stand.Treatments.Add(new TreatmentProposal(5, 256, 30));
            stand.Treatments.Add(new TreatmentProposal(10, 4));

            // Stand B has no proposals, so it adds no line; each line starts with the area levels
            // and the stand id, followed by an empty field.
            var lines = Export(Manager(stand, Stand("B")).CreateTrmtProposalsCsvFile);

            Assert.Equal(new[] { "1;2;A;;256;5;30;3", "1;2;A;;4;10;;3" }, lines.Skip(1));
            var header = lines[0].Split(';');
            var row = lines[1].Split(';');
            Assert.Equal(new[] { "256", "5", "30", "3" }, new[] { "atgard", "ar", "gallring_gr", "distrikt_" }.Select(c => row[Array.IndexOf(header, c)]));
        }

        [Fact]
        public void CalculateMissingStandVariablesFillsAMissingMeanHeightFromTheSiteIndex()
        {
            var stand = Stand("A");
            stand.SiteIndex = 24;

            Manager(stand).CalculateMissingStandVariables();

            // With site index 24 at the stand's age of 60, the expected mean height is 0.9 times
            // the pine site-index height, rounded to one decimal. The range check keeps a zero or
            // runaway height from passing unnoticed.
            var expected = Math.Round(0.9 * SiteIndexEquations.GetHeight(SiteIndexEquationSpecies.Pine, 24, 60), 1);
            Assert.InRange(expected, 10, 25);
            Assert.Equal(expected, stand.MeanHeight);
        }

        [Fact]
        public void CheckInvalidDataCountsTheInvalidRow()
        {
            var invalid = Stand("B");
            invalid.StemCount = -5;
            var manager = Manager(Stand("A"), invalid);

            manager.CheckInvalidData();

            // Stand A keeps its default values and stays valid, so exactly one row counts.
            Assert.Equal(1, manager.NbInvalidRows);
            Assert.True(invalid.InvalidData);
            Assert.Equal(DataValidationCode.ErrorNegativeStemNumber, invalid.DataErrorCode);
        }

        [Fact]
        public void ValidationMarksErrorsInvalidButKeepsWarnedStandsValid()
        {
            // The test expects age 0 with a mean height and a slope of 95 to be errors. Huklass k1
            // on a 60-year stand and a volume of 400 at height 10 are only warnings: those stands
            // keep their codes but stay valid, which makes the invalid count 2.
            var noAge = Stand("A", age: 0);
            noAge.MeanHeight = 12;
            var slope = Stand("B");
            slope.Lutning = 95;
            var k1 = Stand("C");
            k1.HuKlass = "k1";
            var heavy = Stand("D", volume: 400);
            heavy.MeanHeight = 10;
            var manager = Manager(noAge, slope, k1, heavy);

            manager.CheckInvalidData();

            Assert.Equal(2, manager.NbInvalidRows);
            Assert.Equal(new[] { true, true, false, false }, new[] { noAge, slope, k1, heavy }.Select(s => s.InvalidData));
            Assert.Equal(DataValidationCode.ErrorAgeZeroButTreeLayer, noAge.DataErrorCode);
            Assert.Equal(DataValidationCode.SlopeValueNotValid, slope.DataErrorCode);
            Assert.Equal(DataValidationCode.WarningHuklassK1_ButAgeLargerThanZero, k1.DataErrorCode);
            Assert.Equal(DataValidationCode.WarningLargeVolumeComparedToHeight, heavy.DataErrorCode);
        }

        [Fact]
        public void CalculationDropsUnproductiveStandsResetsBareLandAndKeepsWeakUpperLayersOutOfTheExport()
        {
            // This stand has zero productive area and is keyed by UniqueId instead of StandId; the
            // test expects it to be gone from the register after the calculation.
            var unproductive = Stand("A", prodArea: 0);
            var bareLand = Stand("B");
            // Here K1 is upper case; the test expects the volume to be reset to 0 and the reset to
            // be recorded in DataAdjusted.
            bareLand.HuKlass = "K1";
            var upperLayer = Stand("C", age: 30);
            upperLayer.Layer = 2;
            // This stand has no volume but has a site index and age 60; the test expects a volume
            // of 176.4 to be filled in and the stand to be flagged ErrorAgePositiveButNoTreeLayer.
            var noTrees = Stand("D", volume: null);
            noTrees.SiteIndex = 24;
            var manager = new HeurekaStandRegisterManager();
            manager.StandRecords.Add(unproductive.UniqueId, unproductive);
            foreach (var stand in new[] { bareLand, upperLayer, noTrees })
            {
                manager.StandRecords.Add(stand.StandId, stand);
            }

            manager.CalculateMissingStandVariables();

            Assert.Equal(new[] { "B", "C", "D" }, manager.StandRecords.Keys);
            Assert.Equal(0, bareLand.StandingVolume);
            Assert.Equal(DataAdjustedInfoCode.ResetToBareLand, bareLand.DataAdjusted);
            Assert.Equal(DataValidationCode.OverStoreyLayerWithoutReliableData_Skip, upperLayer.DataErrorCode);
            Assert.Equal(176.4, noTrees.StandingVolume);
            Assert.Equal(DataValidationCode.ErrorAgePositiveButNoTreeLayer, noTrees.DataErrorCode);
            // The three lines are the header, B and D: the second-layer stand C stays in the
            // register but is skipped by the export.
            var lines = Export(manager.CreateStandRegisterCsvFile);
            Assert.DoesNotContain(lines, line => line.Contains(";C;"));
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void SampleCreatorDrawsAStratifiedSampleOfTheRequestedSizeAndTheSampleExportWritesIt()
        {
            // Twenty stands of area 1, all in one initial stratum at age 60, which the expected
            // stratum name T_60+ follows.
            var stands = Enumerable.Range(0, 20).Select(i => Stand("S" + i, prodArea: 1)).ToList();
            stands.ForEach(s => s.StratumInit = "T");
            // With a fraction of 0.25 the test expects 5 of the 20 stands to be drawn, together
            // representing the whole area of 20, so each stands for 4.
            var creator = new SampleCreator(stands, 0.25, 2);

            creator.CreateSamples();

            var stratum = Assert.Single(creator.Strata.Values);
            Assert.Equal("T_60+", stratum.Name);
            Assert.Equal(5, stratum.SampleStands.Count);
            Assert.Equal(20, stratum.GetSumReprProdArea(), 6);
            // The sample-only export must hold exactly the drawn stands. The third field is the
            // stand id, and both sides are sorted because row order is not under test.
            var lines = Export(Manager(stands.ToArray()).CreateStandRegisterCsvFile_StratifiedSampleOnly);
            Assert.Equal(stratum.SampleStands.Select(s => s.StandId).OrderBy(s => s), lines.Skip(1).Select(l => l.Split(';')[2]).OrderBy(s => s));
        }

        [Fact]
        public void SummarySumsProductiveAreaAndSpeciesVolumesPerClass()
        {
            var stand = Stand("A", volume: 100);
            stand.PropPine = 1;
            // Species volumes are set from the pine share before the summary is built.
            stand.SetSpeciesVolumes();

            // A volume of 100 on a productive area of 2 gives 200 for both the total row and the
            // pine row. Species without a share give no row, so only two rows appear.
            var rows = Manager(stand).CreateSummary2();

            Assert.Equal(new[] { SpeciesCode.Total, SpeciesCode.Pine }, rows.Select(r => r.SpeciesCode).ToArray());
            Assert.Equal(2, rows[0].ProdArea);
            Assert.All(rows, r => Assert.Equal(200, r.Volume, 3));
        }

        [Fact]
        public void MergeLayerDataAddsTheVolumeAndWeightsTheAddedSpeciesByVolume()
        {
            var target = Stand("A", volume: 100);
            target.PropPine = 1;
            var layer = Stand("B", volume: 300);
            layer.PropSpruce = 1;

            // Merging 100 of pine with 300 of spruce gives 400, with shares of 300/400 = 0.75
            // spruce and 100/400 = 0.25 pine.
            new HeurekaStandRegisterManager().MergeLayerData(target, layer);

            Assert.Equal(400, target.StandingVolume);
            Assert.Equal(0.75f, target.PropSpruce);
            Assert.Equal(0.25f, target.PropPine);

            // A target without volume takes the added layer's shares.
            var bare = Stand("C", volume: 0);
            bare.PropPine = 1;
            new HeurekaStandRegisterManager().MergeLayerData(bare, layer);
            // Pine falls from 1 to 0, so the target's own share is not kept.
            Assert.Equal(new[] { 0f, 1f }, new[] { bare.PropPine, bare.PropSpruce });
        }

        [Fact]
        public void StandRecordsEqualApartFromTheirPropertyIdAreOneInAHashSet()
        {
            var first = Stand("A");
            first.Fastid = 7;
            var second = Stand("B");
            second.Fastid = 8;

            // The two stands differ in both StandId and Fastid, yet the test expects Equals to
            // hold and the hash codes to match, since the set keeps only one.
            Assert.Equal(first, second);
            Assert.Single(new HashSet<StandRecord> { first, second });
        }

        [Fact]
        public void UpdateDataResetsTheListedStandsToBareLand()
        {
            var listed = Stand("B");
            var other = Stand("A");
            var manager = new HeurekaStandRegisterManager();
            manager.StandRecords.Add("A", other);
            manager.StandRecords.Add("B", listed);
            var file = Path.Combine(dir, "update.txt");
            // Only the first field of a line is matched as a stand id. The test expects the
            // unknown id X to cause no error and stand A to keep its volume of 150.
            File.WriteAllLines(file, new[] { "B;whatever", "X" });

            manager.UpdateData(file);

            Assert.Equal(0, listed.StandingVolume);
            Assert.Equal(HuggningklassEnum.K1, listed.Huggningklass);
            // DataAdjustedString ends with a semicolon even after a single adjustment.
            Assert.Equal("ResetToBareLand;", listed.DataAdjustedString);
            Assert.Equal(150, other.StandingVolume);
        }

        [Fact]
        public void GaussRandomDrawsNormalNumbersWithTheGivenSpread()
        {
            // Seed 7, drawing with a spread of 2 around a mean of 0.
            var random = new GaussRandom(7);
            var draws = Enumerable.Range(0, 20000).Select(i => random.NextDouble(2)).ToList();
            var mean = draws.Average();
            // This is the population standard deviation, dividing by n rather than n − 1; with
            // 20000 draws the difference is negligible.
            var sd = Math.Sqrt(draws.Sum(d => (d - mean) * (d - mean)) / draws.Count);

            // The mean's standard error is 2/√20000 ≈ 0.014, so ±0.1 spans about seven of them.
            // The spread's standard error is about 2/√40000 = 0.01, so 1.9 to 2.1 spans about ten.
            Assert.InRange(mean, -0.1, 0.1);
            Assert.InRange(sd, 1.9, 2.1);
        }
    }
}
