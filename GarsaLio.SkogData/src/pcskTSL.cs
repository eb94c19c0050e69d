/*
 * Maps the TSL table to an XPO object whose columns mix identifiers (FASTID, SKIFTENR, AVDNR,
 * AVDNRDEL, AVDID, SKOGVIEWID), numeric measurements and text stored as strings. Only FASTID is
 * the key, so each FASTID has at most one TSL row regardless of the other identifier columns. The
 * class holds values only; setters go through SetPropertyValue, so the Session sees each real
 * change.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing;

namespace GarsaLio.SkogData {
    [Persistent("TSL")]
    public class pcskTSL : XPLiteObject {
        private long fFASTID;
        private short fSKIFTENR;
        private short fAVDNR;
        private short fAVDNRDEL;
        private short fSKIKT;
        /// <summary>
        /// TSLK is a short, the same type as the key of pcskTSLSETUP, so values move between the
        /// two without a cast.
        /// </summary>
        private short fTSLK;
        private long fAVDID;
        private short fTRADFORD;
        /// <summary>
        /// STAMANT is a double, so fractional values are kept, unlike the short columns around it.
        /// </summary>
        private double fSTAMANT;
        private short fOSANDEL;
        private short fOSPRISJUST;
        private short fTIANDEL;
        private short fTITODIAM;
        private short fHUGGNKJUST;
        private double fDGV;
        private double fMHOJD;
        private double fGRUNDYTA;
        /// <summary>
        /// DATUM and KLOCKAN are plain strings, not DateTime, so the database applies no date
        /// validation; any text the caller writes is kept as is, and sorting by them compares text.
        /// </summary>
        private string fDATUM;
        private string fKLOCKAN;
        private long fSKOGVIEWID;
        private long fEXTINT;
        private string fEXTTEXT;
        private string fEXTTEXTL;
        /// <summary>
        /// XPO uses this Session constructor both for new objects and for rows it loads;
        /// AfterConstruction runs only for the former.
        /// </summary>
        public pcskTSL(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        [Key()]
        public long FASTID {
            get { return fFASTID; }
            set { SetPropertyValue<long>("FASTID", ref fFASTID, value); }
        }
        public short SKIFTENR {
            get { return fSKIFTENR; }
            set { SetPropertyValue<short>("SKIFTENR", ref fSKIFTENR, value); }
        }
        public short AVDNR {
            get { return fAVDNR; }
            set { SetPropertyValue<short>("AVDNR", ref fAVDNR, value); }
        }
        public short AVDNRDEL {
            get { return fAVDNRDEL; }
            set { SetPropertyValue<short>("AVDNRDEL", ref fAVDNRDEL, value); }
        }
        public short SKIKT {
            get { return fSKIKT; }
            set { SetPropertyValue<short>("SKIKT", ref fSKIKT, value); }
        }
        public short TSLK {
            get { return fTSLK; }
            set { SetPropertyValue<short>("TSLK", ref fTSLK, value); }
        }
        public long AVDID {
            get { return fAVDID; }
            set { SetPropertyValue<long>("AVDID", ref fAVDID, value); }
        }
        public short TRADFORD {
            get { return fTRADFORD; }
            set { SetPropertyValue<short>("TRADFORD", ref fTRADFORD, value); }
        }
        public double STAMANT {
            get { return fSTAMANT; }
            set { SetPropertyValue<double>("STAMANT", ref fSTAMANT, value); }
        }
        public short OSANDEL {
            get { return fOSANDEL; }
            set { SetPropertyValue<short>("OSANDEL", ref fOSANDEL, value); }
        }
        public short OSPRISJUST {
            get { return fOSPRISJUST; }
            set { SetPropertyValue<short>("OSPRISJUST", ref fOSPRISJUST, value); }
        }
        public short TIANDEL {
            get { return fTIANDEL; }
            set { SetPropertyValue<short>("TIANDEL", ref fTIANDEL, value); }
        }
        public short TITODIAM {
            get { return fTITODIAM; }
            set { SetPropertyValue<short>("TITODIAM", ref fTITODIAM, value); }
        }
        public short HUGGNKJUST {
            get { return fHUGGNKJUST; }
            set { SetPropertyValue<short>("HUGGNKJUST", ref fHUGGNKJUST, value); }
        }
        public double DGV {
            get { return fDGV; }
            set { SetPropertyValue<double>("DGV", ref fDGV, value); }
        }
        public double MHOJD {
            get { return fMHOJD; }
            set { SetPropertyValue<double>("MHOJD", ref fMHOJD, value); }
        }
        public double GRUNDYTA {
            get { return fGRUNDYTA; }
            set { SetPropertyValue<double>("GRUNDYTA", ref fGRUNDYTA, value); }
        }
        /// <summary>
        /// Size(-1) maps DATUM to an unlimited-length text column.
        /// </summary>
        [Size(-1)]
        public string DATUM {
            get { return fDATUM; }
            set { SetPropertyValue<string>("DATUM", ref fDATUM, value); }
        }
        /// <summary>
        /// KLOCKAN is limited to 15 characters.
        /// </summary>
        [Size(15)]
        public string KLOCKAN {
            get { return fKLOCKAN; }
            set { SetPropertyValue<string>("KLOCKAN", ref fKLOCKAN, value); }
        }
        public long SKOGVIEWID {
            get { return fSKOGVIEWID; }
            set { SetPropertyValue<long>("SKOGVIEWID", ref fSKOGVIEWID, value); }
        }
        public long EXTINT {
            get { return fEXTINT; }
            set { SetPropertyValue<long>("EXTINT", ref fEXTINT, value); }
        }
        /// <summary>
        /// EXTTEXT is limited to 10 characters, while EXTTEXTL has no Size attribute and so gets
        /// XPO's default string length of 100.
        /// </summary>
        [Size(10)]
        public string EXTTEXT {
            get { return fEXTTEXT; }
            set { SetPropertyValue<string>("EXTTEXT", ref fEXTTEXT, value); }
        }
        public string EXTTEXTL {
            get { return fEXTTEXTL; }
            set { SetPropertyValue<string>("EXTTEXTL", ref fEXTTEXTL, value); }
        }
    }

}
