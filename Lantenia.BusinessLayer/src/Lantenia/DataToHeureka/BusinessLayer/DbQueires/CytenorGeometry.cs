namespace Lantenia.DataToHeureka.BusinessLayer.DbQueires
{
    /// <summary>
    /// Geometry of one stand as stored in the register (Ytor_GEO), with the ids that link it to its
    /// stand record. ConvertCytenorGeom turns it into a map feature.
    /// </summary>
    public class CytenorGeometry
    {
        /// <summary>
        /// UniqueId of the stand record that the geometry belongs to.
        /// </summary>
        public string UniqueId { get; set; }

        public long UID { get; set; }

        /// <summary>
        /// Shape type of the geometry bytes; 5 is a polygon.
        /// </summary>
        public short Shapetype { get; set; }

        public byte[] Geometry { get; set; }
    }
}
