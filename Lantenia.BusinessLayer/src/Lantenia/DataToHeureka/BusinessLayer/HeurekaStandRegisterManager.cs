/*
 * Keeps a dictionary of stand records and runs operations on it. It fills in missing variables,
 * merges a second layer into a stand, resets the stands listed in a file to bare land, writes
 * three semicolon-separated CSV exports, groups stands into area and volume summaries, and counts
 * invalid rows. Every operation reads or changes the same StandRecords dictionary, so the order of
 * calls decides what is exported: resets, merges and variable calculation done before an export
 * show up in it. The CSV writers catch every exception and report its message through OnMessage
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lantenia.Common.MessageHelpers;
using Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling;
using Lantenia.DataToHeureka.BusinessLayer.DbQueires;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Callers fill StandRecords and then call the operations; apart from that dictionary, the only
    /// state a method writes is NbInvalidRows, set by CheckInvalidData.
    /// </summary>
    public class HeurekaStandRegisterManager
    {
        /// <summary>
        /// Raised only through ShowMessage, from the catch blocks of the three CSV writers, so with
        /// no subscriber an export failure leaves no trace beyond a missing or short file.
        /// </summary>
        public event EventHandler<MessageEventArgs> OnMessage;
        /// <summary>
        /// Starts empty and can be replaced through the setter; each method reads whichever
        /// dictionary is current when it runs, so swapping it between calls changes what later
        /// calls see.
        /// </summary>
        public IDictionary<string, StandRecord> StandRecords { get; set; } = new Dictionary<string, StandRecord>();
        /// <summary>
        /// No method in this class reads or writes it.
        /// </summary>
        public Dictionary<long, CytenorGeometry> Geometries { get; set; }
        /// <summary>
        /// No method in this class reads or writes it.
        /// </summary>
        public int? MaxNumberOfStands { get; set; }
        /// <summary>
        /// Hands the StandRecords reference itself to a new MissingVariablesCalculator, so whatever
        /// Execute changes in the records is seen by later exports and summaries.
        /// </summary>
        public void CalculateMissingStandVariables()
        {
            var varCalculator = new MissingVariablesCalculator(StandRecords);
            varCalculator.Execute();
        }

        /// <summary>
        /// Merges in place: only targetStand is changed, and standWithLayerToAdd is only read. Each
        /// proportion becomes the volume-weighted mean of the two layers. Example: target volume
        /// 100 with pine 0.6 and added volume 50 with pine 0.2 give aggregate 150, pine 0.6*100/150
        /// + 0.2*50/150 ≈ 0.467, and a final target volume of 150.
        /// </summary>
        public void MergeLayerData(StandRecord targetStand, StandRecord standWithLayerToAdd)
        {
            // Every species is weighted by volume into the combined volume; a record holds an entry
            // for every species code.
            foreach(var species in standWithLayerToAdd.SpeciesValues)
            {
                // Species with zero proportion in both layers stay zero.
                if (species.Value.Proportion > 0.0f || targetStand.SpeciesValues[species.Key].Proportion > 0.0f)
                {
                    // With a null volume, or no volume in either layer, the proportions stay
                    // unchanged; only the volume sum at the end applies.
                    if(targetStand.StandingVolume + standWithLayerToAdd.StandingVolume > 0)
                    {
                        // Reaching this point already needs both volumes to be non-null, because a
                        // null operand makes the sum above null and the comparison false.
                        if(standWithLayerToAdd.StandingVolume != null)
                        {
                            // Always positive here because of the enclosing sum check, so the
                            // divisions below never divide by zero.
                            var aggegateV = targetStand.StandingVolume.Value + standWithLayerToAdd.StandingVolume.Value;
                            // Starting from zero means a target with zero volume contributes
                            // nothing. Example: target volume 0 and an added layer of 50 with pine
                            // 0.3 give 0.3*50/50 = 0.3, so the added layer's proportion is taken
                            // over.
                            double newTargetStandProportion = 0.0;
                            if(targetStand.StandingVolume > 0)
                            {
                                // The target's SpeciesValues must already hold this key, or the
                                // indexer throws KeyNotFoundException.
                                newTargetStandProportion = targetStand.SpeciesValues[species.Key].Proportion * targetStand.StandingVolume.Value / aggegateV;
                            }

                            // With zero volume in the added layer the aggregate equals the target
                            // volume, so the target proportion is rewritten unchanged.
                            if(standWithLayerToAdd.StandingVolume > 0)
                            {
                                // Reads the same key from the added layer, so both records must
                                // carry this species code.
                                newTargetStandProportion += standWithLayerToAdd.SpeciesValues[species.Key].Proportion * standWithLayerToAdd.StandingVolume.Value / aggegateV;
                            }

                            // The weighted mean is computed in double and narrowed to float only
                            // when it is stored.
                            targetStand.SpeciesValues[species.Key].Proportion = (float)newTargetStandProportion;
                        }
                    }
                }
            }

            // Nullable addition: if either volume is null the target volume becomes null.
            targetStand.StandingVolume = targetStand.StandingVolume + standWithLayerToAdd.StandingVolume;
        }

        /// <summary>
        /// Reads a semicolon-separated file and resets every listed stand to bare land; only the
        /// first field of each line is used as the stand id.
        /// </summary>
        public void UpdateData(string updateInfoFileName)
        {
            // A missing file is not an error; no stands are changed.
            if(!File.Exists(updateInfoFileName))
            {
                // Returns before anything is read, so StandRecords keeps its current contents.
                return;
            }

            // All ids are collected first, so the file is fully read and closed before any record
            // is changed.
            var standIdsToUpdate = new List<string>();
            using (StreamReader sr = new StreamReader(updateInfoFileName))
            {
                while (!sr.EndOfStream)
                {
                    // RemoveEmptyEntries means a line starting with ';' takes its id from the
                    // first non-empty field, and blank lines yield no id.
                    var parts = sr.ReadLine().Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
                    // A line of only separators, or an empty line, splits into no parts and is
                    // skipped.
                    if (parts.Length > 0)
                    {
                        // The field is used untrimmed, so spaces around an id become part of the
                        // key looked up and stop it from matching.
                        standIdsToUpdate.Add(parts[0]);
                    }
                }
            }
            // Ids not present in StandRecords are ignored; listing a stand twice resets it twice.
            foreach (var standID in standIdsToUpdate)
            {
                // Lookup uses the comparer of whatever dictionary StandRecords currently holds.
                if (StandRecords.ContainsKey(standID))
                {
                    // Changes the stored record object in place, so later exports and summaries
                    // see the reset values.
                    StandRecords[standID].ResetToBareLand();
                }
            }
        }
        /// <summary>
        /// Writes the full stand register, one line per stand not flagged IgnoreFromCsvExport.
        /// Columns must stay in the same order as the header below.
        /// </summary>
        public void CreateStandRegisterCsvFile(string fileName)
        {
            // Any exception in this block, from getting the encoding, opening the file or writing
            // a row, goes to the catch below. Because the writer is disposed on the way out, rows
            // written before the failure stay in the file.
            try
            {
                // Code page 1252 keeps Swedish characters in the single-byte form the header and
                // text fields are written in.
                var swedishCodeEncoding = Encoding.GetEncoding(1252);
                // FileMode.Create overwrites an existing file.
                using (var sw = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write), swedishCodeEncoding))
                {
                    // One column name per field of the data rows below, in the same order.
                    string firstLine = $@"ar_lan;ar_foretag;objektnr;layer;register;inv_datum;x;y;areal_xls;total_areal;imp_areal;nc_areal;meanage;g;n;dgv;dg;v;height;hgclass;mc;bluetargetclass;sibonitetstracdslag;fsi;si;fsih;fsih_obj;bottomlayer;soilmoisture;soilwater;soiltexture;peat;ditch;lat;altitude;terreng_grundformhallanden;terreng_ystruktur;terreng_lutning;regenclass1;regenyear_clear;regenyear_thin;regenyear_fertilisation;regenyear_regeneration;regenmethod;regenspecies;breeded;terrain_road_slope;terrain_transport_distance;prop_t;prop_g;prop_l;prop_as;prop_bjb;prop_o;prop_cp;prop_bf;prop_ba;prop_e;dgv_t;dgv_g;dgv_l;dgv_as;dgv_bjb;dgv_o;dgv_cp;dgv_bf;dgv_ba;dgv_e;h_t;h_g;h_l;h_as;h_bjb;h_o;h_cp;h_bf;h_ba;h_e;dead_wood_tot;dead_wood_dc1;dead_wood_dc2;dec_wood_dc3;dead_wood_dc4;dead_wood_dc5;age_parent_stand;set_aside;user_1;user_2;user_3;user_4;user_5;user_6;user_7;user_8;user_9;user_10;county;note;histstratum;objstratum;objaredl_r1;meanheightcalc";
                    // Written before any stand is checked, so an empty register, or one where
                    // every stand is flagged, gives a file with only the header.
                    sw.WriteLine(firstLine);

                    // Rows come out in the dictionary's enumeration order.
                    foreach (var standRecordEntry in StandRecords)
                    {
                        var standRecord = standRecordEntry.Value;
                        var line = new StringBuilder();
                        // A flagged record writes no row at all. In the county column the code is
                        // written only when CoordEast is not positive; a record with a positive
                        // east coordinate gets an empty county field.
                        if (!standRecord.IgnoreFromCsvExport)
                        {
                            // Values are concatenated with the current culture's number
                            // formatting; null nullable values produce empty fields.
                            line
                                .Append(standRecord.AreaLevel2 + ";")
                                .Append(standRecord.AreaLevel3 + ";")
                                .Append(standRecord.StandId + ";")
                                .Append(standRecord.Layer + ";")
                                .Append(standRecord.Register + ";")
                                .Append(standRecord.InventoryDate + ";")
                                .Append(standRecord.CoordEast + ";")
                                .Append(standRecord.CoordNorth + ";")
                                .Append(standRecord.ProdArea + ";")
                                .Append(standRecord.TotalArea + ";")
                                .Append(standRecord.ImpArea + ";")
                                .Append(standRecord.NCArea + ";")
                                .Append(standRecord.MeanAge + ";")
                                .Append(standRecord.BasalArea + ";")
                                .Append(standRecord.StemCount + ";")
                                .Append(standRecord.QuadraticMeanDiameter + ";")
                                .Append(standRecord.MeanDiameter + ";")
                                .Append(standRecord.StandingVolume + ";")
                                .Append(standRecord.MeanHeight + ";")
                                .Append(standRecord.Huggningklass + ";")
                                .Append(standRecord.Malklass + ";")
                                .Append(standRecord.BlueTargetClass + ";")
                                .Append(standRecord.SiteIndexSpecies + ";")
                                .Append(standRecord.SiteIndex + ";")
                                .Append(standRecord.SI_Management.EmptyIfNull(-1) + ";")
                                .Append(standRecord.SIH.EmptyIfNull(-1) + ";")
                                .Append(standRecord.VegetationType.EmptyIfNullorZero() + ";")
                                .Append(standRecord.BottomLayer.EmptyIfNullorZero() + ";")
                                .Append(standRecord.SoilMoistureCode.EmptyIfNullorZero() + ";")
                                .Append(standRecord.SoilWaterCode.EmptyIfNullorZero() + ";")
                                .Append(standRecord.SoilTextureCode.EmptyIfNullorZero() + ";")
                                .Append(standRecord.Peat.EmptyIfNull() + ";")
                                .Append(standRecord.Ditch.EmptyIfNull() + ";")
                                .Append(standRecord.Latitude + ";")
                                .Append(standRecord.Altitude + ";")
                                .Append(standRecord.Grundforhallanden.EmptyIfNullorZero() + ";")
                                .Append(standRecord.Ystruktur.EmptyIfNullorZero() + ";")
                                .Append(standRecord.Lutning.EmptyIfNullorZero() + ";")
                                .Append(standRecord.EvenAged.EmptyIfNullorZero() + ";")
                                .Append(standRecord.LastClearcutYear.EmptyIfNullorZero() + ";")
                                .Append(standRecord.LastThinningYear.EmptyIfNullorZero() + ";")
                                .Append(standRecord.LastFertilizationYear.EmptyIfNullorZero() + ";")
                                .Append(standRecord.LastRegenerationYear.EmptyIfNullorZero() + ";")
                                .Append(standRecord.RegenerationMethod.EmptyIfNullorZero() + ";")
                                .Append(standRecord.RegenerationSpecies.EmptyIfNullorZero() + ";")
                                .Append(standRecord.Breeded.EmptyIfNullorZero() + ";")
                                .Append(standRecord.TerrainRoadSlope.EmptyIfNullorZero() + ";")
                                .Append(standRecord.TerrainTransportDistance.EmptyIfNullorZero() + ";")
                                .Append(standRecord.PropPine + ";")
                                .Append(standRecord.PropSpruce + ";")
                                .Append(standRecord.PropBirch + ";")
                                .Append(standRecord.PropAspen + ";")
                                .Append(standRecord.PropBeech + ";")
                                .Append(standRecord.PropOak + ";")
                                .Append(standRecord.PropContorta + ";")
                                .Append(standRecord.PropOtherBroadleaf + ";")
                                .Append(standRecord.PropSouthernBroadleaf + ";")
                                .Append(standRecord.PropLarch + ";")
                                .Append(standRecord.DgvPine + ";")
                                .Append(standRecord.DgvSpruce + ";")
                                .Append(standRecord.DgvBirch + ";")
                                .Append(standRecord.DgvAspen + ";")
                                .Append(standRecord.DgvBeech + ";")
                                .Append(standRecord.DgvOak + ";")
                                .Append(standRecord.DgvContorta + ";")
                                .Append(standRecord.DgvOtherBroadleaf + ";")
                                .Append(standRecord.DgvSouthernBroadleaf + ";")
                                .Append(standRecord.DgvLarch + ";")
                                .Append(standRecord.HPine + ";")
                                .Append(standRecord.HSpruce + ";")
                                .Append(standRecord.HBirch + ";")
                                .Append(standRecord.HAspen + ";")
                                .Append(standRecord.HBeech + ";")
                                .Append(standRecord.HOak + ";")
                                .Append(standRecord.HContorta + ";")
                                .Append(standRecord.HOtherBroadleaf + ";")
                                .Append(standRecord.HSouthernBroadleaf + ";")
                                .Append(standRecord.HLarch + ";")
                                .Append(standRecord.DeadWoodTotal.EmptyIfNull(-1) + ";")
                                .Append(standRecord.DeadWoodDecayClass1.EmptyIfNull(-1) + ";")
                                .Append(standRecord.DeadWoodDecayClass2.EmptyIfNull(-1) + ";")
                                .Append(standRecord.DeadWoodDecayClass3.EmptyIfNull(-1) + ";")
                                .Append(standRecord.DeadWoodDecayClass4.EmptyIfNull(-1) + ";")
                                .Append(standRecord.DeadWoodDecayClass5.EmptyIfNull(-1) + ";")
                                .Append(standRecord.ParentStandId + ";")
                                .Append(standRecord.SetAsideType.EmptyIfNull() + ";")
                                .Append(standRecord.UserDefinedVariable1.EmptyIfNull() + ";")
                                .Append(standRecord.UserDefinedVariable2.EmptyIfNull() + ";")
                                .Append(standRecord.UserDefinedVariable3.EmptyIfNull() + ";")
                                .Append(standRecord.UserDefinedVariable4.EmptyIfNull() + ";")
                                .Append(standRecord.UserDefinedVariable5.EmptyIfNull() + ";")
                                .Append(standRecord.UserDefinedVariable6.EmptyIfNull(-1) + ";")
                                .Append(standRecord.UserDefinedVariable7.EmptyIfNull(-1) + ";")
                                .Append(standRecord.UserDefinedVariable8.EmptyIfNull(-1) + ";")
                                .Append(standRecord.UserDefinedVariable9.EmptyIfNull(-1) + ";")
                                .Append(standRecord.UserDefinedVariable10.EmptyIfNull(-1) + ";")
                                .Append((standRecord.CoordEast > 0.0f ? "" : standRecord.CountyCode.EmptyIfNullorZero()) + ";")
                                .Append(standRecord.Notes + ";")
                                .Append(standRecord.StratumInit + ";")
                                .Append(standRecord.StratumNameOut + ";")
                                .Append(standRecord.ReprProdArea + ";")
                                .Append(standRecord.MeanHeightCalc.EmptyIfNull(-1));
                            // The last field has no trailing separator, like the header line.
                            sw.WriteLine(line);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message text is forwarded, not the exception type or stack trace. The
                // method then returns normally, so a caller learns of the failure only through
                // OnMessage.
                ShowMessage(e.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Writes only stands with positive represented production area, i.e. those assigned to a
        /// stratum in the stratified sample.
        /// </summary>
        public void CreateStandRegisterCsvFile_StratifiedSampleOnly(string fileName)
        {
            // Same handling as the full export: failures are reported through OnMessage, and rows
            // already written stay in the file.
            try
            {
                var swedishCodeEncoding = Encoding.GetEncoding(1252);
                using (var sw = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write), swedishCodeEncoding))
                {
                    // Eight columns, matching the eight values appended for each row below.
                    var firstLine = $"ar_lan;ar_foretag;objektnr;layer;register;objstratum;strata;areal_xls";
                    sw.WriteLine(firstLine);

                    // Iterates Values directly, so the row order follows the dictionary and is not
                    // guaranteed sorted.
                    foreach (var standRecord in StandRecords.Values)
                    {
                        // Zero or negative represented area excludes a stand. IgnoreFromCsvExport
                        // is not checked here, so a flagged stand with positive represented area
                        // is still written.
                        if (standRecord.ReprProdArea > 0.0)
                        {
                            var line = new StringBuilder();
                            line
                                .Append(standRecord.AreaLevel2 + ";")
                                .Append(standRecord.AreaLevel3 + ";")
                                .Append(standRecord.StandId + ";")
                                .Append(standRecord.Layer + ";")
                                .Append(standRecord.Register + ";")
                                .Append(standRecord.StratumInit + ";")
                                .Append(standRecord.StratumNameOut + ";")
                                .Append(standRecord.ReprProdArea);
                            // Like the full export, the last field has no trailing separator.
                            sw.WriteLine(line);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Same reporting as the other exports: only the message reaches OnMessage.
                ShowMessage(e.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Writes one line per treatment of every stand; stands without treatments produce no
        /// lines, and IgnoreFromCsvExport is not applied here.
        /// </summary>
        public void CreateTrmtProposalsCsvFile(string fileName)
        {
            // A failure part-way, for example a record whose Treatments is null, is caught below
            // and leaves the lines written up to that point.
            try
            {
                var swedishCodeEncoding = Encoding.GetEncoding(1252);
                using (var sw = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write), swedishCodeEncoding))
                {
                    // The header has a trailing ';'. A proposal carries no akid, so that field is
                    // written empty.
                    sw.WriteLine("ar_lan;ar_foretag;objektnr;akid;atgard;ar;gallring_gr;distrikt_;");
                    // Every record is visited, whatever its layer or export flag.
                    foreach (var standRecordEntry in StandRecords)
                    {
                        var standRecord = standRecordEntry.Value;

                        // A stand appears once for each treatment, so a stand with three
                        // treatments gives three lines that repeat its area and id fields.
                        foreach (var trmt in standRecord.Treatments)
                        {
                            // The row ends with Distrikt and no separator after it.
                            sw.WriteLine(
                                standRecord.AreaLevel2 + ";"
                                + standRecord.AreaLevel3 + ";"
                                + standRecord.StandId + ";"
                                + ";"
                                + trmt.TrmtCode + ";"
                                + trmt.Year + ";"
                                + trmt.ThinGrade.EmptyIfNullorZero() + ";"
                                + standRecord.Distrikt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is passed on; the caller is not otherwise told that
                // the export stopped.
                ShowMessage(e.Message, MessageType.Error);
            }
        }


        /// <summary>
        /// Messages are dropped when no handler is attached.
        /// </summary>
        void ShowMessage(string message, MessageType messageType)
        {
            // Checking for subscribers avoids invoking a null delegate when nothing listens.
            if (OnMessage != null)
            {
                // The class name is passed as the source, and the last argument is always null
                // here.
                OnMessage(this, new MessageEventArgs(message, nameof(HeurekaStandRegisterManager), messageType, null));
            }
        }

        /// <summary>
        /// Builds area and volume totals per age class, area level 2, huggningklass and malklass,
        /// for layer 1 or stands without a layer.
        /// </summary>
        public IList<AggegateStandRecord> CreateSummary2(bool stratifiedSample = false)
        {
            // The stratifiedSample flag selects which area is summed: the area each sampled stand
            // represents, or else the stand's own productive area.
            Func<StandRecord, double> aggregateFunction = sr => stratifiedSample ? sr.ReprProdArea : sr.ProdArea;
            // A null layer counts as 0, so unlayered stands are included along with layer 0 and 1.
            var query = StandRecords.Values.Where(sr => sr.Layer.GetValueOrDefault() <= 1)
                .GroupBy(sr => new { sr.AgeClass, sr.AreaLevel2, sr.Huggningklass, sr.Malklass })
                .Select(group => new
                {
                    layer = group.Min(sr => sr.Layer.GetValueOrDefault()),
                    ageClass = group.Min(sr => sr.AgeClass),
                    areaLevel2 = group.Min(sr => sr.AreaLevel2),
                    huClass = group.Min(sr => sr.Huggningklass),
                    malKlass = group.Min(sr => sr.Malklass),
                    prodarea = group.Sum(aggregateFunction),
                    totvol = group.Sum(sr => sr.TotVolume),
                    pineVol = group.Sum(sr => sr.PineVolume),
                    spruceVol = group.Sum(sr => sr.SpruceVolume),
                    birchVol = group.Sum(sr => sr.BirchVolume),
                    contortaVol = group.Sum(sr => sr.ContortaVolume),
                    otherVol = group.Sum(sr => sr.OtherVolume)

                });
            // Every group is uniform in the four grouping keys, so each Min over a key just
            // returns that key's value; the computed layer is not copied to the result. Example:
            // two stands with the same keys, areas 3 and 5, total volumes 300 and 200 and pine 200
            // and 0 give a Total row with area 8 and volume 500 and one Pine row with volume 200.
            var aggregateList = new List<AggegateStandRecord>();
            foreach (var item in query)
            {
                var aggregateStandRecord = new AggegateStandRecord();
                aggregateStandRecord.AgeClass = item.ageClass;
                aggregateStandRecord.AreaLevel2 = item.areaLevel2;
                // A null huggningklass becomes enum value 0.
                aggregateStandRecord.Huggingsklass = (HuggningklassEnum)(item.huClass.HasValue ? (int)item.huClass.Value : 0);
                aggregateStandRecord.Malklass = item.malKlass;
                // Species rows cloned from this record carry this same group area, not a
                // per-species share.
                aggregateStandRecord.ProdArea = item.prodarea;
                // Each group yields one Total row and then one row per species with positive
                // summed volume, each a clone of the Total row.
                aggregateStandRecord.SpeciesCode = SpeciesCode.Total;
                // The Total row is added even when the summed volume is zero, so a group without
                // volume still yields exactly one row.
                aggregateStandRecord.Volume = (float) item.totvol;

                aggregateList.Add(aggregateStandRecord);

                if (item.pineVol > 0.0f)
                {
                    var p = aggregateStandRecord.Clone();
                    p.SpeciesCode = SpeciesCode.Pine;
                    p.Volume = item.pineVol;
                    aggregateList.Add(p);
                }

                if (item.spruceVol > 0.0f)
                {
                    var p = aggregateStandRecord.Clone();
                    p.SpeciesCode = SpeciesCode.Spruce;
                    p.Volume = item.spruceVol;
                    aggregateList.Add(p);
                }

                if (item.birchVol > 0.0f)
                {
                    var p = aggregateStandRecord.Clone();
                    p.SpeciesCode = SpeciesCode.Birch;
                    p.Volume = item.birchVol;
                    aggregateList.Add(p);
                }

                if (item.contortaVol > 0.0f)
                {
                    var p = aggregateStandRecord.Clone();
                    p.SpeciesCode = SpeciesCode.Contorta;
                    p.Volume = item.contortaVol;
                    aggregateList.Add(p);
                }

                // The summed OtherVolume is reported under the OtherBroadleaf species code.
                if (item.otherVol > 0.0f)
                {
                    var p = aggregateStandRecord.Clone();
                    // This assignment is overwritten two lines below.
                    p.Volume = 0.0;
                    p.SpeciesCode = SpeciesCode.OtherBroadleaf;
                    p.Volume = item.otherVol;
                    aggregateList.Add(p);
                }
            }

            // Groups appear in the order their first stand was met, and within a group the Total
            // row comes first, followed by pine, spruce, birch, contorta and other broadleaf rows
            // where present.
            return aggregateList;
        }

        /// <summary>
        /// Runs the validator over all stands and keeps only its invalid-row count.
        /// </summary>
        public void CheckInvalidData()
        {
            // A new validator is created on every call, so no count carries over from a previous
            // run.
            var heurekaDataValidator = new HeurekaDataValidator();
            // The validator gets a new list holding the current record objects, taken when this
            // line runs.
            heurekaDataValidator.Validate(StandRecords.Values.ToList());
            // Overwrites the previous count, so the value always reflects the latest validation.
            NbInvalidRows = heurekaDataValidator.NbInvalidRows;
        }

        /// <summary>
        /// Stays 0 until CheckInvalidData runs, and the public setter lets callers overwrite it.
        /// </summary>
        public int NbInvalidRows { get; set; }
    }
}
