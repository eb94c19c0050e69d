/*
 * Groups stand records into strata keyed by a composite name, then runs the sampling in each
 * stratum. The constructor stores the settings and builds the strata at once, so Strata is filled
 * when construction ends, and CreateSamples must be called afterwards to pick the sample stands.
 * The records are shared with the strata: CreateStrata writes StratumNameOut on each one, and a
 * stratum later filters the full list by that name.
 */
using System.Collections.Generic;
using System.Linq;
using static Lantenia.DataToHeureka.BusinessLayer.HeurekaCsvImporter;

namespace Lantenia.DataToHeureka.BusinessLayer.StratifiedSampling
{
    public class SampleCreator
    {
        private readonly IList<StandRecord> _allStandRecords;
        private readonly double _sampleSize;
        private readonly int _minNumberOfStandsPerStrata;
        private readonly int _secondLastAgeClassLimit;
        private readonly int _ageClassWidth;
        private IDictionary<string, Stratum> _strata;
        private readonly HashSet<HeurekaField> _additionalHeurekaFieldRows;

        public SampleCreator(IList<StandRecord> allStandRecords,
            double sampleSize = 0.1, int minNumberOfStandsPerStrata = 2,
            int secondLastAgeClassLimit = 120, int ageClassWidth = 10,
            HeurekaField[] additionalHeurekaColumns = null)
        {
            _allStandRecords = allStandRecords;
            _sampleSize = sampleSize;
            _minNumberOfStandsPerStrata = minNumberOfStandsPerStrata;
            _secondLastAgeClassLimit = secondLastAgeClassLimit;
            _ageClassWidth = ageClassWidth;
            // The HashSet drops duplicate extra columns, so each prefix is added at most once.
            _additionalHeurekaFieldRows = new HashSet<HeurekaField>();
            if (additionalHeurekaColumns != null)
                foreach (var col in additionalHeurekaColumns)
                    _additionalHeurekaFieldRows.Add(col);
            CreateStrata();
        }

        public IDictionary<string, Stratum> Strata
        {
            get { return _strata; }
            private set { _strata = value; }
        }

        private void CreateStrata()
        {
            Strata = new Dictionary<string, Stratum>();

            foreach (var s in _allStandRecords)
            {
                // Records with Layer 2 or higher are skipped here and get no stratum name or area.
                if (s.Layer >= 2) continue;

                var ageClass = s.GetAgeClass(_secondLastAgeClassLimit, _ageClassWidth);
                // The base name is StratumInit and the age class; the optional prefixes are
                // prepended in the order V, AreaLevel2, AreaLevel3, so AreaLevel3 ends up
                // leftmost.
                var strName = s.StratumInit + "_" + ageClass;

                if (_additionalHeurekaFieldRows.Contains(HeurekaField.V))
                    strName = s.GetVolumeClass(400d, 50) + "_" + strName;
                if (_additionalHeurekaFieldRows.Contains(HeurekaField.AreaLevel2))
                    strName = s.AreaLevel2 + "_" + strName;
                if (_additionalHeurekaFieldRows.Contains(HeurekaField.AreaLevel3))
                    strName = s.AreaLevel3 + "_" + strName;
                s.StratumNameOut = strName;

                Stratum stratum;
                // The first record with a new name creates the stratum, and later records with
                // that name reuse it.
                if (!Strata.ContainsKey(strName))
                {
                    stratum = new Stratum(strName, _sampleSize, _minNumberOfStandsPerStrata);
                    Strata.Add(s.StratumNameOut, stratum);
                }
                else
                {
                    stratum = Strata[strName];
                }
                // Adds the record's area and its area-weighted volume to the stratum totals used
                // later when sampling.
                stratum.AddStandAreaAndVolumeToStratum(s);
            }
        }

        public void CreateSamples()
        {
            foreach (var stratum in Strata.Values)
                stratum.RunSampleProcedure(_allStandRecords);
        }

    }
}
