/*
 * Maps the SKIFTE table to an XPO object with plain column properties keyed by FASTID.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing;

namespace GarsaLio.SkogData {
    [Persistent("SKIFTE")]
    public class pcskSKIFTE : XPLiteObject {
        private long fFASTID;
        private long fSKIFTENR;
        private short fFROMNR;

        private string fSKIFTETXT;
        private short fTONR;
        private bool fVISA;

        public pcskSKIFTE(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// Only FASTID forms the key, so the table holds at most one row per FASTID whatever
        /// SKIFTENR is, and XPO does not generate it.
        /// </summary>
        [Key()]
        public long FASTID {
            get { return fFASTID; }
            set { SetPropertyValue<long>("FASTID", ref fFASTID, value); }
        }
        /// <summary>
        /// SKIFTENR is a long here but a short in pcskTSL, so a value such as 40000 fits here but
        /// does not fit that column's range.
        /// </summary>
        public long SKIFTENR {
            get { return fSKIFTENR; }
            set { SetPropertyValue<long>("SKIFTENR", ref fSKIFTENR, value); }
        }
        public short FROMNR {
            get { return fFROMNR; }
            set { SetPropertyValue<short>("FROMNR", ref fFROMNR, value); }
        }
        /// <summary>
        /// SKIFTETXT is limited to 15 characters.
        /// </summary>
        [Size(15)]
        public string SKIFTETXT {
            get { return fSKIFTETXT; }
            set { SetPropertyValue<string>("SKIFTETXT", ref fSKIFTETXT, value); }
        }
        public short TONR {
            get { return fTONR; }
            set { SetPropertyValue<short>("TONR", ref fTONR, value); }
        }
        public bool VISA {
            get { return fVISA; }
            set { SetPropertyValue<bool>("VISA", ref fVISA, value); }
        }
    }

}
