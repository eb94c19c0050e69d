using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using DevExpress.Xpo;

using GarsaLio.SkogData;

namespace Lantenia.DataToHeureka.BusinessLayer.StandRegister
{
    /// <summary>
    /// Reads the stands of the register (AVD joined with their property in FAST) into the stand
    /// records of the stand register manager, keyed by stand id and the property's year.
    /// </summary>
    public class StandDataQuery
    {
        private static readonly Regex SiteIndexPattern = new Regex(@"^\s*(\d+(?=\s)|[^\d\s]*)\s*(\d+(?:[.,]\d+)?)");

        private readonly HeurekaStandRegisterManager standRegisterManager;
        private readonly IQueryable<pcskFAST> fastQuery;
        private readonly IQueryable<ForestStand> avdQuery;

        public StandDataQuery(HeurekaStandRegisterManager standRegisterManager, IQueryable<pcskFAST> fastQuery, IQueryable<ForestStand> avdQuery, Session session)
        {
            this.standRegisterManager = standRegisterManager;
            this.fastQuery = fastQuery;
            this.avdQuery = avdQuery;
        }

        public event EventHandler<ProgressChangedEventArgs> OnProgressChanged;

        /// <summary>
        /// Adds one stand record per stand. Further layers (SKIKT) of a stand already read are
        /// merged into it. Stands whose property is missing from FAST are not read. With a
        /// MaxNumberOfStands set, reading stops when that many stands are in the register.
        /// </summary>
        public void RunQuery()
        {
            var rows = (from avd in avdQuery
                        join fast in fastQuery on avd.CompositeField1.FASTID equals fast.FASTID
                        orderby avd.CompositeField1.FASTID, avd.CompositeField1.SKIFTENR, avd.CompositeField1.StandNumber,
                            avd.CompositeField1.StandPartNumber, avd.CompositeField1.ForestType
                        select new { avd, fast }).ToList();

            for (int i = 0; i < rows.Count; i++)
            {
                var record = CreateStandRecord(rows[i].avd, rows[i].fast);
                // The key is the one AtgardQuery looks the stands up by.
                var key = record.StandId + "_" + rows[i].fast.Year;
                StandRecord stand;
                if (standRegisterManager.StandRecords.TryGetValue(key, out stand))
                {
                    standRegisterManager.MergeLayerData(stand, record);
                }
                else
                {
                    if (standRegisterManager.MaxNumberOfStands != null && standRegisterManager.StandRecords.Count >= standRegisterManager.MaxNumberOfStands)
                    {
                        break;
                    }

                    standRegisterManager.StandRecords.Add(key, record);
                }

                PublishProgress((i + 1) * 100 / rows.Count);
            }
        }

        private static StandRecord CreateStandRecord(ForestStand avd, pcskFAST fast)
        {
            var record = new StandRecord
            {
                Fastid = avd.CompositeField1.FASTID,
                AreaLevel2 = fast.FASTNAMN ?? string.Empty,
                AreaLevel3 = avd.CompositeField1.SKIFTENR.ToString(),
                AvdNr = avd.CompositeField1.StandNumber,
                AvdNrDel = avd.CompositeField1.StandPartNumber,
                Layer = avd.CompositeField1.ForestType,
                Kommun = fast.KOMMUN,
                KommunKod = fast.KOMMUNK,
                CountyCode = fast.LANK,
                // AREAL is the whole stand; the impediment within it is not productive.
                TotalArea = avd.AREAL,
                ImpArea = avd.IMPHA,
                ProdArea = Math.Max(0.0, avd.AREAL - avd.IMPHA),
                MeanAge = avd.ALDER,
                QuadraticMeanDiameter = avd.DGV,
                MeanHeight = avd.MHOJD,
                BasalArea = avd.GRUNDYTA,
                StandingVolume = avd.M3SKHA,
                StemCount = (int)avd.STAMANT,
                VegetationType = avd.VEGTYP,
                SoilMoistureCode = avd.FUKTKLASS,
                Grundforhallanden = avd.GRUNDFORH,
                Ystruktur = avd.YTFORH,
                Lutning = avd.LUTNING
            };
            record.SetStandId();

            DateTime inventoryDate;
            if (DateTime.TryParse(fast.IDATUM, CultureInfo.InvariantCulture, DateTimeStyles.None, out inventoryDate))
            {
                record.InventoryDate = inventoryDate;
            }

            if (!string.IsNullOrWhiteSpace(avd.HKL))
            {
                record.HuKlass = avd.HKL.Trim();
            }

            if (!string.IsNullOrWhiteSpace(avd.MAL))
            {
                record.SKSManagementClass = avd.MAL.Trim();
            }

            // SINDEX holds the species code and the height: letters straight before the height, as
            // in "T24", or digits and a space before it, as in "1 24".
            var siteIndex = SiteIndexPattern.Match(avd.SINDEX ?? string.Empty);
            if (siteIndex.Success)
            {
                record.SiteIndexSpecies = siteIndex.Groups[1].Value;
                record.SiteIndex = float.Parse(siteIndex.Groups[2].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            }

            return record;
        }

        private void PublishProgress(int progress)
        {
            OnProgressChanged?.Invoke(this, new ProgressChangedEventArgs(progress, null));
        }
    }
}
