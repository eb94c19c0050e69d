/*
 * Reads a delimited text file of forest stand data into StandRecord objects and adds them to
 * StandRegisterManager.StandRecords. GetData reads the first line as the header. GetHeurekaFields
 * then picks the separator with GetColumns and maps each column position to a HeurekaField,
 * matching the lower-cased header text against names read from string resources through
 * HeaderResourceIds. Each later line goes through CreateRecordFromLine, which splits it with the
 * same separator and passes every mapped cell to SetRecordValues, where the number helpers parse
 * it under the invariant culture. Only records with ProdArea above zero are kept, reading can stop
 * early at a stand limit, and any exception is reported as an error message with a false result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ForestInventory;
using Lantenia.Common.MessageHelpers;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Importer that does the whole read in one GetData pass. The parse helpers keep no state
    /// between lines, so the column map and separator built from the header are the only things
    /// carried from one line to the next.
    /// </summary>
    public class HeurekaCsvImporter : DataImporterBase
    {
        #region Public Fields



        #endregion Public Fields

        #region Private Methods

        /// <summary>
        /// Builds one stand from a data line by position: cell 0 goes with dictionary key 0, and so
        /// on. A line with fewer cells than the header leaves the missing fields at their
        /// StandRecord defaults, and cells beyond the last mapped position are ignored. The
        /// separator must be the one found from the header, otherwise positions no longer line up
        /// with the map.
        /// </summary>
        private StandRecord CreateRecordFromLine(string line, char separator, IDictionary<int, HeurekaField> heurekaFieldsDictionary)
        {
            var record = new StandRecord();

            // string.Split does no quote handling, so a separator character inside a quoted cell
            // splits it and shifts every later cell one position to the right.
            var columns = line.Split(separator);
            var columnNumber = 0;
            foreach (var column in columns)
            {
                // Positions whose header name matched no field are skipped here but still advance
                // the counter below, which keeps later cells aligned with their headers.
                if (heurekaFieldsDictionary.ContainsKey(columnNumber))
                {
                    // Each cell is handled in column order, so when two columns map to the same
                    // field the later non-blank cell is the one left on the record.
                    var field = heurekaFieldsDictionary[columnNumber];
                    SetRecordValues(record, field, column);
                }

                columnNumber++;
            }

            // These calls run only after every cell of the row is applied, so both see all values
            // the row supplied rather than a partly filled record.
            record.NormalizeSpeciesProportion();
            record.SetSpeciesVolumes();

            // Because this step follows the loop, a parsed CoordNorth replaces whatever a Latitude
            // column set, regardless of the column order in the file.
            if (record.CoordNorth != null)
            {
                record.Latitude = GISHelpers.LatitudeFromCoordinate(record.CoordNorth.Value);
            }


            return record;
        }

        /// <summary>
        /// Writes one cell into the matching record property. Empty or whitespace-only cells return
        /// at the top, so a blank cell never overwrites a value and leaves the property at its
        /// default. Properties read through GetValueOrDefault turn unparseable text into 0, while
        /// those given the nullable result directly stay null on bad text. String properties take
        /// the cell text unchanged, without trimming.
        /// </summary>
        private void SetRecordValues(StandRecord record, HeurekaField field, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;
            if (field == HeurekaField.AreaLevel2)
                record.AreaLevel2 = value;
            else if (field == HeurekaField.AreaLevel3)
                record.AreaLevel3 = value;
            else if (field == HeurekaField.StandId)
                record.StandId = value;
            else if (field == HeurekaField.TotalArea)
                record.TotalArea = this.GetNullableDouble(value).GetValueOrDefault();
            else if (field == HeurekaField.ProdArea)
                record.ProdArea = this.GetNullableDouble(value).GetValueOrDefault();
            else if (field == HeurekaField.ImpArea)
                record.ImpArea = this.GetNullableDouble(value).GetValueOrDefault();
            else if (field == HeurekaField.NCarea && !string.IsNullOrEmpty(value))
                record.NCArea = this.GetNullableDouble(value).GetValueOrDefault();
            else if (field == HeurekaField.Date)
                record.InventoryDate = GetDate(value);
            else if (field == HeurekaField.Layer)
                record.Layer = this.GetNullableInt(value);
            else if (field == HeurekaField.Register)
            {
                if (!string.IsNullOrEmpty(value))
                    record.Register = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.CoordEast)
                record.CoordEast = GetNullableFloat(value);
            else if (field == HeurekaField.CoordNorth)
            {
                if (value != string.Empty)
                    record.CoordNorth = GetNullableFloat(value);
            }
            else if (field == HeurekaField.CountyCode)
            {
                if (value != string.Empty)
                    record.CountyCode = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.MeanAge)
            {
                if (!string.IsNullOrEmpty(value))
                    record.MeanAge = this.GetNullableDouble(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.N)
            {
                if (!string.IsNullOrEmpty(value))
                    record.StemCount = this.GetNullableInt(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.V)
            {
                if (!string.IsNullOrEmpty(value))
                    record.StandingVolume = this.GetNullableDouble(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.Dg && !string.IsNullOrEmpty(value))
            {
                record.MeanDiameter = this.GetNullableDouble(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.Dgv)
            {
                if (!string.IsNullOrEmpty(value))
                    record.QuadraticMeanDiameter = this.GetNullableDouble(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.G)
            {
                // BasalArea follows the same rule as the other GetValueOrDefault fields: text such
                // as n/a becomes 0 rather than leaving the property unset.
                record.BasalArea = this.GetNullableDouble(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.MeanHeight)
            {
                if (!string.IsNullOrEmpty(value))
                    record.MeanHeight = this.GetNullableDouble(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.VegetationType)
            {
                // Code fields such as VegetationType take the nullable integer directly, so
                // non-integer text leaves them null instead of 0.
                if (!string.IsNullOrEmpty(value))
                    record.VegetationType = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.BottomLayer)
            {
                if (!string.IsNullOrEmpty(value))
                    record.BottomLayer = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.SoilMoistureCode)
            {
                if (!string.IsNullOrEmpty(value))
                    record.SoilMoistureCode = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.SoilWaterCode)
            {
                if (!string.IsNullOrEmpty(value))
                    record.SoilWaterCode = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.SoilTexture)
            {
                if (!string.IsNullOrEmpty(value))
                    record.SoilTextureCode = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.Peat)
            {
                if (!string.IsNullOrEmpty(value))
                    record.Peat = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.Ditch)
            {
                if (!string.IsNullOrEmpty(value))
                    record.Ditch = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.SoilBearingCapacity)
            {
                if (!string.IsNullOrEmpty(value))
                    record.Grundforhallanden = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.Surface)
            {
                if (!string.IsNullOrEmpty(value))
                    record.Ystruktur = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.Slope)
            {
                if (value != string.Empty)
                    record.Lutning = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.EvenAged)
            {
                if (value != string.Empty)
                    record.EvenAged = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.SiteIndex)
            {
                if (value != string.Empty)
                    record.SiteIndex = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.SiteIndexSpecies)
            {
                // Kept as the raw cell text, without parsing.
                record.SiteIndexSpecies = value;
            }
            else if (field == HeurekaField.SI_Management)
            {
                // The nullable result is assigned directly, so unparseable text leaves
                // SI_Management null rather than 0.
                record.SI_Management = this.GetNullableFloat(value);
            }
            else if (field == HeurekaField.SIH)
            {
                record.SIH = this.GetNullableFloat(value);
            }
            else if (field == HeurekaField.Latitude)
            {
                // Text that is not a number sets Latitude to 60. A blank cell never reaches this
                // line, so it leaves Latitude untouched, and CreateRecordFromLine may later
                // replace either value from CoordNorth.
                record.Latitude = this.GetNullableDouble(value) ?? 60;
            }
            else if (field == HeurekaField.Altitude)
            {
                // Altitude becomes 100 when the text is not an integer, for example 120.5 or abc,
                // since GetNullableInt returns null for both; 120.0 gives 120.
                record.Altitude = this.GetNullableInt(value) ?? 100;
            }
            else if (field == HeurekaField.MaturityClass)
            {
                if (value != string.Empty)
                    record.HuKlass = value;
            }
            else if (field == HeurekaField.SKSManagementClass)
            {
                record.SKSManagementClass = value;
            }
            else if (field == HeurekaField.PropPine)
            {
                // Species proportions are stored as read; NormalizeSpeciesProportion in
                // CreateRecordFromLine runs on them only after the whole line is applied.
                record.PropPine = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropSpruce)
            {
                record.PropSpruce = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropBirch)
            {
                record.PropBirch = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropAspen)
            {
                record.PropAspen = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropOak)
            {
                record.PropOak = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropBeech)
            {
                record.PropBeech = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropContorta)
            {
                record.PropContorta = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropOtherBroadleaf)
            {
                record.PropOtherBroadleaf = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropSouthernBroadleaf)
            {
                record.PropSouthernBroadleaf = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.PropLarch)
            {
                record.PropLarch = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvPine)
            {
                record.DgvPine = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvSpruce)
            {
                record.DgvSpruce = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvBirch)
            {
                record.DgvBirch = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvAspen)
            {
                record.DgvAspen = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvBeech)
            {
                record.DgvBeech = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvOak)
            {
                record.DgvOak = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvContorta)
            {
                record.DgvContorta = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvLarch)
            {
                record.DgvLarch = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvOtherBroadleaf)
            {
                record.DgvOtherBroadleaf = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.DgvSouthernBroadleaf)
            {
                record.DgvSouthernBroadleaf = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HPine)
            {
                record.HPine = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HSpruce)
            {
                record.HSpruce = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HBirch)
            {
                record.HBirch = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HAspen)
            {
                record.HAspen = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HOak)
            {
                record.HOak = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HBeech)
            {
                record.HBeech = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HContorta)
            {
                record.HContorta = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HLarch)
            {
                record.HLarch = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HOtherBroadleaf)
            {
                record.HOtherBroadleaf = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.HSouthernBroadleaf)
            {
                record.HSouthernBroadleaf = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable1)
            {
                // UserDefinedVariable1 to 5 are parsed as integers and 6 to 10 as floats, so 2.5
                // becomes 0 in the first group but stays 2.5 in the second.
                record.UserDefinedVariable1 = this.GetNullableInt(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable2)
            {
                record.UserDefinedVariable2 = this.GetNullableInt(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable3)
            {
                record.UserDefinedVariable3 = this.GetNullableInt(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable4)
            {
                record.UserDefinedVariable4 = this.GetNullableInt(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable5)
            {
                record.UserDefinedVariable5 = this.GetNullableInt(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable6)
            {
                record.UserDefinedVariable6 = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable7)
            {
                record.UserDefinedVariable7 = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable8)
            {
                record.UserDefinedVariable8 = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable9)
            {
                record.UserDefinedVariable9 = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.UserDefinedVariable10)
            {
                record.UserDefinedVariable10 = this.GetNullableFloat(value).GetValueOrDefault();
            }
            else if (field == HeurekaField.RegenerationMethod)
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    record.RegenerationMethod = this.GetNullableInt(value);
                }
            }
            else if (field == HeurekaField.LastRegenerationYear)
            {
                // The year fields keep null when the text is not an integer, so 2015 gives 2015
                // while 2015.5 gives null.
                record.LastRegenerationYear = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.Breeded)
            {
                record.Breeded = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.LastClearcutYear)
            {
                record.LastClearcutYear = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.LastFertilizationYear)
            {
                record.LastFertilizationYear = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.LastThinningYear)
            {
                record.LastThinningYear = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.DeadWoodTotal)
            {
                // Dead wood amounts stay null on unparseable text, unlike the stand volume, which
                // becomes 0.
                record.DeadWoodTotal = this.GetNullableDouble(value);
            }
            else if (field == HeurekaField.DeadWoodDecayClass1)
            {
                record.DeadWoodDecayClass1 = this.GetNullableDouble(value);
            }
            else if (field == HeurekaField.DeadWoodDecayClass2)
            {
                record.DeadWoodDecayClass2 = this.GetNullableDouble(value);
            }
            else if (field == HeurekaField.DeadWoodDecayClass3)
            {
                record.DeadWoodDecayClass3 = this.GetNullableDouble(value);
            }
            else if (field == HeurekaField.DeadWoodDecayClass4)
            {
                record.DeadWoodDecayClass4 = this.GetNullableDouble(value);
            }
            else if (field == HeurekaField.DeadWoodDecayClass5)
            {
                record.DeadWoodDecayClass5 = this.GetNullableDouble(value);
            }
            else if (field == HeurekaField.TerrainTransportDistance)
            {
                record.TerrainTransportDistance = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.TerrainRoadSlope)
            {
                if (value != string.Empty)
                    record.TerrainRoadSlope = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.ParentStandId)
            {
                // ParentStandId, like StandId, is the raw cell text and is compared nowhere in
                // this code.
                record.ParentStandId = value;
            }
            else if (field == HeurekaField.SetAsideYpe)
            {
                record.SetAsideType = this.GetNullableInt(value);
            }
            else if (field == HeurekaField.Notes)
            {
                // Notes are the raw cell text; as lines are split without quote handling, a note
                // holding the separator character loses everything after it to the next columns.
                record.Notes = value;
            }
            else if (field == HeurekaField.BlueTargetClass)
            {
                record.BlueTargetClass = value;
            }
            else if (field == HeurekaField.StratumNameIn && !string.IsNullOrEmpty(value))
            {
                record.StratumInit = value;
            }
        }

        /// <summary>
        /// Parses a cell as a double under the invariant culture, returning null instead of
        /// throwing on bad text. When the cell contains the string read from resource 5456, every
        /// comma is turned into a dot first. NumberStyles.Any admits the invariant group separator,
        /// the comma, so text such as 1,5 that skips the replacement parses as 15, while 1.5 parses
        /// as 1.5; it also reads (3) as -3.
        /// </summary>
        private double? GetNullableDouble(string value)
        {
            if (value.Contains(StringResources.ReadString(5456)))
            {
                value = value.Replace(',', '.');
            }
            double result;
            if (double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                return result;

            return null;
        }

        /// <summary>
        /// Same steps as GetNullableDouble but yields a float, which holds about seven significant
        /// digits: near 6.5 million floats step by 0.5, so a coordinate of 6543210.3 is stored as
        /// 6543210.5.
        /// </summary>
        private float? GetNullableFloat(string value)
        {
            if (value.Contains(StringResources.ReadString(5456)))
            {
                value = value.Replace(',', '.');
            }
            float result;
            if (float.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                return result;

            return null;
        }

        /// <summary>
        /// Integer version of the same parse. NumberStyles.Any lets a decimal point through only
        /// when the fraction is zero, so 3.0 gives 3 while 3.5 gives null. A comma left in place
        /// reads as a group separator, so 1,000 gives 1000.
        /// </summary>
        private int? GetNullableInt(string value)
        {
            if (value.Contains(StringResources.ReadString(5456)))
            {
                value = value.Replace(',', '.');
            }
            int result;
            if (int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                return result;

            return null;
        }

        /// <summary>
        /// Turns a date cell into a DateTime that is never later than the current time. A cell of
        /// exactly four characters that parses as an integer is taken as a year, so 2015 gives 1
        /// January 2015. Any other text goes through DateTime.TryParse with the invariant culture
        /// and RoundtripKind, and text that does not parse falls back to the current time.
        /// </summary>
        private DateTime GetDate(string value)
        {
            DateTime result;
            int year;
            if (value.Length == 4 && int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out year))
            {
                result = new DateTime(year, 1, 1);
            }
            else
            {
                result = DateTime.TryParse(value, CultureInfo.InvariantCulture,
                    DateTimeStyles.RoundtripKind, out result)
                    ? result
                    : DateTime.Now;
            }

            // Clamp: any future result, including a four-digit year such as 2999, is replaced by
            // the current time.
            if (result >= DateTime.Now)
                return DateTime.Now;

            return result;
        }

        /// <summary>
        /// Enter a list of columns separated with semi colons
        /// </summary>
        private IDictionary<int, HeurekaField> GetHeurekaFields(string headers, out char separator)
        {
            // Maps header positions to fields and hands the separator found in the header back to
            // the caller, so data lines are split the same way. A position whose trimmed,
            // lower-cased name matches no known header is left out of the map. A name appearing in
            // two columns maps both positions to the same field.
            var columns = GetColumns(headers, out separator);
            var headerNames = GetHeaderNames();

            var dictionary = new Dictionary<int, HeurekaField>();
            var index = 0;
            foreach (var column in columns)
            {
                // The header text is lowered here, but the names from GetHeaderNames are used as
                // read with the default case-sensitive comparison, so only resource names already
                // in lower case can match.
                var col = column.Trim().ToLower();
                HeurekaField field;
                if (headerNames.TryGetValue(col, out field))
                {
                    dictionary.Add(index, field);
                }

                index++;
            }


            return dictionary;
        }

        /// <summary>
        /// Flattens HeaderResourceIds into a lookup from header text to field, rebuilt on every
        /// call. When ids of two fields read to the same text, only the field enumerated first
        /// keeps that name, because later duplicates are skipped instead of added, which would
        /// throw.
        /// </summary>
        private static IDictionary<string, HeurekaField> GetHeaderNames()
        {
            var headerNames = new Dictionary<string, HeurekaField>();
            foreach (var header in HeaderResourceIds)
            {
                foreach (var resourceId in header.Value)
                {
                    var name = StringResources.ReadString(resourceId);
                    if (!headerNames.ContainsKey(name))
                        headerNames.Add(name, header.Key);
                }
            }

            return headerNames;
        }

        /// <summary>
        /// Get Columns. if separator is not a semiColumn try another
        /// </summary>
        private string[] GetColumns(string headers, out char separator)
        {
            // Default separator
            separator = ';';
            // Chooses the separator by counting candidates in the header line: semicolon, then
            // colon, then the first character of resource 12801, then comma. Each candidate
            // replaces the current choice only when strictly more frequent, so ties keep the
            // earlier one. Example: a;b;c has two semicolons and nothing else, so semicolon stays.
            int countSc = headers.Count(x => x == ';');
            int countCol = headers.Count(x => x == ':');
            if (countCol > countSc)
            {
                separator = ':';
                // countSc now holds the larger of the semicolon and colon counts. The next branch
                // does not update it, so the comma is weighed against this count only: with 2
                // semicolons, 5 of the resource character and 3 commas, the resource character is
                // picked first and the comma then wins because 3 exceeds 2.
                countSc = countCol;
            }
            if (headers.Count(x => x == StringResources.ReadString(12801)[0]) > countSc)
            {
                separator = StringResources.ReadString(12801)[0];
            }
            if (headers.Count(x => x == ',') > countSc)
            {
                separator = ',';
            }

            // A header containing none of the candidates keeps the semicolon and comes back as a
            // single column.
            return headers.Split(separator);

        }



        #endregion Private Methods

        #region Public Constructors

        /// <summary>
        /// Only stores its arguments; the file is not touched until GetData runs.
        /// </summary>
        public HeurekaCsvImporter(string fileName, int? maxNumberOfStands)
        {
            _fileName = fileName;
            this.MaxNumberOfStands = maxNumberOfStands;
        }
        #endregion Public Constructors

        #region Nested Types

        /// <summary>
        /// Names the record properties a column can feed. The numeric enum values are not column
        /// positions; positions come from the header through GetHeurekaFields. A field reaches the
        /// record only if HeaderResourceIds lists header names for it and SetRecordValues has a
        /// branch for it.
        /// </summary>
        public enum HeurekaField
        {
            AreaLevel2,
            AreaLevel3,
            StandId,
            SubStandId,
            Layer,
            Register,
            Date,
            CoordEast,
            CoordNorth,
            ProdArea,
            TotalArea,
            ImpArea,
            NCarea,
            MeanAge,
            G,
            N,
            Dgv,
            Dg,
            V,
            MeanHeight,
            MaturityClass,
            SKSManagementClass,
            SiteIndexSpecies,
            SiteIndex,
            SI_Management,
            SIH,
            VegetationType,
            BottomLayer,
            Peat,
            Ditch,
            SoilMoistureCode,
            SoilWaterCode,
            SoilTexture,
            Latitude,
            Altitude,
            SoilBearingCapacity,
            Surface,
            Slope,
            EvenAged,
            PropPine,
            PropSpruce,
            PropBirch,
            PropAspen,
            PropBeech,
            PropOak,
            PropContorta,
            PropOtherBroadleaf,
            PropSouthernBroadleaf,
            PropLarch,
            DgvPine,
            DgvSpruce,
            DgvBirch,
            DgvAspen,
            DgvBeech,
            DgvOak,
            DgvContorta,
            DgvOtherBroadleaf,
            DgvSouthernBroadleaf,
            DgvLarch,
            HPine,
            HSpruce,
            HBirch,
            HAspen,
            HBeech,
            HOak,
            HContorta,
            HOtherBroadleaf,
            HSouthernBroadleaf,
            HLarch,
            UserDefinedVariable1,
            UserDefinedVariable2,
            UserDefinedVariable3,
            UserDefinedVariable4,
            UserDefinedVariable5,
            UserDefinedVariable6,
            UserDefinedVariable7,
            UserDefinedVariable8,
            UserDefinedVariable9,
            UserDefinedVariable10,
            RegenerationSpecies,
            RegenerationMethod,
            Breeded,
            LastClearcutYear,
            LastThinningYear,
            LastFertilizationYear,
            LastRegenerationYear,
            DeadWoodTotal,
            DeadWoodDecayClass1,
            DeadWoodDecayClass2,
            DeadWoodDecayClass3,
            DeadWoodDecayClass4,
            DeadWoodDecayClass5,
            TerrainTransportDistance,
            TerrainRoadSlope,
            ParentStandId,
            SetAsideYpe,
            Notes,
            BlueTargetClass,
            CountyCode,
            StratumNameIn
        }

        #endregion Nested Types

        #region Protected Methods
        /// <summary>
        /// Reads the whole file in one pass and returns true when it finished without an exception.
        /// </summary>
        protected override bool GetData()
        {
            bool result = false;
            try
            {
                // The encoding name comes from resource 5424; an unknown name makes
                // Encoding.GetEncoding throw, which the catch below reports.
                var encoding = Encoding.GetEncoding(StringResources.ReadString(5424));
                int standCount = 0;

                // The file is opened read-only while still allowing other processes to read and
                // write it.
                using (var fileReader = new FileStream(_fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader myStreamReader = new StreamReader(fileReader, encoding))
                {
                    // The first line is the header that fixes the column map and separator for all
                    // following lines. An empty file gives a null header, the separator count
                    // throws on it, and the catch below reports that.
                    var line = myStreamReader.ReadLine();
                    char separator;
                    var heurekaFields = GetHeurekaFields(line, out separator);

                    while (!myStreamReader.EndOfStream)
                    {
                        line = myStreamReader.ReadLine();
                        var record = CreateRecordFromLine(line, separator, heurekaFields);
                        // Only stands with ProdArea above zero are stored. An unparseable ProdArea
                        // cell gives 0, so that line is dropped without any message.
                        if (record.ProdArea > 0)
                        {
                            // Keys are the running count of kept stands as text: 0, 1, 2 and so
                            // on. Dropped lines do not use up a number, so the keys have no gaps.
                            StandRegisterManager.StandRecords.Add(standCount.ToString(), record);
                            standCount++;
                            // With a limit of 2, the loop stops right after storing keys 0 and 1;
                            // a null limit reads to the end of the file.
                            if (StandRegisterManager.MaxNumberOfStands != null && standCount >= StandRegisterManager.MaxNumberOfStands)
                                break;
                        }
                    }
                }
                result = true;
            }
            catch (Exception exp)
            {
                // Any failure, such as a missing file, an unknown encoding or a parse that throws,
                // becomes an Error message through StandRegisterManager_OnMessage. Nothing here
                // removes the stands already added before the failure.
                StandRegisterManager_OnMessage(this, new MessageEventArgs(exp.Message, StringResources.ReadString(5445), MessageType.Error, null));
                result = false;
            }

            return result;
        }
        #endregion Protected Methods

        #region Private Fields

        /// <summary>
        /// For each field, lists the string-resource ids whose texts are accepted as that field's
        /// column header; a field with several ids accepts any of those names. A field missing from
        /// this table can never be matched from a header.
        /// </summary>
        private static readonly Dictionary<HeurekaField, int[]> HeaderResourceIds = new Dictionary<HeurekaField, int[]>
        {
            { HeurekaField.Date, new[] { 5459, 5480, 5507, 5516 } },
            { HeurekaField.AreaLevel2, new[] { 5543, 5554 } },
            { HeurekaField.AreaLevel3, new[] { 5575 } },
            { HeurekaField.StandId, new[] { 5596 } },
            { HeurekaField.SubStandId, new[] { 5611 } },
            { HeurekaField.TotalArea, new[] { 5632, 5647, 5664, 5683 } },
            { HeurekaField.ProdArea, new[] { 5704, 5715, 5732 } },
            { HeurekaField.ImpArea, new[] { 5751, 5766, 5783 } },
            { HeurekaField.NCarea, new[] { 5804, 5817, 5832, 5845 } },
            { HeurekaField.Layer, new[] { 5860, 5871 } },
            { HeurekaField.Register, new[] { 5882 } },
            { HeurekaField.CoordEast, new[] { 5899, 5918, 5937, 5946, 5959, 5970, 5983, 6004 } },
            { HeurekaField.CoordNorth, new[] { 6027, 6048, 6069, 6080, 6093, 6104, 6117, 6138 } },
            { HeurekaField.MaturityClass, new[] { 6161, 6176, 6197, 6224, 6245 } },
            { HeurekaField.SKSManagementClass, new[] { 6272, 6293, 6330, 6367 } },
            { HeurekaField.SiteIndexSpecies, new[] { 6384, 6417, 6438 } },
            { HeurekaField.SiteIndex, new[] { 6453, 6472 } },
            { HeurekaField.SIH, new[] { 6479 } },
            { HeurekaField.SI_Management, new[] { 6486, 6513, 6534, 6555 } },
            { HeurekaField.VegetationType, new[] { 6576, 6597, 6626, 6663, 6686 } },
            { HeurekaField.BottomLayer, new[] { 6699, 6722, 6745 } },
            { HeurekaField.SoilMoistureCode, new[] { 6768, 6801, 6822, 6841, 6868, 6885 } },
            { HeurekaField.SoilWaterCode, new[] { 6904, 6931, 6950 } },
            { HeurekaField.SoilTexture, new[] { 6969, 6984, 6997, 7020 } },
            { HeurekaField.Peat, new[] { 7051, 7060 } },
            { HeurekaField.Ditch, new[] { 7069, 7080 } },
            { HeurekaField.Latitude, new[] { 7091, 7108, 7123 } },
            { HeurekaField.Altitude, new[] { 7130, 7147, 7162 } },
            { HeurekaField.SoilBearingCapacity, new[] { 7169, 7208, 7229 } },
            { HeurekaField.Surface, new[] { 7248, 7263, 7284 } },
            { HeurekaField.Slope, new[] { 7297, 7308 } },
            { HeurekaField.MeanAge, new[] { 7323, 7338, 7349, 7356, 7373 } },
            { HeurekaField.G, new[] { 7380, 7383, 7388 } },
            { HeurekaField.N, new[] { 7407, 7410, 7423, 7432 } },
            { HeurekaField.Dgv, new[] { 7445, 7452, 7467, 7492, 7511, 7532 } },
            { HeurekaField.Dg, new[] { 7543 } },
            { HeurekaField.V, new[] { 7548, 7551, 7562, 7575 } },
            { HeurekaField.MeanHeight, new[] { 7586, 7607, 7610, 7617 } },
            { HeurekaField.PropPine, new[] { 7636, 7653, 7664, 7677 } },
            { HeurekaField.PropSpruce, new[] { 7696, 7717, 7732, 7745 } },
            { HeurekaField.PropBirch, new[] { 7764, 7783, 7796, 7813 } },
            { HeurekaField.PropAspen, new[] { 7834, 7853, 7866 } },
            { HeurekaField.PropBeech, new[] { 7883, 7902, 7915 } },
            { HeurekaField.PropOak, new[] { 7932, 7947, 7956 } },
            { HeurekaField.PropContorta, new[] { 7971, 7996, 8017, 8034, 8053 } },
            { HeurekaField.PropOtherBroadleaf, new[] { 8080, 8117, 8138, 8169, 8186, 8205 } },
            { HeurekaField.PropSouthernBroadleaf, new[] { 8222, 8265, 8286, 8323, 8348 } },
            { HeurekaField.PropLarch, new[] { 8373, 8392, 8405, 8424 } },
            { HeurekaField.DgvPine, new[] { 8443, 8458, 8471, 8504, 8529, 8556 } },
            { HeurekaField.DgvSpruce, new[] { 8571, 8590, 8607, 8644, 8673, 8700 } },
            { HeurekaField.DgvBirch, new[] { 8715, 8732, 8747, 8782, 8809, 8838 } },
            { HeurekaField.DgvAspen, new[] { 8855, 8872, 8887, 8922, 8949, 8974 } },
            { HeurekaField.DgvBeech, new[] { 8987, 9004, 9019, 9054, 9081, 9106 } },
            { HeurekaField.DgvOak, new[] { 9119, 9132, 9143, 9174, 9197, 9220 } },
            { HeurekaField.DgvContorta, new[] { 9231, 9254, 9275, 9296, 9337, 9370 } },
            { HeurekaField.DgvOtherBroadleaf, new[] { 9405, 9440, 9463, 9496, 9517, 9562, 9615, 9640 } },
            { HeurekaField.DgvSouthernBroadleaf, new[] { 9653, 9694, 9715, 9754, 9775, 9826, 9885, 9918 } },
            { HeurekaField.DgvLarch, new[] { 9939, 9956, 9971, 9998, 10033, 10060, 10075, 10102 } },
            { HeurekaField.HPine, new[] { 10117, 10128 } },
            { HeurekaField.HSpruce, new[] { 10157, 10172 } },
            { HeurekaField.HBirch, new[] { 10205, 10218 } },
            { HeurekaField.HAspen, new[] { 10249, 10262 } },
            { HeurekaField.HBeech, new[] { 10293, 10306 } },
            { HeurekaField.HOak, new[] { 10337, 10346 } },
            { HeurekaField.HContorta, new[] { 10373, 10392 } },
            { HeurekaField.HOtherBroadleaf, new[] { 10429, 10450, 10481 } },
            { HeurekaField.HSouthernBroadleaf, new[] { 10530, 10551, 10588 } },
            { HeurekaField.HLarch, new[] { 10643, 10656 } },
            { HeurekaField.UserDefinedVariable1, new[] { 10687, 10728, 10749, 10770 } },
            { HeurekaField.UserDefinedVariable2, new[] { 10795, 10816, 10837, 10862 } },
            { HeurekaField.UserDefinedVariable3, new[] { 10903, 10924, 10945, 10970 } },
            { HeurekaField.UserDefinedVariable4, new[] { 11011, 11032, 11053, 11078 } },
            { HeurekaField.UserDefinedVariable5, new[] { 11119, 11140, 11161, 11186 } },
            { HeurekaField.UserDefinedVariable6, new[] { 11227, 11252, 11273, 11294 } },
            { HeurekaField.UserDefinedVariable7, new[] { 11335, 11360, 11381, 11402 } },
            { HeurekaField.UserDefinedVariable8, new[] { 11443, 11468, 11489, 11510 } },
            { HeurekaField.UserDefinedVariable9, new[] { 11551, 11576, 11597, 11618, 11635 } },
            { HeurekaField.UserDefinedVariable10, new[] { 11676, 11703, 11724, 11743 } },
            { HeurekaField.RegenerationSpecies, new[] { 11786 } },
            { HeurekaField.RegenerationMethod, new[] { 11825 } },
            { HeurekaField.LastClearcutYear, new[] { 11862, 11883 } },
            { HeurekaField.LastThinningYear, new[] { 11916, 11937 } },
            { HeurekaField.LastFertilizationYear, new[] { 11970, 11991, 12016 } },
            { HeurekaField.LastRegenerationYear, new[] { 12059, 12080 } },
            { HeurekaField.Breeded, new[] { 12121 } },
            { HeurekaField.DeadWoodTotal, new[] { 12136, 12157 } },
            { HeurekaField.DeadWoodDecayClass1, new[] { 12184, 12205 } },
            { HeurekaField.DeadWoodDecayClass2, new[] { 12244, 12265 } },
            { HeurekaField.DeadWoodDecayClass3, new[] { 12304, 12325 } },
            { HeurekaField.DeadWoodDecayClass4, new[] { 12364, 12385 } },
            { HeurekaField.DeadWoodDecayClass5, new[] { 12424, 12445 } },
            { HeurekaField.TerrainTransportDistance, new[] { 12484, 12505 } },
            { HeurekaField.ParentStandId, new[] { 12554, 12581 } },
            { HeurekaField.SetAsideYpe, new[] { 12624 } },
            { HeurekaField.EvenAged, new[] { 12649 } },
            { HeurekaField.Notes, new[] { 12666, 12677 } },
            { HeurekaField.BlueTargetClass, new[] { 12686, 12709 } },
            { HeurekaField.CountyCode, new[] { 12740, 12753 } },
            { HeurekaField.StratumNameIn, new[] { 12774 } }
        };

        /// <summary>
        /// Path given to the constructor and opened by GetData.
        /// </summary>
        private string _fileName;

        #endregion Private Fields
    }
}
