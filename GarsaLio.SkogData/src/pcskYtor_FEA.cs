/*
 * Maps the Ytor_FEA table to an XPO object with a long UID key, several long identifier columns
 * and double coordinate and size values. It has no logic beyond its SetPropertyValue-backed
 * properties.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace GarsaLio.SkogData {
    [Persistent("Ytor_FEA")]
    public class pcskYtor_FEA : XPLiteObject {
        private long fUID;
        private long fId;
        private long fFastId;
        private long fSkifte;
        private long fAvdNr;
        private long fAvdNrDel;
        private double fX;
        private double fY;
        private double fAreal;
        private double fLinAvdr;
        private long fGeomCheck;

        public pcskYtor_FEA(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// UID, not Id, is the primary key; XPO does not generate it, and Id is an ordinary column
        /// with no uniqueness imposed here.
        /// </summary>
        [Key()]
        public long UID {
            get { return fUID; }
            set { SetPropertyValue<long>("UID", ref fUID, value); }
        }
        public long Id {
            get { return fId; }
            set { SetPropertyValue<long>("Id", ref fId, value); }
        }
        public long FastId {
            get { return fFastId; }
            set { SetPropertyValue<long>("FastId", ref fFastId, value); }
        }
        public long Skifte {
            get { return fSkifte; }
            set { SetPropertyValue<long>("Skifte", ref fSkifte, value); }
        }
        /// <summary>
        /// AvdNr and AvdNrDel are long here, but AVDNR and AVDNRDEL in pcskTSL are short, so a
        /// value such as 40000 fits here but wraps to -25536 if cast to short.
        /// </summary>
        public long AvdNr {
            get { return fAvdNr; }
            set { SetPropertyValue<long>("AvdNr", ref fAvdNr, value); }
        }
        public long AvdNrDel {
            get { return fAvdNrDel; }
            set { SetPropertyValue<long>("AvdNrDel", ref fAvdNrDel, value); }
        }
        /// <summary>
        /// X and Y are stored as given, with no range check.
        /// </summary>
        public double X {
            get { return fX; }
            set { SetPropertyValue<double>("X", ref fX, value); }
        }
        public double Y {
            get { return fY; }
            set { SetPropertyValue<double>("Y", ref fY, value); }
        }
        public double Areal {
            get { return fAreal; }
            set { SetPropertyValue<double>("Areal", ref fAreal, value); }
        }
        public double LinAvdr {
            get { return fLinAvdr; }
            set { SetPropertyValue<double>("LinAvdr", ref fLinAvdr, value); }
        }
        /// <summary>
        /// GeomCheck is a plain long column; nothing in this class sets or reads it.
        /// </summary>
        public long GeomCheck {
            get { return fGeomCheck; }
            set { SetPropertyValue<long>("GeomCheck", ref fGeomCheck, value); }
        }
    }

}
