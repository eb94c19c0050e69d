namespace GarsaLio.SkogData
{
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;

    /// <summary>
    /// Maps table ATG, the planned treatments of the stands. The stand columns are plain fields,
    /// like in BESTHIST; a treatment is linked to its stand by comparing them with the AVD key.
    /// </summary>
    [Persistent("ATG")]
    public class pcskATG : XPLiteObject
    {
        private long fATGNR;
        /// <summary>
        /// Treatment number, the key; assigned by the caller.
        /// </summary>
        [Key]
        public long ATGNR
        {
            get { return fATGNR; }
            set { SetPropertyValue<long>("ATGNR", ref fATGNR, value); }
        }
        private long fFASTID;
        public long FASTID
        {
            get { return fFASTID; }
            set { SetPropertyValue<long>("FASTID", ref fFASTID, value); }
        }
        private short fSKIFTENR;
        public short SKIFTENR
        {
            get { return fSKIFTENR; }
            set { SetPropertyValue<short>("SKIFTENR", ref fSKIFTENR, value); }
        }
        private short fAVDNR;
        public short AVDNR
        {
            get { return fAVDNR; }
            set { SetPropertyValue<short>("AVDNR", ref fAVDNR, value); }
        }
        private short fAVDNRDEL;
        public short AVDNRDEL
        {
            get { return fAVDNRDEL; }
            set { SetPropertyValue<short>("AVDNRDEL", ref fAVDNRDEL, value); }
        }
        private short fSKIKT;
        public short SKIKT
        {
            get { return fSKIKT; }
            set { SetPropertyValue<short>("SKIKT", ref fSKIKT, value); }
        }
        private short fATGARD;
        /// <summary>
        /// Treatment code; short, matching the key of ATGARDSK.
        /// </summary>
        public short ATGARD
        {
            get { return fATGARD; }
            set { SetPropertyValue<short>("ATGARD", ref fATGARD, value); }
        }
        private string fATGARDTXT;
        [Size(30)]
        public string ATGARDTXT
        {
            get { return fATGARDTXT; }
            set { SetPropertyValue<string>("ATGARDTXT", ref fATGARDTXT, value); }
        }
        private short fATGAR;
        /// <summary>
        /// Planned year of the treatment; 0 when only a priority is given.
        /// </summary>
        public short ATGAR
        {
            get { return fATGAR; }
            set { SetPropertyValue<short>("ATGAR", ref fATGAR, value); }
        }
        private double fUTTAGPROC;
        /// <summary>
        /// Removal in percent.
        /// </summary>
        public double UTTAGPROC
        {
            get { return fUTTAGPROC; }
            set { SetPropertyValue<double>("UTTAGPROC", ref fUTTAGPROC, value); }
        }
        private short fPRIORITET;
        public short PRIORITET
        {
            get { return fPRIORITET; }
            set { SetPropertyValue<short>("PRIORITET", ref fPRIORITET, value); }
        }

        public pcskATG(DevExpress.Xpo.Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
