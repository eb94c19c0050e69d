/*
 * Gives tree height from site index and age. SiteIndexEquations uses a closed-form model with
 * per-species constants. LanteniaHeightFromSiAndAge uses fitted regressions for spruce and pine.
 */
namespace Lantenia.DataToHeureka.BusinessLayer.HeightFunctions {
    using System;
    using System.Collections.Generic;

    public static class SiteIndexEquations
    {
        /// <summary>
        /// These four lists run in parallel and are indexed by (int)species. The species enum must
        /// therefore map to 0, 1 and 2 in the same order as the constants.
        /// </summary>
        private static IList<double> _cs = new List<double> { 7395.6, 1495.3, 394 };

        private static IList<double> _deltas = new List<double> { 1.7829, 1.5978, 1.387 };

        private static IList<double> _ph0s = new List<double> { 25, 10, 7 };

        private static IList<double> _biasCorrections = new List<double> { 0, 0, 1.3 };

        public static double GetHeight(SiteIndexEquationSpecies species, double siteIndex, double currAge)
        {
            // Birch is indexed at age 50; every other species is indexed at age 100.
            int referenceAge = species == SiteIndexEquationSpecies.Birch ? 50 : 100;

            // Exact inverse function of H100=f(S, A) [derived as rowvector1]
            double a1 = siteIndex;
            double c = _cs[(int)species] / Math.Pow(_ph0s[(int)species], _deltas[(int)species]);
            double dsq = (a1 - c) * (a1 - c) + 4 * _cs[(int)species] * a1 / Math.Pow(referenceAge, _deltas[(int)species]);
            double d = Math.Sqrt(dsq);

            double a2 = a1 + c + d;
            double a11 = currAge;
            // At currAge equal to referenceAge, b1 reduces to (a1 + c + d) / a1, so the result is
            // siteIndex plus the bias correction. For birch, a site index of 24 at age 50 gives
            // 25.3.
            double b1 = 2 + 4 * _cs[(int)species] / (Math.Pow(a11, _deltas[(int)species]) * (a1 - c + d));
            return a2 / b1 + _biasCorrections[(int)species];
        }
    }

    public static class LanteniaHeightFromSiAndAge
    {
        /// <summary>
        /// The age / age², log(age) and log(siteIndex) terms need age and siteIndex to be positive.
        /// An age of 0 yields a non-finite result.
        /// </summary>
        public static double GetSpruceHeight(double age, double siteIndex)
        {
            return
                siteIndex * 0.1268825 + age * 1.249655 + Math.Pow(age, 2) * -0.00582675 + Math.Pow(age, 3) * 1.198921e-05
                + siteIndex * age * -0.003376065 + siteIndex / age * -18.36783 + siteIndex / (age * age) * 73.45861
                + Math.Log(age) * -27.36317 + Math.Log(siteIndex) * 25.96852;
        }

        public static double GetPineHeight(double age, double siteIndex)
        {
            return
                siteIndex * 1.292895 + age * 0.4953328 + Math.Pow(age, 2) * -0.001906573 + Math.Pow(age, 3) * 3.378749e-06
                + siteIndex * age * -0.003691086 + siteIndex / age * -29.8916 + siteIndex / (age * age) * 203.1597 + Math.Log(age) * -8.910683
                + Math.Log(siteIndex) * 5.672824;
        }
    }
}
