/*
 * Maps the TSLSETUP table to an XPO object keyed by the short TSLK, holding text labels, a flag,
 * numeric settings and min/max pairs. It has no logic, and it stores PRODTABMIN/PRODTABMAX and
 * H100MIN/H100MAX independently without comparing them.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using System.Drawing;

namespace GarsaLio.SkogData {
    [Persistent("TSLSETUP")]
    public class pcskTSLSETUP : XPLiteObject {
        private short fTSLK;
        private string fTSLTXT;
        private string fTSLTXTL;
        private short fTSLGRP;
        private bool fAKTIV;
        private short fVOLMETOD;
        private double fFORMTAL;
        private long fFARG;
        private string fSNABBVAL;
        private short fPRODTABMIN;
        private short fPRODTABMAX;
        private string fSITSL;
        private short fH100MIN;
        private short fH100MAX;

        /// <summary>
        /// XPO calls this constructor when it materialises rows; AfterConstruction runs only for
        /// objects created in code, so defaults placed there would not reach loaded rows.
        /// </summary>
        public pcskTSLSETUP(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        /// <summary>
        /// TSLK is a short key that XPO does not generate, so at most 65536 distinct rows fit
        /// (-32768 to 32767), and the caller must number each one.
        /// </summary>
        [Key()]
        public short TSLK {
            get { return fTSLK; }
            set { SetPropertyValue<short>("TSLK", ref fTSLK, value); }
        }
        /// <summary>
        /// TSLTXT is limited to 16 characters and TSLTXTL to 24.
        /// </summary>
        [Size(16)]
        public string TSLTXT {
            get { return fTSLTXT; }
            set { SetPropertyValue<string>("TSLTXT", ref fTSLTXT, value); }
        }
        [Size(24)]
        public string TSLTXTL {
            get { return fTSLTXTL; }
            set { SetPropertyValue<string>("TSLTXTL", ref fTSLTXTL, value); }
        }
        public short TSLGRP {
            get { return fTSLGRP; }
            set { SetPropertyValue<short>("TSLGRP", ref fTSLGRP, value); }
        }
        /// <summary>
        /// AKTIV starts false on a new object, so a row saved without setting it is stored with
        /// AKTIV false.
        /// </summary>
        public bool AKTIV {
            get { return fAKTIV; }
            set { SetPropertyValue<bool>("AKTIV", ref fAKTIV, value); }
        }
        public short VOLMETOD {
            get { return fVOLMETOD; }
            set { SetPropertyValue<short>("VOLMETOD", ref fVOLMETOD, value); }
        }
        public double FORMTAL {
            get { return fFORMTAL; }
            set { SetPropertyValue<double>("FORMTAL", ref fFORMTAL, value); }
        }
        public long FARG {
            get { return fFARG; }
            set { SetPropertyValue<long>("FARG", ref fFARG, value); }
        }
        /// <summary>
        /// SNABBVAL holds at most 5 characters and SITSL at most 2.
        /// </summary>
        [Size(5)]
        public string SNABBVAL {
            get { return fSNABBVAL; }
            set { SetPropertyValue<string>("SNABBVAL", ref fSNABBVAL, value); }
        }
        public short PRODTABMIN {
            get { return fPRODTABMIN; }
            set { SetPropertyValue<short>("PRODTABMIN", ref fPRODTABMIN, value); }
        }
        public short PRODTABMAX {
            get { return fPRODTABMAX; }
            set { SetPropertyValue<short>("PRODTABMAX", ref fPRODTABMAX, value); }
        }
        [Size(2)]
        public string SITSL {
            get { return fSITSL; }
            set { SetPropertyValue<string>("SITSL", ref fSITSL, value); }
        }
        public short H100MIN {
            get { return fH100MIN; }
            set { SetPropertyValue<short>("H100MIN", ref fH100MIN, value); }
        }
        public short H100MAX {
            get { return fH100MAX; }
            set { SetPropertyValue<short>("H100MAX", ref fH100MAX, value); }
        }
    }

}
