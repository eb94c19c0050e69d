using System;

namespace Lantenia.DataToHeureka.BusinessLayer.SimulatedLandscape
{

    /// <summary>
    /// From plot_based_systematic_sampling.sas, 
    /// DATA test1;
    ///   do i=1 to 100;
    ///     Perm_y_k_admitterede = rand('Gaussian', 100, 100);
    ///     output;
    ///   end;
    /// run;
    /// Translated to C#.
    /// </summary>
    public class GaussRandom
    {
        private Random _random;

        public GaussRandom()
        {
            _random = new Random();
        }

        public GaussRandom(int seed)
        {
            _random = new Random(seed);
        }

        /// <summary>
        /// Returns a random number from a normal distribution with 
        /// mean 0.0 and standard deviation 1.0.
        /// Formula by Marsaglia and Bray.
        /// </summary>
        public double NextDouble()
        {
            // Polar method: pairs are drawn until they fall strictly inside the unit circle.
            double u, v, s;
            do
            {
                u = 2.0 * _random.NextDouble() - 1.0;
                v = 2.0 * _random.NextDouble() - 1.0;
                s = u * u + v * v;
            } while (s >= 1.0);
            s = Math.Sqrt((-2.0 * Math.Log(s)) / s);
            // Only u is used; the second normal value that v would give is discarded.
            return u * s;
        }

        /// <summary>
        /// Returns a random number from a nromal distribution with a given 
        /// stdev and mean 0 based on the 64bit floating point random function.
        /// </summary>
        public double NextDouble(double stdev)
        {
            // Scales the unit normal, so the mean stays 0; shift the result to get another mean.
            return (NextDouble() * stdev);
        }
    }
}
