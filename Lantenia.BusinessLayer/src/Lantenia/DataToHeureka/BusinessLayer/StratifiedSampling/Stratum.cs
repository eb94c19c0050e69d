/*
 * Collects a stratum's productive area and area-weighted volume, then samples its stands with
 * probability proportional to area. RunSampleProcedure tries up to five seeds and keeps the one
 * whose sample volume is relatively closest to the stratum volume. Each draw overwrites
 * ReprProdArea on the shared stand records, so the best seed is drawn again at the end. Stands are
 * found by matching StratumNameOut to Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Lantenia.DataToHeureka.BusinessLayer.HeurekaCsvImporter;

namespace Lantenia.DataToHeureka.BusinessLayer.StratifiedSampling
{
    public class Stratum
    {
        private readonly double _sampleSize;
        private readonly int _minNumberOfStandsPerStrata;
        private readonly int? _randomSeed;

        public Stratum(string name, double sampleSize = 0.05, int minNumberOfStandsPerStrata = 100000, int? randomSeed = null)
        {
            _sampleSize = sampleSize;
            _minNumberOfStandsPerStrata = minNumberOfStandsPerStrata;
            _randomSeed = randomSeed;
            Name = name;
            SampleStands = new List<StandRecord>();
        }

        public double Volume { get; set; }
        /// <summary>
        /// Counts only the stands passed to AddStandAreaAndVolumeToStratum and is the denominator
        /// of the sampled-stand fraction.
        /// </summary>
        private int _nbStands { get; set; }
        public string Name { get; set; }
        public double ProdArea { get; private set; }
        public double AreaOfSampleStands { get; private set; }

        // The stands forming the sample
        public IList<StandRecord> SampleStands { get; private set; }

        public double GetSumReprProdArea()
        {
            if (SampleStands.Count == 0) return 0;
            return SampleStands.Sum(s => s.ReprProdArea);
        }

        public void AddStandAreaAndVolumeToStratum(StandRecord stand)
        {
            if (stand.Layer >= 2) return;
            ProdArea += stand.ProdArea;
            // A missing standing volume counts as zero.
            Volume += stand.ProdArea * stand.StandingVolume.GetValueOrDefault();
            _nbStands++;
        }
        public void RunSampleProcedure(IList<StandRecord> allStands)
        {
            var instanceRand = _randomSeed == null ? new Random() : new Random(_randomSeed.GetValueOrDefault());

            const double zeroDiffLimit = 0.001;
            var i = 0;
            const int maxNumberOfRandomDraw = 5;
            double sumVolOfSample = 0d;
            var diffSamplePop = double.MaxValue;
            int seedForOneBestSample = instanceRand.Next();
            int seedForBestSample = seedForOneBestSample;
            do
            {
                i++;
                sumVolOfSample = GetSumVolOfSample(allStands, seedForOneBestSample);
                double absDiffSamplePop = Math.Abs(sumVolOfSample - Volume);
                // The relative error is set to 0 when Volume is 0, and that ends the loop after
                // one draw because 0 is below the limit.
                var diffSamplePopCurrent = Volume > 0 ? absDiffSamplePop / Volume : 0;
                if (diffSamplePopCurrent < diffSamplePop)
                {
                    diffSamplePop = diffSamplePopCurrent;
                    seedForBestSample = seedForOneBestSample;
                }
                seedForOneBestSample = instanceRand.Next();
            } while (i < maxNumberOfRandomDraw && diffSamplePop >= zeroDiffLimit); //Good enough
            // After several draws the records hold the last draw's values rather than the best
            // one's, so the best seed is drawn again.
            if (i > 1)
            {
                GetSumVolOfSample(allStands, seedForBestSample);
            }
        }

        private double GetSumVolOfSample(IList<StandRecord> allStands, int seed)
        {
            SampleStands.Clear();
            AreaOfSampleStands = 0;
            var strStands = allStands.Where(s => s.StratumNameOut == Name);
            // ToDictionary throws if two stands in this stratum share a StandId.
            var standsDict = strStands.ToDictionary(s => s.StandId, s => s);

            // Zero marks a stand as not yet picked, so a previous draw's marks must be cleared.
            foreach (var s in standsDict.Values)
                s.ReprProdArea = 0;

            // Small strata take every stand at full area and return Volume, which gives a zero
            // difference.
            if (standsDict.Count <= _minNumberOfStandsPerStrata)
            {
                foreach (var s in standsDict.Values)
                {
                    if (s.Layer >= 2) continue;
                    s.ReprProdArea = s.ProdArea;
                    SampleStands.Add(s);

                }
                return Volume;
            }

            var standsPropDict = new Dictionary<string, double>();
            double totalProportion = 0;
            foreach (var s in standsDict)
            {
                // Builds cumulative area shares; areas 2, 3 and 5 of a total of 10 give bounds
                // 0.2, 0.5 and 1.0.
                s.Value.InclusionProbInSample = s.Value.ProdArea / ProdArea;
                totalProportion += s.Value.InclusionProbInSample;
                standsPropDict.Add(s.Value.StandId, totalProportion);
            }

            var numberOfStandsInSample = 0;

            var instanceRand = new Random(seed);

            // Draws until the area fraction, the minimum stand count and the stand-count fraction
            // are all reached.
            while (AreaOfSampleStands / ProdArea < _sampleSize ||
                SampleStands.Count < _minNumberOfStandsPerStrata ||
                ((double)numberOfStandsInSample / _nbStands) < _sampleSize)
            {
                var rand = instanceRand.NextDouble();
                foreach (var s in standsPropDict)
                {
                    var stand = standsDict[s.Key];

                    // Takes the first unpicked stand whose bound is at least rand; with rand 0.3
                    // and the 0.5 stand already picked, the 1.0 stand is chosen instead, and if
                    // none qualifies another number is drawn.
                    if (stand.ReprProdArea == 0 && rand <= s.Value)
                    {
                        // The value 1 only flags the stand as picked and is replaced below.
                        stand.ReprProdArea = 1;
                        AreaOfSampleStands += stand.ProdArea;
                        numberOfStandsInSample++;
                        SampleStands.Add(stand);
                        break;
                    }

                }
            }


            // Each sampled stand represents an equal share of the stratum area, so an area of 100
            // and 4 stands gives 25 each.
            var equalPieceOfArea = ProdArea / SampleStands.Count;
            var volOfSample = 0d;
            foreach (var s in SampleStands)
            {
                s.ReprProdArea = equalPieceOfArea;
                volOfSample += s.ReprProdArea * s.StandingVolume.GetValueOrDefault();
            }
            return volOfSample;
        }
    }
}
