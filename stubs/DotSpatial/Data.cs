// Stand-in for DotSpatial.Data and GeoAPI.Geometries: feature sets with their attribute table in
// memory; SaveAs hands on to NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using GeoAPI.Geometries;
using Nts = NetTopologySuite.Geometries;
using NtsFeatures = NetTopologySuite.Features;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace GeoAPI.Geometries
{
    /// <summary>A planar point.</summary>
    public class Coordinate
    {
        public Coordinate()
        {
        }

        public Coordinate(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Only X and Y are held here; GeoAPI's Coordinate also carries a Z value.
        /// </summary>
        public double X { get; set; }

        public double Y { get; set; }
    }
}

namespace DotSpatial.Data
{
    public enum FeatureType
    {
        Unspecified,
        Point,
        Line,
        Polygon,
        MultiPoint
    }

    public enum CoordinateType
    {
        Regular,
        M,
        Z
    }

    /// <summary>Reports the progress of a long task.</summary>
    public interface IProgressHandler
    {
        void Progress(string key, int percent, string message);
    }

    /// <summary>A rectangle in map units.</summary>
    public class Extent
    {
        public Extent(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public double MinX { get; }

        public double MinY { get; }

        public double MaxX { get; }

        public double MaxY { get; }

        public double Width => MaxX - MinX;

        public double Height => MaxY - MinY;
    }

    public class ExtentArgs : EventArgs
    {
        public ExtentArgs(Extent extent)
        {
            Extent = extent;
        }

        public Extent Extent { get; }
    }

    /// <summary>The geometry of one feature: its parts (rings of a polygon) as coordinate lists.</summary>
    public class Shape
    {
        public Shape(FeatureType featureType)
        {
            FeatureType = featureType;
        }

        public FeatureType FeatureType { get; }

        public List<Coordinate[]> Parts { get; } = new List<Coordinate[]>();

        public void AddPart(IEnumerable<Coordinate> coordinates, CoordinateType coordType)
        {
            Parts.Add(coordinates.ToArray());
        }
    }

    public interface IFeature
    {
        Shape Shape { get; }

        FeatureType FeatureType { get; }

        /// <summary>The attribute row; set when the feature is added to a feature set.</summary>
        DataRow DataRow { get; set; }
    }

    public class Feature : IFeature
    {
        public Feature(Shape shape)
        {
            Shape = shape;
        }

        public Shape Shape { get; }

        public FeatureType FeatureType => Shape.FeatureType;

        public DataRow DataRow { get; set; }
    }

    public interface IFeatureSet
    {
        FeatureType FeatureType { get; }

        DataTable DataTable { get; set; }

        IList<IFeature> Features { get; }

        ProjectionInfo Projection { get; set; }

        Extent Extent { get; }

        void SaveAs(string fileName, bool overwrite);
    }

    /// <summary>Features of a set; a feature added gets a new row of the set's attribute table.</summary>
    public class FeatureList : Collection<IFeature>
    {
        private readonly FeatureSet _parent;

        public FeatureList(FeatureSet parent)
        {
            _parent = parent;
        }

        protected override void InsertItem(int index, IFeature item)
        {
            DataRow row = _parent.DataTable.NewRow();
            _parent.DataTable.Rows.InsertAt(row, index);
            item.DataRow = row;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            _parent.DataTable.Rows.Remove(this[index].DataRow);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            _parent.DataTable.Rows.Clear();
            base.ClearItems();
        }
    }

    public class FeatureSet : IFeatureSet
    {
        public FeatureSet(FeatureType featureType)
        {
            FeatureType = featureType;
            Features = new FeatureList(this);
        }

        public FeatureType FeatureType { get; }

        public DataTable DataTable { get; set; } = new DataTable();

        public IList<IFeature> Features { get; }

        public ProjectionInfo Projection { get; set; }

        /// <summary>The bounding box of all features, or null when there are no coordinates.</summary>
        public Extent Extent
        {
            get
            {
                var all = Features.SelectMany(f => f.Shape.Parts).SelectMany(p => p).ToList();
                if (all.Count == 0)
                {
                    return null;
                }

                return new Extent(all.Min(c => c.X), all.Min(c => c.Y), all.Max(c => c.X), all.Max(c => c.Y));
            }
        }

        /// <summary>
        /// Writes the features as a polygon shapefile (.shp, .shx, .dbf, and .prj when a projection
        /// is set) with one attribute field per column of the data table.
        /// </summary>
        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName))
            {
                throw new IOException("The file '" + fileName + "' already exists.");
            }

            // The shape type is always Polygon, whatever this set's FeatureType is. DotSpatial's
            // FeatureSet.SaveAs writes point, line or polygon shapefiles according to the feature
            // type.
            var options = new ShapefileWriterOptions(ShapeType.Polygon);
            foreach (DataColumn column in DataTable.Columns)
            {
                options.AddField(column.ColumnName, column.DataType);
            }

            string prj = Projection?.ToEsriString();
            if (!string.IsNullOrEmpty(prj))
            {
                options.Projection = prj;
            }

            var factory = new Nts.GeometryFactory();
            using (var writer = Shapefile.OpenWrite(fileName, options))
            {
                foreach (IFeature feature in Features)
                {
                    var attributes = new NtsFeatures.AttributesTable();
                    foreach (DataColumn column in DataTable.Columns)
                    {
                        object value = feature.DataRow[column];
                        attributes.Add(column.ColumnName, value == DBNull.Value ? null : value);
                    }

                    writer.Write(new NtsFeatures.Feature(ToPolygonal(factory, feature.Shape), attributes));
                }
            }
        }

        /// <summary>
        /// Builds the polygon(s) of a shape: clockwise rings are shells and counter-clockwise rings
        /// are holes of the shell that contains them, as in a shapefile.
        /// </summary>
        private static Nts.Geometry ToPolygonal(Nts.GeometryFactory factory, Shape shape)
        {
            var shells = new List<Nts.LinearRing>();
            var holes = new List<Nts.LinearRing>();
            foreach (Coordinate[] part in shape.Parts)
            {
                var ring = factory.CreateLinearRing(part.Select(c => new Nts.Coordinate(c.X, c.Y)).ToArray());
                (ring.IsCCW ? holes : shells).Add(ring);
            }

            var shellHoles = shells.ToDictionary(s => s, s => new List<Nts.LinearRing>());
            foreach (var hole in holes)
            {
                var shell = shells.FirstOrDefault(s => factory.CreatePolygon(s).Contains(hole));
                if (shell == null)
                {
                    shells.Add(hole);
                    shellHoles[hole] = new List<Nts.LinearRing>();
                }
                else
                {
                    shellHoles[shell].Add(hole);
                }
            }

            var polygons = shells.Select(s => factory.CreatePolygon(s, shellHoles[s].ToArray())).ToArray();
            return polygons.Length == 1 ? (Nts.Geometry)polygons[0] : factory.CreateMultiPolygon(polygons);
        }
    }
}
