/*
 * Fills in and sanity-checks missing forest stand variables, in place, across a keyed collection
 * of stand records. Execute walks every stand, removes those whose productive area is 0.001 or
 * less, and runs DoCalculations on the rest. DoCalculations first converts the site-index species
 * and site index into per-instance fields. It then applies rule-based defaults and bare-land
 * resets, and calls CalculateMeanHeight, CalculateBasalArea, CalculateStems and
 * CalculateMeanDiameter in that order, because each later step reads values the earlier ones set.
 * Every derived or altered value is recorded as a flag in DataAdjusted or DataErrorCode on the
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lantenia.DataToHeureka.BusinessLayer.DataValidationHandling;
using Lantenia.DataToHeureka.BusinessLayer.HeightFunctions;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    /// <summary>
    /// Keeps per-stand working state in fields, so one instance handles one stand at a time, and
    /// the Calculate methods rely on SetSiteIndexVariables having already run for the current
    /// stand.
    /// </summary>
    public class MissingVariablesCalculator
    {
        #region fields

        /// <summary>
        /// The same dictionary passed to the constructor: Execute mutates its records and removes
        /// entries from it, so the caller sees every change.
        /// </summary>
        readonly IDictionary<string, StandRecord> _stands;
        /// <summary>
        /// Species code that selects the height curve in CalculateMeanHeight. For grouped species
        /// SetSiteIndexVariables sets it to the code that ConvertFrom maps to Pine or Spruce;
        /// otherwise it holds the stand's own SiteIndexSpecies.
        /// </summary>
        private string _speciesIndexStringCode;
        /// <summary>
        /// Site index after the per-species conversion in SetSiteIndexVariables; CalculateBasalArea
        /// and CalculateMeanDiameter use it as si.
        /// </summary>
        private double _siteIndex;
        /// <summary>
        /// Management site index (SI_Management, falling back to SiteIndex) with the same
        /// conversion applied; CalculateMeanHeight takes the larger of this and _siteIndex.
        /// </summary>
        private double _siteIndex_CorrIndicies;
        private StandRecord _stand;
        /// <summary>
        /// True when the input record had a positive MeanDiameter or QuadraticMeanDiameter, so
        /// CalculateBasalArea flags MeanDiameterSetToZero only when input diameters are cleared.
        /// </summary>
        private bool _vgvPositive;

        #endregion

        #region constructors and destructors

        public MissingVariablesCalculator(IDictionary<string, StandRecord> standList)
        {
            _stands = standList;
        }

        #endregion

        public void Execute()
        {
            // Stands to drop are collected first and removed after the loop, because removing
            // entries from a Dictionary while enumerating it throws InvalidOperationException.
            var removableStands = new List<StandRecord>();
            foreach (var stand in _stands)
            {
                // Stands with a productive area of 0.001 or less, including exactly zero, are not
                // calculated but removed.
                if (stand.Value.ProdArea > 0.001)
                {
                    // VERY IMPORTANT! SET TOTALAREA TO SUM OF PRODAREA AND IMPAREA
                    stand.Value.TotalArea = stand.Value.ProdArea + stand.Value.ImpArea;
                    // DoCalculations changes the record in place and returns nothing.
                    DoCalculations(stand.Value);
                }
                else
                {
                    // Lägg till i listan över bestånd som ska försvinna
                    removableStands.Add(stand.Value);
                }
            }
            foreach (var stand in removableStands)
            {
                // Entries are removed by each record's UniqueId, so this relies on the dictionary
                // being keyed by that id.
                _stands.Remove(stand.UniqueId);
            }
        }

        /// <summary>
        /// Beräknar saknade grundförhållanden baserat på antaganden från GYLv1.
        /// </summary>
        /// <param name="standToRun"></param>
        private void DoCalculations(StandRecord standToRun)
        {
            // The current stand is stored in _stand because SetSiteIndexVariables reads and
            // rewrites it without taking a parameter.
            _stand = standToRun;
            // Captured before the diameter derivations below, so it reflects only the input
            // diameters.
            _vgvPositive = standToRun.MeanDiameter > 0 ||
                           standToRun.QuadraticMeanDiameter > 0;
            // Must run before the Calculate methods, which read the converted site-index fields
            // and the normalized SiteIndexSpecies.
            SetSiteIndexVariables();
            if (standToRun.Layer == 2)
            {
                // Because layer-2 records are forced to class S3 here, they never reach the K1
                // bare-land reset below.
                standToRun.Huggningklass = HuggningklassEnum.S3;
            }
            if (standToRun.Layer >= 2)
            {
                // Upper layers with an age under 40, a volume under 5 or a basal area under 1 are
                // flagged and excluded from CSV export but are still calculated. A null volume or
                // basal area compares false here and does not trigger the skip.
                if (standToRun.MeanAge < 40 || (standToRun.StandingVolume < 5 || standToRun.BasalArea < 1))
                {
                    standToRun.IgnoreFromCsvExport = true;
                    standToRun.DataErrorCode |= DataValidationCode.OverStoreyLayerWithoutReliableData_Skip;
                }
            }
            // A null Layer counts as 0, so records without a layer get the ground-layer rules.
            if ((standToRun.Layer ?? 0) <= 1)
            {
                if (standToRun.MeanAge > 0 &&
                    ((standToRun.StandingVolume ?? 0) <= 0 && (standToRun.BasalArea ?? 0) <= 0) &&
                    standToRun.SiteIndex > 0)
                {
                    // Site index is clamped to 10..36 and age is capped at 100. Example: site
                    // index 24 and age 50 give 0.1224918 × 24 × 50 ≈ 147.0; site index 40 and age
                    // 120 give 0.1224918 × 36 × 100 ≈ 441.0.
                    standToRun.StandingVolume = 0.1224918*Math.Min(36f, Math.Max(standToRun.SiteIndex, 10f))*
                                   Math.Min(100, (standToRun.MeanAge));
                    standToRun.DataAdjusted |= DataAdjustedInfoCode.VolumeAssignedFromAgeAndSiteIndex;
                    standToRun.DataErrorCode |= DataValidationCode.ErrorAgePositiveButNoTreeLayer;
                }
                else if (standToRun.MeanAge >= 50 && (standToRun.BasalArea ?? 0) <= 0 &&
                         ((standToRun.StemCount ?? 0) <= 0 && (standToRun.StandingVolume ?? 0) <= 0))
                {
                    // Reached only when the branch above did not apply, for example when the site
                    // index is not positive. An older stand with no basal area, stems or volume
                    // becomes bare land, and the rest of this method, including its call to
                    // SetDataAdjustedString, is skipped.
                    standToRun.ResetToBareLand();
                    return;
                }
            }
            if (standToRun.Huggningklass.HasValue && standToRun.Huggningklass.Value == HuggningklassEnum.K1)
            {
                // Class K1 stands are reset to bare land and not calculated further.
                standToRun.ResetToBareLand();
                return;
            }
            if (standToRun.MeanAge <= 0 && (standToRun.StandingVolume > 0 || standToRun.BasalArea > 0 || standToRun.QuadraticMeanDiameter > 0 || standToRun.StemCount > 0))
            {
                // A stand with no positive age but any positive volume, basal area, Dgv or stem
                // count is flagged as an error and reset.
                standToRun.DataErrorCode |= DataValidationCode.ErrorAgeZeroButTreeLayer;
                standToRun.ResetToBareLand();
                return;
            }

            if (standToRun.Huggningklass == HuggningklassEnum.K2)
            {
                if ((standToRun.StemCount ?? 0) <= 0)
                {
                    // Class K2 stands without a stem count get a fixed 2500 stems.
                    standToRun.StemCount = 2500;
                    standToRun.DataAdjusted |= DataAdjustedInfoCode.StemsCalculated;
                }
            }
            if (standToRun.MeanAge > 0)
            {
                // Only stands with an age get default proportions. The sum covers all species
                // entries, so any positive proportion leaves them unchanged.
                if (standToRun.SpeciesValues.Values.Sum(c => c.Proportion) <= 0)
                {
                    SetNoSpeciesProportions(standToRun); 
                    
                    standToRun.DataAdjusted |= DataAdjustedInfoCode.AssumedSpeciesProportionsSet;
                }
            }
            
            // Only one direction runs: Dg is derived from Dgv when Dg is missing, otherwise Dgv is
            // derived from Dg. Example: Dgv 22 gives Dg 20, and Dg 20 gives Dgv 22.
            if ((standToRun.MeanDiameter ?? 0) < float.Epsilon && standToRun.QuadraticMeanDiameter > 0)
            {
                // Assume Dgv = 1.1 * Dg
                standToRun.MeanDiameter = standToRun.QuadraticMeanDiameter / 1.1;
                standToRun.DataAdjusted |= DataAdjustedInfoCode.DgCalculated;
            }
            else if ((standToRun.QuadraticMeanDiameter ?? 0) < float.Epsilon && standToRun.MeanDiameter > 0)
            {
                standToRun.QuadraticMeanDiameter = 1.1 * standToRun.MeanDiameter;
                standToRun.DataAdjusted |= DataAdjustedInfoCode.DgvCalculated;
            }

            // These values are read once and not refreshed, so the layer-2 branch below still sees
            // stemsMissing as true. The two stem fills cannot both run, because the first needs g
            // > 0 and the second needs g <= 0.
            bool stemsMissing = (standToRun.StemCount ?? 0) <= 0;
            bool diameterPositive = standToRun.MeanDiameter > 0 || standToRun.QuadraticMeanDiameter > 0;
            Double g = standToRun.BasalArea ?? 0.0; // The basal area we use for the calculations
            if (diameterPositive && stemsMissing && g > 0)
            {
                // N = 4G / (π·Dg²) × 10000, where the 10000 converts cm² to m². For G 20 and Dg 20
                // this is 0.2 / π × 10000 ≈ 636.6, rounded to 637; ToEven matters only for exact
                // halves.
                if (standToRun.MeanDiameter > 0)
                {
                    // Calculate N from G and Dg
                    standToRun.StemCount = (int) Math.Round(
                        ((4*g)/(standToRun.MeanDiameter.Value*standToRun.MeanDiameter.Value)/System.Math.PI)*10000,
                            MidpointRounding.ToEven);
                    standToRun.DataAdjusted |= DataAdjustedInfoCode.StemsCalculated;
                }
            }

            // A Dgv between 0 and 3 is treated as unusable: both diameters are zeroed and
            // diameterPositive is cleared.
            if (standToRun.QuadraticMeanDiameter > 0 && standToRun.QuadraticMeanDiameter < 3)
            {
                standToRun.MeanDiameter = 0;
                standToRun.QuadraticMeanDiameter = 0;
                diameterPositive = false;
                standToRun.DataAdjusted |= DataAdjustedInfoCode.MeanDiameterSetToZero;
            }
            else if (standToRun.Layer == 2 && diameterPositive && stemsMissing && g <= 0)
            {
                // Upper-layer stands with a diameter but no stems and no basal area get 100 stems
                // and G = N·π·Dg²/4 / 10000. For Dg 30 that is 100 × 706.86 / 10000 ≈ 7.07.
                standToRun.StemCount = 100;
                standToRun.BasalArea = standToRun.StemCount * (standToRun.MeanDiameter * standToRun.MeanDiameter * Math.PI * 0.25) / 10000.0;
                standToRun.DataAdjusted |= DataAdjustedInfoCode.StemsCalculated;
                standToRun.DataAdjusted |= DataAdjustedInfoCode.BasalAreaCalculated;
            }

            // Call methods that calculate missing
            CalculateMeanHeight(standToRun, false);
            // Height runs first with the averaging rule disabled. Basal area then reads MeanHeight
            // and MeanHeightCalc, stems read the resulting volume, and the diameter equation needs
            // the basal area, so this order must be kept.
            CalculateBasalArea(standToRun);
            CalculateStems(standToRun);
            CalculateMeanDiameter(standToRun);

            // Recalculate stems from G and Dg
            if ((standToRun.MeanDiameter ?? 0) > 0 && (standToRun.BasalArea ?? 0) > 0)
            {
                // Whenever both Dg and G are positive, stems are recomputed with the formula
                // above, overriding CalculateStems; Math.Round without a mode rounds halves to
                // even.
                var stems =
                    (int)
                        Math.Round(
                        ((4*(standToRun.BasalArea ?? 0))/((standToRun.MeanDiameter ?? 0)*(standToRun.MeanDiameter ?? 0))/Math.PI)*10000, 0);
                // Both values are integers, so this fires on any difference of at least one stem.
                if (Math.Abs(stems - (standToRun.StemCount ?? 0)) > 0.001)
                {
                    standToRun.StemCount = stems;
                    standToRun.DataAdjusted |= DataAdjustedInfoCode.StemsCalculated;
                }
            }

            //
            // PATCH: tog bort decimaler i indata. Kan fortfarande vara decimaler från G eller 
            // V beräkningarna ovan
            //
            if (standToRun.QuadraticMeanDiameter > 0)
            {
                // Final values are rounded to one decimal; zero, negative and null values are left
                // as they are.
                standToRun.QuadraticMeanDiameter = Math.Round((standToRun.QuadraticMeanDiameter ?? 0), 1);
            }
            if ((standToRun.MeanDiameter ?? 0) > 0)
            {
                standToRun.MeanDiameter = Math.Round((standToRun.MeanDiameter ?? 0), 1);
            }
            if ((standToRun.BasalArea ?? 0) > 0)
            {
                standToRun.BasalArea = Math.Round((standToRun.BasalArea ?? 0), 1);
            }
            if (standToRun.MeanHeight > 0)
            {
                standToRun.MeanHeight = Math.Round((standToRun.MeanHeight ?? 0), 1);
            }
            if (standToRun.StandingVolume > 0)
            {
                standToRun.StandingVolume = Math.Round((standToRun.StandingVolume ?? 0), 1);
            }

            //
            // PATCH: felaktiga GYL koder.
            //
            if (standToRun.Grundforhallanden > 5 || standToRun.Grundforhallanden < 1)
            {
                // Ground, structure and slope codes outside 1..5 are set to null with a flag. Null
                // codes fail both comparisons and stay null.
                standToRun.DataAdjusted |= DataAdjustedInfoCode.InvalidGYLCodeSetToNull;
                standToRun.Grundforhallanden = null;
            }
            if (standToRun.Ystruktur > 5 || standToRun.Ystruktur < 1)
            {
                standToRun.DataAdjusted |= DataAdjustedInfoCode.InvalidGYLCodeSetToNull;
                standToRun.Ystruktur = null;
            }
            if (standToRun.Lutning > 5 || standToRun.Lutning < 1)
            {
                standToRun.DataAdjusted |= DataAdjustedInfoCode.InvalidGYLCodeSetToNull;
                standToRun.Lutning = null;
            }
            if (standToRun.VegetationType > 18 || standToRun.VegetationType < 1)
            {
                // Vegetation types outside 1..18 are cleared the same way.
                standToRun.DataAdjusted |= DataAdjustedInfoCode.InvalidVegCodeSetToNull;
                standToRun.VegetationType = null;
            }

            // Reached only by stands that were not reset to bare land above.
            standToRun.SetDataAdjustedString();
        }

        /// <summary>
        /// Tillåt beståndsberäkning utan trädslagsfördelning.
        /// </summary>
        /// <param name="standToRun"></param>
        private void SetNoSpeciesProportions(StandRecord standToRun)
        {
            // Repeats the caller's check, so calling this on a stand with no age or with any
            // positive proportion changes nothing.
            var propSum = standToRun.SpeciesValues.Sum(c => c.Value.Proportion);
            if (standToRun.MeanAge > 0 && propSum <= 0) 
            {
                // Proportions are set to default according to regeneration species or site index species
                var speciesCode = standToRun.RegenerationSpecies.HasValue
                    ? ConvertFrom(standToRun.RegenerationSpecies.Value)
                    : ConvertFrom(standToRun.SiteIndexSpecies);
                // The regeneration species takes precedence over the site-index species.
                // SiteIndexSpecies has already been normalized by SetSiteIndexVariables, so
                // grouped codes reach ConvertFrom in their canonical form.
                switch (speciesCode)
                {
                    // Pine, spruce and birch get three-species mixes that sum to 1.0: 0.7/0.2/0.1,
                    // 0.2/0.7/0.1 and 0.1/0.1/0.8.
                    case SpeciesCode.Pine:
                        standToRun.SpeciesValues[SpeciesCode.Pine].Proportion = 0.7f;
                        standToRun.SpeciesValues[SpeciesCode.Spruce].Proportion = 0.2f;
                        standToRun.SpeciesValues[SpeciesCode.Birch].Proportion = 0.1f;
                        break;
                    case SpeciesCode.Spruce:
                        standToRun.SpeciesValues[SpeciesCode.Pine].Proportion = 0.2f;
                        standToRun.SpeciesValues[SpeciesCode.Spruce].Proportion = 0.7f;
                        standToRun.SpeciesValues[SpeciesCode.Birch].Proportion = 0.1f;
                        break;
                    case SpeciesCode.Birch:
                        standToRun.SpeciesValues[SpeciesCode.Pine].Proportion = 0.1f;
                        standToRun.SpeciesValues[SpeciesCode.Spruce].Proportion = 0.1f;
                        standToRun.SpeciesValues[SpeciesCode.Birch].Proportion = 0.8f;
                        break;
                    default:
                        // Any other species, such as Oak, Beech, Contorta or a plain numeric code,
                        // gets 1.0 on its own entry; other entries keep their existing values.
                        standToRun.SpeciesValues[speciesCode].Proportion = 1.0f;
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the site index and management site index into fields. For recognized species
        /// codes it also rewrites SiteIndexSpecies to one canonical code per group and sets
        /// _speciesIndexStringCode to the Pine or Spruce code whose height curve is then used.
        /// Unmatched species keep their raw values, and the stand's own SiteIndex is never changed
        /// here.
        /// </summary>
        private void SetSiteIndexVariables()
        {
            _siteIndex = _stand.SiteIndex;
            _speciesIndexStringCode = _stand.SiteIndexSpecies;
            // When SI_Management is null this falls back to SiteIndex, so siMax in
            // CalculateMeanHeight equals the plain site index.
            _siteIndex_CorrIndicies = _stand.SI_Management ?? _stand.SiteIndex;
            // Sets the corrected site indicies
            if ((_stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15769)))
            {
                _stand.SiteIndexSpecies = ForestInventory.StringResources.ReadString(15772);
                _speciesIndexStringCode = ForestInventory.StringResources.ReadString(15772);
            }
            else if (_stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15775))
            {
                _stand.SiteIndexSpecies = ForestInventory.StringResources.ReadString(15778);
                _speciesIndexStringCode = ForestInventory.StringResources.ReadString(15778);
            }
            else if (_stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15781) ||
                     _stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15784))
            {
                _stand.SiteIndexSpecies = ForestInventory.StringResources.ReadString(15781);
                _speciesIndexStringCode = ForestInventory.StringResources.ReadString(15778);
                // Both indices get the same linear rescaling: site index 20 becomes 1.15 × 20 − 1
                // = 22. The Spruce code is stored, but CalculateMeanHeight matches this group
                // first by SiteIndexSpecies and uses the Birch curve.
                _siteIndex = 1.15 * _stand.SiteIndex - 1;
                _siteIndex_CorrIndicies = 1.15 * _siteIndex_CorrIndicies - 1;
            }
            else if (_stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15787) ||
                     _stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15792) ||
                     _stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15795))
            {
                _stand.SiteIndexSpecies = ForestInventory.StringResources.ReadString(15787);
                _speciesIndexStringCode = ForestInventory.StringResources.ReadString(15778);
                // Site index 20 becomes 0.6 × 20 + 15 = 27, evaluated on the Spruce curve.
                _siteIndex = 0.6*_stand.SiteIndex + 15;
                _siteIndex_CorrIndicies = 0.6*_siteIndex_CorrIndicies + 15;
                _stand.SiteIndexSpecies = ForestInventory.StringResources.ReadString(15787);
            }
            else if (_stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15798) ||
                     _stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15805))
            {
                _stand.SiteIndexSpecies = ForestInventory.StringResources.ReadString(15798);
                _speciesIndexStringCode = ForestInventory.StringResources.ReadString(15778);
                // Site index 20 becomes 0.43 × 20 + 21.1 = 29.7, also on the Spruce curve.
                _siteIndex = 0.43*_stand.SiteIndex + 21.1;
                _siteIndex_CorrIndicies = 0.43*_siteIndex_CorrIndicies + 21.1;
            }
            else if (_stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15808) ||
                     _stand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15811))
            {
                _stand.SiteIndexSpecies = ForestInventory.StringResources.ReadString(15808);
                _speciesIndexStringCode = ForestInventory.StringResources.ReadString(15772);
                // Site index 20 becomes 0.9 × 20 + 4 = 22; this group uses the Pine curve.
                _siteIndex = 0.9*_stand.SiteIndex + 4;
                _siteIndex_CorrIndicies = 0.9*_siteIndex_CorrIndicies + 4;
            }
        }

        /// <summary>
        /// Computes 0.9 times the curve height at the stand age (capped at 150), stores it in
        /// MeanHeightCalc, and uses it to fill or override MeanHeight. useVgvAsLimit enables
        /// averaging when the two heights moderately disagree; the only call here passes false.
        /// </summary>
        private void CalculateMeanHeight(StandRecord calculateStand, bool useVgvAsLimit = true)
        {
            double h50;
            double tMaxHeight = Math.Min(calculateStand.MeanHeight ?? 0, 40);
            // The larger of the two converted site indices drives the Pine and Spruce curves.
            double siMax = Math.Max(_siteIndex, _siteIndex_CorrIndicies);
            double t = Math.Min(calculateStand.MeanAge, 150);

            // Cleared first, so a species matching no branch leaves MeanHeightCalc null, and every
            // comparison below then evaluates false.
            calculateStand.MeanHeightCalc = null;

            // Om beståndsåldern är 0 kan ej höjden beräknas
            if (t > 0)
            {
                if (calculateStand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15781) ||
                    calculateStand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15784))
                {
                    // Birch
                    tMaxHeight = SiteIndexEquations.GetHeight(SiteIndexEquationSpecies.Birch, calculateStand.SiteIndex, t);
                    // This branch uses the unconverted SiteIndex rather than siMax, and it is
                    // tested before the Pine and Spruce branches.
                    calculateStand.MeanHeightCalc = 0.9 * tMaxHeight;
                }
                else if (_speciesIndexStringCode == ForestInventory.StringResources.ReadString(15772) ||
                         calculateStand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15769))
                {
                    // Pine
                    h50 = SiteIndexEquations.GetHeight(SiteIndexEquationSpecies.Pine, siMax, t);
                    // Also reached by the Contorta group, whose height code was set to the Pine
                    // code.
                    calculateStand.MeanHeightCalc = 0.9 * h50;
                }
                else if (_speciesIndexStringCode == ForestInventory.StringResources.ReadString(15778) ||
                         calculateStand.SiteIndexSpecies == ForestInventory.StringResources.ReadString(15775))
                {
                    // Spruce
                    h50 = SiteIndexEquations.GetHeight(SiteIndexEquationSpecies.Spruce, siMax, t);
                    calculateStand.MeanHeightCalc = 0.9 * h50;
                }

                //
                // Data quality improvements
                //
                if ((calculateStand.MeanHeight ?? 0) <= 0 && calculateStand.MeanHeightCalc != null)
                {
                    // A missing height is filled without the MeanHeightCalculated flag. After
                    // filling, the checks below compare equal values and change nothing.
                    calculateStand.MeanHeight = calculateStand.MeanHeightCalc;
                }

                // Example: a measured 10 m against a calculated 22 m exceeds the factor of two, so
                // 22 replaces it. A calculated 14 m stays within that band; with averaging
                // disabled 10 m is kept, and with averaging it would become 12 m.
                if ((calculateStand.MeanHeightCalc > 2*calculateStand.MeanHeight ||
                     calculateStand.MeanHeightCalc <
                     0.5*calculateStand.MeanHeight))
                {
                    calculateStand.MeanHeight = calculateStand.MeanHeightCalc;
                    calculateStand.DataAdjusted |= DataAdjustedInfoCode.MeanHeightCalculated;
                }
                else if ((calculateStand.MeanHeightCalc > 1.3*calculateStand.MeanHeight ||
                          calculateStand.MeanHeightCalc < 0.7*calculateStand.MeanHeight) &&
                         useVgvAsLimit)
                {
                    calculateStand.MeanHeight = 0.5*(calculateStand.MeanHeight +
                                                     calculateStand.MeanHeightCalc);
                    calculateStand.DataAdjusted |= DataAdjustedInfoCode.MeanHeightCalculated;
                }

                if (calculateStand.MeanHeight > 45)
                {
                    // Never allow trees higher than 45 meters
                    calculateStand.MeanHeight = 45;
                }
            }
            else
            {
                // With no positive age, both heights are set to zero.
                calculateStand.MeanHeightCalc = 0;
    		    calculateStand.MeanHeight = 0;
            }
        }

        /// <summary>
        /// Clears G, Dg and Dgv for young or low stands. An existing positive G is kept; otherwise
        /// G comes from a regression that needs Dgv, or from a volume-height equation.
        /// </summary>
        private void CalculateBasalArea(StandRecord standRecord)
        {
            double bh, v, si, g, dgv;
            bh = standRecord.MeanHeight ?? 0;
            v = standRecord.StandingVolume ?? 0;
            si = _siteIndex;
            g = standRecord.BasalArea ?? 0;
            dgv = standRecord.QuadraticMeanDiameter ?? 0;


            // Linear transforms
            var lnv = v > 1 ? Math.Log(v) : 0;
            var lat = standRecord.Latitude;

            // Stands under 20 years in a class accepted by the check, or with a height between 0
            // and 7 m, get null G, Dg and Dgv, and the method returns.
            if ((standRecord.MeanAge > 0 && standRecord.MeanAge < 20 && CheckHuggningKlass.IsUngskogExclR2(standRecord.Huggningklass)) 
                || (standRecord.MeanHeight > 0 && standRecord.MeanHeight < 7))
            {
                // Nollställ G, Dg, Dgv
                if (standRecord.BasalArea > 0)
                {
                    standRecord.DataAdjusted |= DataAdjustedInfoCode.BasalAreaSetToZero;
                }
                if (_vgvPositive)
                {
                    standRecord.DataAdjusted |= DataAdjustedInfoCode.MeanDiameterSetToZero;
                }
                standRecord.BasalArea = null;
                standRecord.MeanDiameter = null;
                standRecord.QuadraticMeanDiameter = null;
                return;
            }

            // R2 stands taller than 7 m with G above 5 move to class G1 before the age rule below,
            // so they escape the reset there.
            if (standRecord.Huggningklass == HuggningklassEnum.R2 &&
                (standRecord.MeanHeight > 7 && standRecord.BasalArea > 5))
            {
                // R2 to G1
                standRecord.Huggningklass = HuggningklassEnum.G1;
            }
            if (standRecord.MeanAge > 0)
            {
                if (standRecord.MeanAge < 30)
                {
                    // Remaining R2 stands under 30 years lose G and both diameters. Heights of 7 m
                    // or more are lowered to exactly 7; lower heights are kept.
                    if (standRecord.Huggningklass == HuggningklassEnum.R2)
                    {
                        // Nollställ G, Dg, Dgv
                        if (standRecord.BasalArea > 0)
                        {
                            standRecord.DataAdjusted |= DataAdjustedInfoCode.BasalAreaSetToZero;
                        }
                        if (_vgvPositive)
                        {
                            standRecord.DataAdjusted |= DataAdjustedInfoCode.MeanDiameterSetToZero;
                        }
                        standRecord.BasalArea = standRecord.MeanDiameter = standRecord.QuadraticMeanDiameter = null;
                        // Height will then be set to 7
                        if ((standRecord.MeanHeight ?? 0) >= 7)
                        {
                            standRecord.MeanHeight = 7.0;
                        }
                        return;
                    }
                }
            }

            // g holds the basal area read on entry, so a positive input value is never
            // recalculated.
            if (g > 0)
            {
                return;
            }

            if (dgv > 0)
            {
                // The regression needs MeanHeightCalc of at least 6.5 and positive age, volume and
                // site index. si > 0 also keeps lat/si finite, dgv > 0 keeps Log(dgv) defined, and
                // the site index used is the converted one.
                if (standRecord.MeanHeightCalc >= 6.5)
                {
                    if (standRecord.MeanAge > 0 && v > 0 && si > 0)
                    {
                        standRecord.BasalArea = 5.2300210401 +
                                        0.0108536915*v +
                                        0.1649518717*si +
                                        0.4651460348*dgv +
                                        -2.9337186961*System.Math.Log(dgv) +
                                        -0.0038470437*dgv*dgv +
                                        0.0132255331*standRecord.MeanAge +
                                        -0.0008188906*si*standRecord.MeanAge +
                                        1.9514585289*v/standRecord.MeanHeightCalc +
                                        -2.8478772598*standRecord.PropPine +
                                        -2.8059306316*standRecord.PropSpruce +
                                        -3.3007408472*standRecord.PropContorta +
                                        -0.111127164*lnv +
                                        0.0519342959*lat +
                                        -0.0045188787*lat*si +
                                        -0.6687582418*lat/si;
                        standRecord.DataAdjusted |= DataAdjustedInfoCode.BasalAreaCalculated;
                        return;
                    }
                }
            }

            // Measured height is used above 7 m, otherwise the calculated height. Example: volume
            // 200, height 20 and pine and spruce proportions of 0.5 give 6.616 + 17.228 − 0.789 −
            // 1.207 ≈ 21.85. Without a height of at least 7 and a positive volume, G is left as it
            // was.
            double useHeight = bh > 7 ? bh : (standRecord.MeanHeightCalc ?? 0);
            if (useHeight >= 7 && v > 0)
            { 
                standRecord.BasalArea = 0.033078 * v + 1.7227783 * v / useHeight - 0.0078903 * v * standRecord.PropPine -
                               0.0120712 * v * standRecord.PropSpruce;
                standRecord.DataAdjusted |= DataAdjustedInfoCode.BasalAreaCalculated;
            }
        }

        /// <summary>
        /// Fills or caps StemCount from the age curve 500 + 6000 / (1 + e^(0.045·(age − 20))),
        /// which falls from about 4766 at age 0 through 3500 at age 20 toward 500.
        /// </summary>
        private void CalculateStems(StandRecord calcStand)
        {
            var n = calcStand.StemCount ?? 0;

            // An age of effectively zero forces zero stems, with a flag only when a positive count
            // existed.
            if (Math.Abs(calcStand.MeanAge) < float.Epsilon)
            {
                if (n > 0)
                {
                    calcStand.DataAdjusted |= DataAdjustedInfoCode.StemsSetToZero;
                }
                calcStand.StemCount = 0;
                return;
            }
            if (calcStand.MeanAge > 0 && (calcStand.StemCount == null || calcStand.StemCount == 0))
            {
                // Example: age 60 gives e^1.8 ≈ 6.05, so 500 + 6000 / 7.05 ≈ 1351 stems; the cast
                // truncates.
                calcStand.StemCount = (int) (500 + 6000/(1 + Math.Exp((calcStand.MeanAge - 20)*0.045)));
                calcStand.DataAdjusted |= DataAdjustedInfoCode.StemsCalculated;
            }

            // Stands over 50 years with more than twice the curve are cut back to it: at age 60, a
            // count of 3000 exceeds 2702 and becomes 1351.
            if (calcStand.MeanAge > 50 && (calcStand.StemCount ?? 0) > 2*(500 + 6000/(1 + Math.Exp((calcStand.MeanAge - 20)*0.045))))
            {
                calcStand.StemCount = (int) (500 + 6000/(1 + Math.Exp((calcStand.MeanAge - 20)*0.045)));
                calcStand.DataAdjusted |= DataAdjustedInfoCode.StemsCalculated;
            }

            if ((calcStand.StemCount > 0))
            {
                // Caps volume per stem at 1.5: volume 300 with 150 stems gives 2.0, so stems
                // become 200. A null volume fails the comparison.
                if (calcStand.StandingVolume / calcStand.StemCount > 1.5)
                {
                    calcStand.StemCount = (int) (calcStand.StandingVolume/1.5);
                    calcStand.DataAdjusted |= DataAdjustedInfoCode.StemsCalculated;
                }
            }
        }

        /// <summary>
        /// Estimates Dg from volume, age, height and site index when G is known but Dgv is not,
        /// then derives Dgv from Dg.
        /// </summary>
        private void CalculateMeanDiameter(StandRecord standRecord)
        {
            var bh = standRecord.MeanHeight ?? 0;
            var v = standRecord.StandingVolume ?? 0;
            var si = _siteIndex;
            var g = standRecord.BasalArea ?? 0;
            var dgv = standRecord.QuadraticMeanDiameter ?? 0;

            // logaritm raknare
            var lnv = System.Math.Log(v);
            var lns = System.Math.Log(bh);
            var lna = System.Math.Log(standRecord.MeanAge);

            if (g > 0)
            {
                // Runs only with a positive basal area and no Dgv; dgv uses ?? 0, so a null Dgv
                // counts as missing.
                if (dgv <= float.Epsilon &&
                    (bh > 5 && v > 0 && standRecord.MeanAge > 0))
                {
                    // Dg is the mean of two exponential regressions, each divided by 1.1 (the
                    // Dgv-to-Dg ratio used in DoCalculations), rounded to two decimals here and to
                    // one decimal later in DoCalculations.
                    standRecord.MeanDiameter =
                        (float)
                            Math.Round(
                                0.5*(Math.Exp(0.0002437*v -
                                          0.2037*lnv +
                                          0.003857*standRecord.MeanAge -
                                          0.2534*lna -
                                          0.03282*standRecord.MeanAge/v -
                                          0.004089*si -
                                          0.01753*bh +
                                          1.92*lns -
                                          0.127*standRecord.PropSpruce)/1.1 +
                                 Math.Exp(-0.0003827*v + 0.2395*lnv -
                                          0.0003351*standRecord.MeanAge +
                                          0.5*lna -
                                          0.06754*standRecord.MeanAge/v +
                                          0.02006*si +
                                          0.02747*bh -
                                          0.4169*lns -
                                          0.1433*standRecord.PropSpruce)/1.1), 2);
                    standRecord.DataAdjusted |= DataAdjustedInfoCode.DgCalculated;
                }
            }

            if (standRecord.QuadraticMeanDiameter < float.Epsilon)
            {
                // Runs only when Dgv is zero or tiny. A null Dgv fails the comparison and stays
                // null, and a null Dg yields a null Dgv.
                standRecord.QuadraticMeanDiameter = 1.1*standRecord.MeanDiameter;
                standRecord.DataAdjusted |= DataAdjustedInfoCode.DgvCalculated;
            }
        }

        #region Convert

        /// <summary>
        /// Compares the trimmed text with six resource strings; anything else is parsed as a number
        /// and cast. For example, an unmatched "3" becomes (SpeciesCode)3, non-numeric text throws
        /// FormatException, and a null argument fails at Trim.
        /// </summary>
        public SpeciesCode ConvertFrom(string standRegisterStringCode)
        {
            // enkel normalisering
            var code = standRegisterStringCode.Trim();
            if (code == ForestInventory.StringResources.ReadString(15772))
                return SpeciesCode.Pine;
            if (code == ForestInventory.StringResources.ReadString(15778))
                return SpeciesCode.Spruce;
            if (code == ForestInventory.StringResources.ReadString(15781))
                return SpeciesCode.Birch;
            if (code == ForestInventory.StringResources.ReadString(15787))
                return SpeciesCode.Oak;
            if (code == ForestInventory.StringResources.ReadString(15798))
                return SpeciesCode.Beech;
            if (code == ForestInventory.StringResources.ReadString(15808))
                return SpeciesCode.Contorta;
            // short.Parse accepts surrounding whitespace by default, so the untrimmed string
            // parses like the trimmed one; values outside the short range throw OverflowException.
            return (SpeciesCode)short.Parse(standRegisterStringCode);
        }

        /// <summary>
        /// The number is formatted as text and matched like a string, so it yields a named species
        /// only when a resource string equals its digits; otherwise the number is cast.
        /// </summary>
        public SpeciesCode ConvertFrom(int standRegisterCode)
        {
            return ConvertFrom(standRegisterCode.ToString());
        }
        #endregion
    }
}
