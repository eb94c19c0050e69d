/*
 * Turns stored binary polygon geometries into DotSpatial features. GetFeatureSet walks the
 * dictionary, passes each entry to GetGeometry to decode the bytes, and adds each feature that
 * comes back. It also copies the record's UniqueId and UID into two attribute columns.
 */
using DotSpatial.Data;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GeoAPI.Geometries;
using Lantenia.DataToHeureka.BusinessLayer.DbQueires;

namespace Lantenia.DataToHeureka.BusinessLayer
{
    public class ConvertCytenorGeom
    {

        public static IFeatureSet GetFeatureSet(Dictionary<long, CytenorGeometry> geometries)
        {
            // The set is built with an empty DataTable so the two attribute columns exist before
            // any feature's DataRow is filled.
            var result = new FeatureSet(FeatureType.Polygon) { DataTable = new DataTable() };
            result.DataTable.Columns.Add(new DataColumn("UniqueID", typeof(string)));
            result.DataTable.Columns.Add(new DataColumn("UID", typeof(long)));
            foreach (var geom in geometries)
            {
                IFeature feat = GetGeometry(geom.Value);
                // Entries whose bytes are null, or whose shape type is not handled, give null and
                // are left out.
                if (feat != null)
                {
                    result.Features.Add(feat);
                    feat.DataRow["UniqueID"] = geom.Value.UniqueId;
                    feat.DataRow["UID"] = geom.Value.UID;
                }
            }
            return result;
        }

        public static IFeature GetGeometry(CytenorGeometry geometry)
        {
            // A record with no geometry bytes gives no feature.
            if (geometry.Geometry == null) return null;
            using (Stream stream = new MemoryStream(geometry.Geometry))
            {
                BinaryReader br = null;
                try
                {
                    br = new BinaryReader(stream);
                    // Only shape type 5 is decoded; for any other type the stream is closed and
                    // the method returns null.
                    if (geometry.Shapetype == 5)
                    {
                        double[] old_bbox = new double[4];
                        // The four bounding-box doubles are read to move the reader past them.
                        for (int i = 0; i < 4; i++) old_bbox[i] = br.ReadDouble();
                        int numRings = br.ReadInt32();
                        int numPoints = br.ReadInt32();
                        // Each entry is the index into the point list where that ring begins.
                        int[] ringstarts = new int[numRings];

                        for (int i = 0; i < numRings; i++)
                            ringstarts[i] = br.ReadInt32();
                        List<Coordinate> pts = new List<Coordinate>();
                        for (int i = 0; i < numPoints; i++)
                        {
                            Coordinate pt = new Coordinate();
                            pt.X = br.ReadDouble();
                            pt.Y = br.ReadDouble();
                            pts.Add(pt);
                        }

                        Shape result = new Shape(FeatureType.Polygon);
                        for (int ring = 0; ring < numRings; ring++)
                        {
                            int start = ringstarts[ring];
                            // The last ring runs to the end of the point list; every other ring
                            // ends where the next one starts.
                            int end = numPoints;
                            if (ring + 1 < numRings)
                            {
                                end = ringstarts[ring + 1];
                            }
                            List<Coordinate> ringPts = new List<Coordinate>();
                            // The loop stops one point short of the end, and the ring is then
                            // closed with its first point. For example, with ring starts [0, 5]
                            // and 9 points, ring 0 gets indices 0–3 then 0, and ring 1 gets 5–7
                            // then 5.
                            for (int i = start; i < end - 1; i++)
                            {
                                ringPts.Add(pts[i]);
                            }
                            ringPts.Add(pts[start]);
                            result.AddPart(ringPts, CoordinateType.Regular);
                        }
                        return new Feature(result);
                    }
                }
                finally
                {
                    // The reader is closed even if reading throws, such as when the byte array is
                    // shorter than its counts say.
                    br?.Close();
                }
            }
            return null;
        }

    }
}
