namespace Lantenia.DataToHeureka.BusinessLayer
{
    using System;

    /// <summary>
    /// Coordinate helpers for the stand register.
    /// </summary>
    public static class GISHelpers
    {
        // GRS 80 ellipsoid and the SWEREF 99 TM projection (scale 0.9996, false northing 0).
        private const double SemiMajorAxis = 6378137.0;
        private const double Flattening = 1.0 / 298.257222101;
        private const double ScaleFactor = 0.9996;
        private const double FalseNorthing = 0.0;

        /// <summary>
        /// Latitude in decimal degrees of a SWEREF 99 TM northing, taken on the central meridian
        /// (the footpoint latitude of the inverse Gauss-Krüger projection).
        /// </summary>
        public static double LatitudeFromCoordinate(double northing)
        {
            double e2 = Flattening * (2.0 - Flattening);
            double n = Flattening / (2.0 - Flattening);
            double aRoof = SemiMajorAxis / (1.0 + n) * (1.0 + n * n / 4.0 + n * n * n * n / 64.0);

            double delta1 = n / 2.0 - 2.0 * n * n / 3.0 + 37.0 * n * n * n / 96.0 - n * n * n * n / 360.0;
            double delta2 = n * n / 48.0 + n * n * n / 15.0 - 437.0 * n * n * n * n / 1440.0;
            double delta3 = 17.0 * n * n * n / 480.0 - 37.0 * n * n * n * n / 840.0;
            double delta4 = 4397.0 * n * n * n * n / 161280.0;

            double xi = (northing - FalseNorthing) / (ScaleFactor * aRoof);
            double xiPrim = xi - delta1 * Math.Sin(2.0 * xi) - delta2 * Math.Sin(4.0 * xi)
                            - delta3 * Math.Sin(6.0 * xi) - delta4 * Math.Sin(8.0 * xi);

            // On the central meridian the conformal latitude equals xiPrim; the series below turns
            // it into the geodetic latitude.
            double aStar = e2 + e2 * e2 + e2 * e2 * e2 + e2 * e2 * e2 * e2;
            double bStar = -(7.0 * e2 * e2 + 17.0 * e2 * e2 * e2 + 30.0 * e2 * e2 * e2 * e2) / 6.0;
            double cStar = (224.0 * e2 * e2 * e2 + 889.0 * e2 * e2 * e2 * e2) / 120.0;
            double dStar = -(4279.0 * e2 * e2 * e2 * e2) / 1260.0;
            double sin2 = Math.Sin(xiPrim) * Math.Sin(xiPrim);
            double phi = xiPrim + Math.Sin(xiPrim) * Math.Cos(xiPrim)
                         * (aStar + bStar * sin2 + cStar * sin2 * sin2 + dStar * sin2 * sin2 * sin2);

            return phi * 180.0 / Math.PI;
        }
    }
}
