// Stand-in for DotSpatial.Projections: a projection described by its proj4 text, and the one
// named coordinate system the program uses (SWEREF99 TM, EPSG:3006).
namespace DotSpatial.Projections
{
    public class ProjectionInfo
    {
        private string _esriString;

        public string Name { get; set; }

        public int EpsgCode { get; set; }

        public string Proj4String { get; set; }

        public static ProjectionInfo FromProj4String(string proj4String, string name, int epsgCode)
        {
            return new ProjectionInfo { Proj4String = proj4String, Name = name, EpsgCode = epsgCode };
        }

        public static ProjectionInfo FromEsriString(string esriString)
        {
            // Stores the WKT text only and leaves every other property unset; DotSpatial's
            // FromEsriString parses the text into the projection's parameters, while ToEsriString
            // here just returns the stored text.
            return new ProjectionInfo { _esriString = esriString };
        }

        /// <summary>The Esri WKT text of a .prj file; null when the projection has none.</summary>
        public string ToEsriString()
        {
            return _esriString;
        }
    }

    public static class KnownCoordinateSystems
    {
        public static readonly ProjectedSystems Projected = new ProjectedSystems();
    }

    public class ProjectedSystems
    {
        public readonly NationalGridsSweden NationalGridsSweden = new NationalGridsSweden();
    }

    public class NationalGridsSweden
    {
        public readonly ProjectionInfo SWEREF99TM = CreateSweref99Tm();

        private static ProjectionInfo CreateSweref99Tm()
        {
            ProjectionInfo info = ProjectionInfo.FromEsriString(
                "PROJCS[\"SWEREF99_TM\",GEOGCS[\"GCS_SWEREF99\",DATUM[\"D_SWEREF99\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]]," +
                "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"]," +
                "PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",15.0]," +
                "PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]");
            info.Name = "SWEREF99 TM";
            info.EpsgCode = 3006;
            info.Proj4String = "+proj=utm +zone=33 +ellps=GRS80 +towgs84=0,0,0,0,0,0,0 +units=m +no_defs";
            return info;
        }
    }
}
