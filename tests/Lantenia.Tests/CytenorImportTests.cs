/*
 * Builds a small register database in a temporary SQLite file and checks what the importer reads
 * from it: stand records, their treatments, polygon features, progress reports and messages. Each
 * test that needs data calls CreateDatabase first, which runs the whole schema script with the
 * current year and a square polygon bound as parameters. Dispose deletes the file after every
 * test. The missing-database test relies on that path not existing yet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DotSpatial.Data;
using Lantenia.Common.MessageHelpers;
using Lantenia.DataToHeureka.BusinessLayer;
using Mono.Data.Sqlite;
using Xunit;

namespace Lantenia.Tests
{
    /// <summary>
    /// Opening a CyteNor database: CytenorDataImporter reads stands, treatments and stand polygons
    /// from a SQLite file through the XPO stand-in and the persistent classes of GarsaLio.SkogData.
    /// </summary>
    public class CytenorImportTests : IDisposable
    {
        // Property 7 with stands 1 (two layers), 2 (with a polygon) and 3 (land class 2, not read);
        // property 8 (registered three years ago) with stand 1.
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
INSERT INTO FAST VALUES (8, 'Granlid', @year - 3, '2017-06-01', 12, 80, 'Kommun');
INSERT INTO AVD VALUES (7, 1, 1, 0, 1, 1, 4.0, 0.5, 60, 24, 20, 22, 200, 700, 'S1', 'T24');
INSERT INTO AVD VALUES (7, 1, 1, 0, 2, 1, 4.0, 0.5, 90, 30, 24, 4, 50, 40, 'S1', 'T24');
INSERT INTO AVD VALUES (7, 1, 2, 0, 1, 1, 2.0, 0, 35, 16, 14, 18, 120, 1100, 'G1', 'G28');
INSERT INTO AVD VALUES (7, 1, 3, 0, 1, 2, 1.0, 0, 0, 0, 0, 0, 0, 0, NULL, NULL);
INSERT INTO AVD VALUES (8, 1, 1, 0, 1, 1, 3.0, 0, 50, 20, 18, 20, 150, 800, 'G2', 'T22');
INSERT INTO ATGARDSK VALUES (4, 1);
INSERT INTO ATGARDSK VALUES (1, 1);
INSERT INTO ATG VALUES (1, 7, 1, 1, 0, 1, 4, 'Gallring', 0, 32.9, 2);
INSERT INTO ATG VALUES (2, 7, 1, 2, 0, 1, 1, 'Ej i tabell', 2031, 0, 1);
INSERT INTO ATG VALUES (3, 7, 1, 2, 0, 1, 8, 'Ej gruppering', 2031, 0, 1);
INSERT INTO ATG VALUES (4, 8, 1, 1, 0, 1, 4, 'Gallring', 2031, 20, 1);
INSERT INTO Ytor_FEA VALUES (100, 1, 7, 1, 2, 0, 500010, 6500010, 2.1, 40);
INSERT INTO Ytor_GEO VALUES (100, 5, @polygon);
INSERT INTO ttkGISLayerSQL VALUES ('Ytor', 5, '+init=epsg:3006 +proj=utm +zone=33 +ellps=GRS80 +units=m +no_defs');";

        /// <summary>
        /// A fresh random name per instance; xUnit creates one instance per test, so no two tests
        /// share a database file.
        /// </summary>
        private readonly string _fileName = Path.Combine(Path.GetTempPath(), "cytenor_" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            // File.Delete does nothing when the file is missing, so the test that never creates
            // the database also disposes without error.
            File.Delete(_fileName);
        }

        [Fact]
        public void GetStandRegister_ReadsStandsTreatmentsAndPolygon()
        {
            CreateDatabase();
            // The second argument limits how many stands are read; null sets no limit, while the
            // trial test passes 1.
            IDataImporter importer = new CytenorDataImporter(_fileName, null);
            var progress = new List<int>();
            var messages = new List<MessageEventArgs>();
            importer.OnProgressChanged += (s, e) => progress.Add(e.ProgressPercentage);
            importer.OnMessage += (s, e) => messages.Add(e);

            var stands = importer.GetStandRegister();
            importer.CloseImportSession();

            Assert.Empty(messages);
            // Progress arrives as percentages, and only the last report is checked: it must reach
            // 100 even though one stand is skipped.
            Assert.Equal(100, progress.Last());
            // Stand 3 is not productive forest land; the second layer of stand 1 is merged into it.
            Assert.Equal(3, stands.Count);
            // The key combines padded FASTID 7, SKIFTENR 1, AVDNR 1 and AVDNRDEL 0, then an
            // underscore and the current year, which the script also stores as the property's
            // year.
            var stand1 = importer.StandRegisterManager.StandRecords["000000000007.0001.00001.0_" + DateTime.Now.Year];
            Assert.Equal("Ekbacken", stand1.AreaLevel2);
            // 3.5 equals AREAL 4.0 less IMPHA 0.5; merging the second layer, which has the same
            // figures, does not add its area.
            Assert.Equal(3.5, stand1.ProdArea, 6);
            // Age 60 and the class and site index come from layer 1. The volume is 200 + 50, the
            // M3SKHA of both layers added together.
            Assert.Equal(60, stand1.MeanAge);
            Assert.Equal(250, stand1.StandingVolume);
            Assert.Equal(HuggningklassEnum.S1, stand1.Huggningklass);
            Assert.Equal(24f, stand1.SiteIndex);
            // ATGARD 4 with priority 2 gives Heureka code 4 in year 3, with the removal truncated.
            var treatment = Assert.Single(stand1.Treatments);
            Assert.Equal(new[] { 3, 4, 32 }, new[] { treatment.Year, treatment.TrmtCode, treatment.ThinGrade.Value });

            var stand2 = stands.Single(s => s.AvdNr == 2);
            // Code 1 is not a Heureka treatment and code 8 has no ATGARDSK row.
            Assert.Empty(stand2.Treatments);
            // A stand registered under an older year than the previous one gets no treatments.
            Assert.Empty(stands.Single(s => s.Fastid == 8).Treatments);

            var feature = Assert.Single(importer.FeatureSet.Features);
            // The feature belongs to stand 2 because its Ytor_FEA row names FastId 7, Skifte 1 and
            // AvdNr 2. Its UID 100 also keys the Ytor_GEO row holding the polygon blob.
            Assert.Equal(stand2.UniqueId, feature.DataRow["UniqueID"]);
            // The UID comes back as a long because SQLite INTEGER values read as 64-bit.
            Assert.Equal(100L, feature.DataRow["UID"]);
            Assert.Equal(100L, stand2.UID);
            var ring = Assert.Single(feature.Shape.Parts);
            // Five points: the four corners plus the first point repeated to close the ring, as
            // Square writes them.
            Assert.Equal(5, ring.Length);
            Assert.Equal(ring[0].X, ring[4].X);
            // The largest X is 500000 + 20, the origin plus the side length passed in
            // CreateDatabase.
            Assert.Equal(500020.0, ring.Max(c => c.X));
        }

        [Fact]
        public void GetStandRegister_TrialLimitStopsStandsAndTheirPolygons()
        {
            CreateDatabase();
            // With a limit of 1, only the first stand is read, and its two layer rows still count
            // as one stand.
            var importer = new CytenorDataImporter(_fileName, 1);

            var stands = importer.GetStandRegister();

            // Only stand 1 is read (both its layers); stand 2's polygon is left out with it.
            var stand = Assert.Single(stands);
            Assert.Equal(1, stand.AvdNr);
            // The file's only polygon belongs to stand 2, so no feature remains.
            Assert.Empty(importer.FeatureSet.Features);
        }

        [Fact]
        public void GetStandRegister_MissingDatabase_ReportsErrorAndCreatesNoFile()
        {
            // CreateDatabase is not called, so nothing exists at the path.
            var importer = new CytenorDataImporter(_fileName, null);
            var messages = new List<MessageEventArgs>();
            importer.OnMessage += (s, e) => messages.Add(e);

            var stands = importer.GetStandRegister();

            Assert.Empty(stands);
            Assert.Equal(MessageType.Error, Assert.Single(messages).MessageType);
            // Opening a SQLite connection creates a missing file by default. This checks that the
            // error is reported without an empty database being left behind at the path.
            Assert.False(File.Exists(_fileName));
        }

        private void CreateDatabase()
        {
            // Opening this connection is what creates the database file.
            using (var connection = new SqliteConnection("Data Source=" + _fileName))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = Schema;
                    // Both parameters are bound once for the whole multi-statement script: @year
                    // fills the FAST rows, with property 8 given @year - 3, and @polygon fills the
                    // Ytor_GEO blob.
                    command.Parameters.AddWithValue("@year", DateTime.Now.Year);
                    command.Parameters.AddWithValue("@polygon", Square(500000, 6500000, 20));
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// A polygon as the register stores it: bounding box, ring and point counts, ring starts
        /// and the points of one closed ring.
        /// </summary>
        private static byte[] Square(double x, double y, double side)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // The bounding box comes first as four doubles: min x, min y, max x, max y. For
                // (500000, 6500000, 20) these are 500000, 6500000, 500020 and 6500020.
                foreach (var value in new[] { x, y, x + side, y + side })
                {
                    writer.Write(value);
                }

                // Three 32-bit ints follow: one ring, five points, and the ring starting at point
                // 0.
                writer.Write(1);
                writer.Write(5);
                writer.Write(0);
                // The corners go up, across, down and back to the start, so the last pair equals
                // the first and the ring is closed.
                foreach (var point in new[] { x, y, x, y + side, x + side, y + side, x + side, y, x, y })
                {
                    writer.Write(point);
                }

                // Flushes the writer before the stream is copied out, so every value written is in
                // the array.
                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
