using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using DevExpress.Xpo;

using GarsaLio.SkogData;

namespace Lantenia.DataToHeureka.BusinessLayer.DbQueires
{
    /// <summary>
    /// Reads the spatial references of the GIS layers in the register (ttkGISLayerSQL).
    /// </summary>
    public class ProjectionInfoQuery
    {
        // The EPSG code of a spatial reference text: the last EPSG authority of a WKT text (the
        // coordinate system's own) or the "epsg:" code of a proj4 text.
        private static readonly Regex EpsgPattern = new Regex(@"AUTHORITY\s*\[\s*""EPSG""\s*,\s*""?(\d+)""?\s*\]|\bepsg:(\d+)", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);

        private readonly Session session;

        public ProjectionInfoQuery(Session session)
        {
            this.session = session;
        }

        /// <summary>
        /// Returns the spatial references by EPSG name ("EPSG:3006"): the name of the first layer
        /// that uses it and its spatial reference text. Layers without a known EPSG code are left
        /// out.
        /// </summary>
        public IDictionary<string, Tuple<string, string>> RunQuery()
        {
            var result = new Dictionary<string, Tuple<string, string>>();
            foreach (var layer in session.Query<pcskttkGISLayerSQL>().ToList())
            {
                var match = EpsgPattern.Match(layer.SRTEXT ?? string.Empty);
                if (!match.Success)
                {
                    continue;
                }

                var epsgName = "EPSG:" + (match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value);
                if (!result.ContainsKey(epsgName))
                {
                    result.Add(epsgName, Tuple.Create(layer.NAME, layer.SRTEXT));
                }
            }

            return result;
        }
    }
}
