/*
 * Maps the Ytor_GEO table to an XPO object that pairs a long UID key with four indexed double
 * bounds, a short SHAPETYPE and the geometry as an unlimited binary column. The four separate
 * indexes let the database use an index for a range filter on any one bound column, such as XMIN
 * <= 200 or YMAX >= 50.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing;

namespace GarsaLio.SkogData {
    [Persistent("Ytor_GEO")]
    public class pcskYtor_GEO : XPLiteObject {
        private long fUID;
        private double fXMIN;
        private double fXMAX;
        private double fYMIN;
        private double fYMAX;
        private short fSHAPETYPE;
        private byte[] fGEOMETRY;

        public pcskYtor_GEO(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        [Key()]
        public long UID {
            get { return fUID; }
            set { SetPropertyValue<long>("UID", ref fUID, value); }
        }
        /// <summary>
        /// The explicit index name makes a schema update create the index under this fixed name.
        /// </summary>
        [Indexed(Name = "Ytor_GEO_IDX_XMIN")]
        public double XMIN {
            get { return fXMIN; }
            set { SetPropertyValue<double>("XMIN", ref fXMIN, value); }
        }
        [Indexed(Name = "Ytor_GEO_IDX_XMAX")]
        public double XMAX {
            get { return fXMAX; }
            set { SetPropertyValue<double>("XMAX", ref fXMAX, value); }
        }
        [Indexed(Name = "Ytor_GEO_IDX_YMIN")]
        public double YMIN {
            get { return fYMIN; }
            set { SetPropertyValue<double>("YMIN", ref fYMIN, value); }
        }
        [Indexed(Name = "Ytor_GEO_IDX_YMAX")]
        public double YMAX {
            get { return fYMAX; }
            set { SetPropertyValue<double>("YMAX", ref fYMAX, value); }
        }
        public short SHAPETYPE {
            get { return fSHAPETYPE; }
            set { SetPropertyValue<short>("SHAPETYPE", ref fSHAPETYPE, value); }
        }
        /// <summary>
        /// Size(-1) lifts the length limit on the blob. The getter returns the stored array itself,
        /// so changing its bytes in place raises no change notification; only assigning a new array
        /// does.
        /// </summary>
        [Size(-1)]
        public byte[] GEOMETRY {
            get { return fGEOMETRY; }
            set { SetPropertyValue<byte[]>("GEOMETRY", ref fGEOMETRY, value); }
        }
    }
}
